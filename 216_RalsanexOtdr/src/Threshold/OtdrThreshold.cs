using System;

namespace Ralsanex.Otdr.Threshold
{
    /// <summary>
    /// The thresholds of an OTDR trace as the OLM model (207) and the reports read them: the wavelength (m) they apply
    /// to. <see cref="BasicThreshold"/> derives from it, so every threshold set can be read as one.
    /// </summary>
    [Serializable]
    public class OtdrThreshold : ICloneable
    {
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>Wavelength (m) the thresholds apply to.</summary>
        public double Wavelength { get; set; }
    }
}
