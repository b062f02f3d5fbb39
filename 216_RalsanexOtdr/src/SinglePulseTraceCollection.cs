using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A list of <see cref="SinglePulseTrace"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public partial class SinglePulseTraceCollection : Collection<SinglePulseTrace>, ICloneable
    {
        public SinglePulseTraceCollection()
        {
        }

        public SinglePulseTraceCollection(IList<SinglePulseTrace> list)
            : base(list)
        {
        }

        public virtual object Clone()
        {
            SinglePulseTraceCollection clone = new SinglePulseTraceCollection();
            foreach (SinglePulseTrace item in this.Items)
            {
                clone.Add(item == null ? null : (SinglePulseTrace)item.Clone());
            }
            return clone;
        }
    
        /// <summary>The trace at the wavelength (m, within 1 nm); null when none is.</summary>
        public SinglePulseTrace FindByWavelength(double wavelength)
        {
            foreach (SinglePulseTrace item in this.Items)
            {
                if (item != null && Math.Abs(item.Wavelength - wavelength) <= 1e-9)
                {
                    return item;
                }
            }
            return null;
        }
}
}
