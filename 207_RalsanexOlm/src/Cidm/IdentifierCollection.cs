/*
 * Keeps an ordered list of Identifier items for data-contract serialization and can clone itself
 * element by element.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Olm.Cidm
{
    [Serializable]
    [CollectionDataContract(Name="CidmIdentifierCollection")]
    public class IdentifierCollection : Collection<Identifier>, System.ICloneable
    {
        
        public IdentifierCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list rather than copying it, so later changes
        /// through either reference show in both.
        /// </summary>
        public IdentifierCollection(IList<Identifier> list) : 
                base(list)
        {
        }
        
        /// <summary>
        /// Builds a new collection in the same order. Each non-null item is cloned and each null
        /// entry is kept as null, so an empty source gives an empty clone.
        /// </summary>
        public virtual object Clone()
        {
            IdentifierCollection clone = new IdentifierCollection();
            foreach (Identifier item in this.Items)
            {
                if ((item != null))
                {
                    clone.Add(((Identifier)(item.Clone())));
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
