using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Time the receiver needs to recover after a reflection of the given peak-to-backscatter level.
    /// </summary>
    [Serializable]
    public class MinimumRecoveryTime : ICloneable
    {
        /// <summary>Peak of the reflection over the backscatter level, in dB.</summary>
        public double PeakToRbs { get; set; }

        /// <summary>Recovery time, in seconds.</summary>
        public double Value { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
