using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsanex.Kernos.Optical;
namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// A list of <see cref="BasicThreshold"/> objects; Clone copies each item.
    /// </summary>
    [Serializable]
    public class BasicThresholdCollection : Collection<BasicThreshold>, ICloneable
    {
        public BasicThresholdCollection()
        {
        }

        public BasicThresholdCollection(IList<BasicThreshold> list)
            : base(list)
        {
        }

        /// <summary>
        /// The thresholds for a wavelength (m, within 1 nm) whose fiber kind is among the given ones,
        /// else the first for that wavelength; null when none is.
        /// </summary>
        public BasicThreshold FindByWavelength(double wavelength, FiberTypes fiberTypes)
        {
            BasicThreshold found = null;
            foreach (BasicThreshold item in this.Items)
            {
                if (item == null || Math.Abs(item.Wavelength - wavelength) > 1e-9)
                {
                    continue;
                }
                if (fiberTypes == FiberTypes.None || fiberTypes == FiberTypes.Unspecified || item.FiberCode.ToFiberTypes().IsOneSet(fiberTypes))
                {
                    return item;
                }
                if (found == null)
                {
                    found = item;
                }
            }
            return found;
        }

        public virtual object Clone()
        {
            BasicThresholdCollection clone = new BasicThresholdCollection();
            foreach (BasicThreshold item in this.Items)
            {
                clone.Add(item == null ? null : (BasicThreshold)item.Clone());
            }
            return clone;
        }
    }
}
