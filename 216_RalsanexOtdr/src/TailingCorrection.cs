using System;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Linear correction of the tailing of an acquisition: offset, ordinate and slope.
    /// </summary>
    [Serializable]
    public class TailingCorrection : ICloneable
    {
        public double OffsetCorrection { get; set; }
        public double OrdinateCorrection { get; set; }
        public double SlopeCorrection { get; set; }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
