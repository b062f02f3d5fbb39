/*
 * Holds an ordered list of SingleEndedPmd measurements and deep-copies it. Clone fills a new
 * collection with each non-null measurement's own Clone, so the copies share no acquisitions,
 * results or thresholds with the source. Null entries are kept as null, which preserves count and
 * positions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    [Serializable]
    public class SingleEndedPmdCollection : Collection<SingleEndedPmd>, ICloneable
    {
        public SingleEndedPmdCollection() : base() { }

        public SingleEndedPmdCollection(IList<SingleEndedPmd> list) : base(list) { }
        

        #region ICloneable Members

        public virtual object Clone()
        {
            SingleEndedPmdCollection clone = new SingleEndedPmdCollection();

            foreach (SingleEndedPmd cd in this.Items)
            {
                if (cd != null)
                {
                    clone.Add((SingleEndedPmd)cd.Clone());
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
