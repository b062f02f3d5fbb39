/*
 * An ordered list of acquired traces whose Clone copies each trace rather than the list's
 * references.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CDAcquisitionDataCollection : Collection<CDAcquisitionData>, ICloneable
    {
        public CDAcquisitionDataCollection()
        {
        }

        /// <summary>
        /// Collection&lt;T&gt; wraps the given list instead of copying it, so later changes to that
        /// list show through here.
        /// </summary>
        public CDAcquisitionDataCollection(IList<CDAcquisitionData> list) : base(list)
        {
        }

        public virtual object Clone()
        {
            var clone = new CDAcquisitionDataCollection();
            foreach (var item in Items)
            {
                // A null entry is not ICloneable, so it is added back as null; every other entry
                // is a CDAcquisitionData and gets cloned.
                var cloneable = item as ICloneable;
                if (cloneable != null)
                    clone.Add((CDAcquisitionData)cloneable.Clone());
                else
                    clone.Add(item);
            }

            return clone;
        }
    }
}
