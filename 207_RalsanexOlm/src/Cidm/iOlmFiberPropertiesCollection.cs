/*
 * Keeps an ordered list of iOlmFiberProperties entries for data-contract serialization, with an
 * entry-by-entry Clone.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmiOlmFiberPropertiesCollection")]
    public class iOlmFiberPropertiesCollection : Collection<iOlmFiberProperties>, System.ICloneable
    {
        
        public iOlmFiberPropertiesCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list rather than copying it, so later changes to
        /// that list appear here too.
        /// </summary>
        public iOlmFiberPropertiesCollection(IList<iOlmFiberProperties> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Clones each non-null entry and carries null entries over unchanged, keeping count and
        /// order. An empty source gives an empty clone.
        /// </summary>
        public virtual object Clone()
        {
            iOlmFiberPropertiesCollection clone = new iOlmFiberPropertiesCollection();
            foreach (iOlmFiberProperties item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmFiberProperties)(item.Clone())));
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
