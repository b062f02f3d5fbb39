/*
 * A list of custom IDs, serialized under the data-contract collection name CustomFields, whose
 * Clone copies each item instead of sharing it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    [Serializable]
    [CollectionDataContract(Name = "CustomFields")]
    public class CustomIDCollection : Collection<CustomID>, ICloneable
    {
        public CustomIDCollection()
        {
        }

        public CustomIDCollection(IList<CustomID> list) : base(list)
        {
        }
        
        public virtual object Clone()
        {
            var clone = new CustomIDCollection();
            foreach (var item in Items)
            {
                var cloneable = item as ICloneable;
                // Null items fail the ICloneable test and are added as null; every other item is a
                // CustomID and is cloned.
                if (cloneable != null)
                    clone.Add((CustomID)cloneable.Clone());
                else
                    clone.Add(item);
            }

            return clone;
        }
    }
}
