using System;

namespace Ralsanex.Otdr.CD
{
    /// <summary>
    /// One acquisition of a chromatic dispersion measure: the fiber end reflection acquired at one wavelength, as
    /// the CD/PMD module sums it (SummedSamples over NumberOfAverages acquisitions, SummedOffsetSamples the summed
    /// offset of the receiver).
    /// </summary>
    [Serializable]
    public class CDAcquisitionData : ICloneable
    {
        /// <summary>Wavelength of the acquisition, in meters.</summary>
        public double Wavelength { get; set; }

        public int NumberOfAverages { get; set; }

        public double ExpectedInjectionLinear { get; set; }

        public double SaturationLevelLinear { get; set; }

        public float[] SummedSamples { get; set; }

        public float[] SummedOffsetSamples { get; set; }

        /// <summary>RMS noise of the unfiltered raw data, in the samples' unit.</summary>
        public double RawDataRmsNoise { get; set; }

        public virtual object Clone()
        {
            CDAcquisitionData clone = (CDAcquisitionData)this.MemberwiseClone();
            clone.SummedSamples = this.SummedSamples == null ? null : (float[])this.SummedSamples.Clone();
            clone.SummedOffsetSamples = this.SummedOffsetSamples == null ? null : (float[])this.SummedOffsetSamples.Clone();
            return clone;
        }
    }
}
