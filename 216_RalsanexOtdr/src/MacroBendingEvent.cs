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

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
