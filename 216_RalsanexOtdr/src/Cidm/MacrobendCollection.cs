/*
 * Serializable, ordered list of Macrobend items. Clone returns a new list that holds a Clone of
 * each non-null item and null wherever the source has null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Cidm
{
    [CollectionDataContract(Name = "CidmOtdrMacrobendCollection")]
    [Serializable]
    public class MacrobendCollection : System.Collections.ObjectModel.Collection<Macrobend>, ICloneable
    {
        #region constructors

        public MacrobendCollection()
            :
            base()
        {
            // no additional implementation
        }

        public MacrobendCollection(IList<Macrobend> list)
            :
            base(list)
        {
            // no additional implementation
        }

        #endregion

        #region public methods

        public virtual object Clone()
        {
            // A new collection is built rather than using MemberwiseClone, because a memberwise
            // copy of a Collection would share its inner list with the original.
            var result = new MacrobendCollection();
            foreach (var item in Items)
            {
                if (item != null)
                {
                    result.Add((Macrobend)item.Clone());
                }
                else
                {
                    result.Add(item);
                }
            }
            return result;
        }

        #endregion
    }
}
