using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="BidirectionalTrace"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class BidirectionalTraceCollection : Collection<BidirectionalTrace>, ICloneable
    {
        public BidirectionalTraceCollection()
        {
        }

        public BidirectionalTraceCollection(IList<BidirectionalTrace> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            BidirectionalTraceCollection clone = new BidirectionalTraceCollection();
            foreach (BidirectionalTrace item in this.Items)
            {
                clone.Add(item == null ? null : (BidirectionalTrace)item.Clone());
            }
            return clone;
        }
    
        /// <summary>The trace at the wavelength (m, within 1 nm); null when none is.</summary>
        public BidirectionalTrace FindByWavelength(double wavelength)
        {
            foreach (BidirectionalTrace item in this.Items)
            {
                if (item != null && Math.Abs(item.Wavelength - wavelength) <= 1e-9)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>The date of the most recent trace; DateTime.MinValue when there is none.</summary>
        public DateTime MostRecentDateTime
        {
            get
            {
                DateTime mostRecent = DateTime.MinValue;
                foreach (BidirectionalTrace item in this.Items)
                {
                    if (item != null && item.DateTime > mostRecent)
                    {
                        mostRecent = item.DateTime;
                    }
                }
                return mostRecent;
            }
        }
}
}
