/*
 * Keeps an ordered list of splitter thresholds for data-contract serialization and clones it
 * element by element.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmiOlmCustomSplitterThresholdCollection")]
    public class iOlmCustomSplitterThresholdCollection : Collection<iOlmCustomSplitterThreshold>, System.ICloneable
    {
        
        public iOlmCustomSplitterThresholdCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; keeps a reference to the given list instead of copying it, so edits
        /// made through either are visible in both.
        /// </summary>
        public iOlmCustomSplitterThresholdCollection(IList<iOlmCustomSplitterThreshold> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Non-null entries are cloned one by one and null entries are added as null, which keeps
        /// the original order and count.
        /// </summary>
        public virtual object Clone()
        {
            iOlmCustomSplitterThresholdCollection clone = new iOlmCustomSplitterThresholdCollection();
            foreach (iOlmCustomSplitterThreshold item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmCustomSplitterThreshold)(item.Clone())));
                }
                else
                {
                    clone.Add(item);
                }
            }
            return clone;
        }
    }
}
