/*
 * Keeps an ordered list of iOlmElement items for data-contract serialization and clones it element
 * by element.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmiOlmElementCollection")]
    public class iOlmElementCollection : Collection<iOlmElement>, System.ICloneable
    {
        
        public iOlmElementCollection()
        {
        }

        public iOlmElementCollection(IList<iOlmElement> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Each non-null element is cloned with iOlmElement.Clone, which also copies its results,
        /// sub-elements, diagnostics, previous fiber section and Hrd. Null entries stay null.
        /// </summary>
        public virtual object Clone()
        {
            iOlmElementCollection clone = new iOlmElementCollection();
            foreach (iOlmElement item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((iOlmElement)(item.Clone())));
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
