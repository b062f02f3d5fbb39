/*
 * Keeps an ordered list of iOlmElementResult items, the type behind iOlmElement.Results, with an
 * item-by-item Clone.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmiOlmElementResultCollection")]
    public class iOlmElementResultCollection : Collection<iOlmElementResult>, System.ICloneable
    {
        
        public iOlmElementResultCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list without copying it, so the list stays shared
        /// with this collection.
        /// </summary>
        public iOlmElementResultCollection(IList<iOlmElementResult> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Non-null results are cloned together with their Deviation, AB and BA. Null entries are
        /// kept as null in the same positions.
        /// </summary>
        public virtual object Clone()
        {
            iOlmElementResultCollection clone = new iOlmElementResultCollection();
            foreach (iOlmElementResult item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmElementResult)(item.Clone())));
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
