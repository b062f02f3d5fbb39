/*
 * Carries a float sample array and three double figures, with custom serialization through Kernos
 * serialization info and a deep Clone. The protected constructor and GetObjectData read and write
 * the same four keys, so a key renamed in one place but not the other stops that value from
 * round-tripping. Clone copies the fields shallowly, then gives the copy its own sample array.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    [Serializable]
    public class PolarizationData : System.ICloneable, Kernos.ISerializableInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PolarizationData"/> class.
        /// </summary>
        public PolarizationData()
        {
        }

        [CLSCompliant(false)]
        [DebuggerNonUserCode]
        protected PolarizationData(Kernos.ISerializationInfo info, StreamingContext context)
        {
            // Rejecting null first gives an ArgumentNullException naming info instead of a
            // NullReferenceException on the first read.
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The stored samples value is cast to float[], so data holding another type under this
            // key throws InvalidCastException.
            samples = (float[])info.GetValue("samples", typeof(float[]));
            peakToNoiseRatio = info.GetDouble("peakToNoiseRatio");
            peakPower = info.GetDouble("peakPower");
            rmsNoiseRawData = info.GetDouble("rmsNoiseRawData");
        }

        [CLSCompliant(false)]
        public virtual void GetObjectData(Kernos.ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            info.AddValue("samples", samples);
            info.AddValue("peakToNoiseRatio", peakToNoiseRatio);
            info.AddValue("peakPower", peakPower);
            info.AddValue("rmsNoiseRawData", rmsNoiseRawData);
        }

        public virtual object Clone()
        {
            PolarizationData clone = (PolarizationData)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        protected virtual void CloneReferenceMembers()
        {
            // A null array stays null in the copy; otherwise Array.Clone yields a new array of the
            // same floats, so changing one instance's samples leaves the other alone.
            if (samples != null)
            {
                samples = (float[])samples.Clone();
            }
        }

        private float[] samples;
        private double peakToNoiseRatio;
        private double peakPower;
        private double rmsNoiseRawData;

        /// <summary>
        /// The getter hands out the field itself, not a copy, so writes to its elements change this
        /// instance.
        /// </summary>
        public float[] Samples
        {
            get
            {
                return samples;
            }
            set
            {
                samples = value;
            }
        }

        public double PeakToNoiseRatio
        {
            get
            {
                return peakToNoiseRatio;
            }
            set
            {
                peakToNoiseRatio = value;
            }
        }

        public double PeakPower
        {
            get
            {
                return peakPower;
            }
            set
            {
                peakPower = value;
            }
        }

        public double RmsNoiseRawData
        {
            get
            {
                return rmsNoiseRawData;
            }
            set
            {
                rmsNoiseRawData = value;
            }
        }
    }
}
