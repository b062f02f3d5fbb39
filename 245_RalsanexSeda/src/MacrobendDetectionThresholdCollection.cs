/*
 * Serializable collection of macrobend thresholds whose Clone is deep at the element level. Each
 * non-null element is cloned through its own Clone, and null entries are kept as nulls in the same
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    [Serializable]
    [CollectionDataContract(Name = "OtdrMacrobendDetectionThresholdCollection")]
    public class MacrobendDetectionThresholdCollection : Collection<MacrobendDetectionThreshold>, ICloneable
    {
        public MacrobendDetectionThresholdCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list rather than copying it, so later changes to
        /// that list show through this collection.
        /// </summary>
        public MacrobendDetectionThresholdCollection(IList<MacrobendDetectionThreshold> list)
            : base(list)
        {
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public virtual object Clone()
        {
            var clone = new MacrobendDetectionThresholdCollection();
            // Iterating Items adds every element in its original order, so indexes in the clone
            // match the source.
            foreach (MacrobendDetectionThreshold element in Items)
            {
                if (element != null)
                {
                    clone.Add((MacrobendDetectionThreshold) element.Clone());
                }
                else
                {                    
                    // Nulls are copied as nulls so the count and positions stay aligned.
                    clone.Add(element);
                }
            }
            return clone;
        }
    }
}
