using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// A macrobend found by comparing the losses of two wavelengths at one position.
    /// </summary>
    [Serializable]
    public class MacroBendingEvent : ICloneable
    {
        /// <summary>Position, in meters.</summary>
        public double Position { get; set; }

        /// <summary>Loss difference between the wavelengths, in dB.</summary>
        public double Loss { get; set; }

        /// <summary>The event of the shorter and of the longer wavelength's trace the macrobend was found at.</summary>
        public Event EventLowerWavelength { get; set; }

        public Event EventUpperWavelength { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
