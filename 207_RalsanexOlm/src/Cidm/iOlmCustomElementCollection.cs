/*
 * Keeps an ordered list of iOlmCustomElement entries for data-contract serialization, with an
 * element-by-element Clone.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmiOlmCustomElementCollection")]
    public class iOlmCustomElementCollection : Collection<iOlmCustomElement>, System.ICloneable
    {
        
        public iOlmCustomElementCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the list passed in rather than copying it, so the list and
        /// this collection stay linked.
        /// </summary>
        public iOlmCustomElementCollection(IList<iOlmCustomElement> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Each non-null element is replaced in the copy by its own Clone. Null entries are carried
        /// over as null at the same position.
        /// </summary>
        public virtual object Clone()
        {
            iOlmCustomElementCollection clone = new iOlmCustomElementCollection();
            foreach (iOlmCustomElement item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmCustomElement)(item.Clone())));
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
