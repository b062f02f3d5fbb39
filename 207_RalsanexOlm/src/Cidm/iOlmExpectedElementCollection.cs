/*
 * Keeps an ordered list of expected elements for data-contract serialization and clones it item by
 * item.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmiOlmExpectedElementCollection")]
    public class iOlmExpectedElementCollection : Collection<iOlmExpectedElement>, System.ICloneable
    {
        
        public iOlmExpectedElementCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list rather than copying it, so both share one
        /// backing store.
        /// </summary>
        public iOlmExpectedElementCollection(IList<iOlmExpectedElement> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Non-null items are cloned and null items are added as they are, so the clone matches the
        /// source in count and order.
        /// </summary>
        public virtual object Clone()
        {
            iOlmExpectedElementCollection clone = new iOlmExpectedElementCollection();
            foreach (iOlmExpectedElement item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmExpectedElement)(item.Clone())));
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
