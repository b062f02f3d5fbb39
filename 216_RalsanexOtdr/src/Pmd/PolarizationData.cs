using System;
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Pmd
{
    /// <summary>
    /// The fiber end reflection acquired through one output of the module's polarization analyzer (Px or Py), as
    /// the module sums it.
    /// </summary>
    [Serializable]
    public class PolarizationData : ICloneable, ISerializableInfo
    {
        public PolarizationData()
        {
        }

        /// <summary>The values GetObjectData wrote (a measure saved with its intermediate data).</summary>
        [CLSCompliant(false)]
        protected PolarizationData(ISerializationInfo info, StreamingContext context)
        {
            this.SummedSamples = (float[])info.GetValue("summedSamples", typeof(float[]));
            this.SummedOffsetSamples = (float[])info.GetValue("summedOffsetSamples", typeof(float[]));
            this.RmsNoiseRawData = info.GetDouble("rmsNoiseRawData");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(ISerializationInfo info, StreamingContext context)
        {
            info.AddValue("summedSamples", this.SummedSamples);
            info.AddValue("summedOffsetSamples", this.SummedOffsetSamples);
            info.AddValue("rmsNoiseRawData", this.RmsNoiseRawData);
        }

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
