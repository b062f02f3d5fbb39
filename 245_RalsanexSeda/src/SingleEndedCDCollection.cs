/*
 * Holds an ordered list of SingleEndedCD items and deep-copies it: Clone builds a new collection
 * and adds each non-null item's own Clone in the same order, while null entries are copied as null
 * so count and positions stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    [Serializable]
    public class SingleEndedCDCollection : Collection<SingleEndedCD>, ICloneable
    {
        public SingleEndedCDCollection() : base() { }

        public SingleEndedCDCollection(IList<SingleEndedCD> list) : base(list) { }

        #region ICloneable Members

        public virtual object Clone()
        {
            SingleEndedCDCollection clone = new SingleEndedCDCollection();

            foreach (SingleEndedCD cd in this.Items)
            {
                if (cd != null)
                {
                    clone.Add((SingleEndedCD)cd.Clone());
                }
                else
                {
                    clone.Add(cd);
                }
            }

            return clone;
        }

        #endregion
    }
}
