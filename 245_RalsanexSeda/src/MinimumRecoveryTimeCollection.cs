/*
 * Serializable collection of minimum recovery times whose Clone gives a new collection. Each
 * non-null element is cloned, and nulls are kept in place, so the order and the count match the
 * source.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    [Serializable]
    [CollectionDataContract(Name = "OtdrMinimumRecoveryTimeCollection")]
    public class MinimumRecoveryTimeCollection : Collection<MinimumRecoveryTime>, ICloneable
    {
        public MinimumRecoveryTimeCollection()
        {
        }

        /// <summary>
        /// The base constructor wraps the given list, so it is shared with this collection rather
        /// than copied.
        /// </summary>
        public MinimumRecoveryTimeCollection(IList<MinimumRecoveryTime> list)
            : base(list)
        {
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        public virtual object Clone()
        {
            var clone = new MinimumRecoveryTimeCollection();
            foreach (MinimumRecoveryTime element in Items)
            {
                if (element != null)
                {
                    // Each element is cloned, so later edits to the copy do not reach the source
                    // items.
                    clone.Add((MinimumRecoveryTime)element.Clone());
                }
                else
                {
                    clone.Add(element);
                }
            }
            return clone;
        }
    }
}
