using System;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The fiber end reflection acquired through one output of the module's polarization analyzer (Px or Py), as
    /// the module sums it.
    /// </summary>
    [Serializable]
    public class PolarizationData : ICloneable
    {
        public float[] SummedSamples { get; set; }

        /// <summary>The summed receiver offset; kept only for the first acquisition of a sequence.</summary>
        public float[] SummedOffsetSamples { get; set; }

        public double RmsNoiseRawData { get; set; }

        public virtual object Clone()
        {
            PolarizationData clone = (PolarizationData)this.MemberwiseClone();
            clone.SummedSamples = this.SummedSamples == null ? null : (float[])this.SummedSamples.Clone();
            clone.SummedOffsetSamples = this.SummedOffsetSamples == null ? null : (float[])this.SummedOffsetSamples.Clone();
            return clone;
        }
    }
}
