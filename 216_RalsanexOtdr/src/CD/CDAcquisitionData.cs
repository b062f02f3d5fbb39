using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.CD
{
    /// <summary>
    /// One acquisition of a chromatic dispersion measure: the fiber end reflection acquired at one wavelength, as
    /// the CD/PMD module sums it (SummedSamples over NumberOfAverages acquisitions, SummedOffsetSamples the summed
    /// offset of the receiver).
    /// </summary>
    [Serializable]
    public class CDAcquisitionData : ICloneable, ISerializableInfo
    {
        public CDAcquisitionData()
        {
        }

        /// <summary>The acquisition GetObjectData wrote (a measure saved with its intermediate data).</summary>
        [CLSCompliant(false)]
        protected CDAcquisitionData(ISerializationInfo info, StreamingContext context)
        {
            this.Wavelength = info.GetDouble("wavelength");
            this.NumberOfAverages = info.GetInt32("numberOfAverages");
            this.ExpectedInjectionLinear = info.GetDouble("expectedInjectionLinear");
            this.SaturationLevelLinear = info.GetDouble("saturationLevelLinear");
            this.SummedSamples = (float[])info.GetValue("summedSamples", typeof(float[]));
            this.SummedOffsetSamples = (float[])info.GetValue("summedOffsetSamples", typeof(float[]));
            this.RawDataRmsNoise = info.GetDouble("rawDataRmsNoise");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("wavelength", this.Wavelength);
            info.AddValue("numberOfAverages", this.NumberOfAverages);
            info.AddValue("expectedInjectionLinear", this.ExpectedInjectionLinear);
            info.AddValue("saturationLevelLinear", this.SaturationLevelLinear);
            info.AddValue("summedSamples", this.SummedSamples);
            info.AddValue("summedOffsetSamples", this.SummedOffsetSamples);
            info.AddValue("rawDataRmsNoise", this.RawDataRmsNoise);
        }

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
