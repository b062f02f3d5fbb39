using System;
using Ralsanex.Kernos;
using Ralsanex.Otdr.Value;

namespace Ralsanex.Otdr.PowerValue
{
    /// <summary>
    /// Represents raw power samples.
    /// </summary>
    [Serializable]
    public class PowerRawData
    {
        private uint[] samples;
        private int sampleDecimation = 1;
        private double samplingPeriod;
        /// <summary>
        /// The tag is not serialized and is null after deserialization; PonMeasurement reads a
        /// PonStandard[] from it.
        /// </summary>
        [NonSerialized]
        private object tag;

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerRawData"/> class.
        /// </summary>
        /// <param name="samples">An array of values representing the raw data.</param>
        /// <param name="sampleDecimation">Value representing the number of samples skipped before picking a sample.</param>
        /// <param name="samplingPeriod">Realspace between each sample</param>
        [CLSCompliant(false)]
        public PowerRawData(uint[] samples, int sampleDecimation, double samplingPeriod)
        {
            // The decimation must be at least 1; 1 means every sample is kept.
            if (sampleDecimation <= 0)
            {
                throw new ArgumentOutOfRangeException("sampleDecimation");
            }

            // The array is kept by reference, and a null array is accepted.
            this.samples = samples;
            this.sampleDecimation = sampleDecimation;
            this.samplingPeriod = samplingPeriod;
        }

        /// <summary>
        /// Gets the data that represents the raw power values.
        /// </summary>
        [CLSCompliant(false)]
        public uint[] Samples
        {
            get
            {
                return this.samples;
            }
        }

        /// <summary>
        /// Gets or sets the decimation.
        /// </summary>
        public int SampleDecimation
        {
            get
            {
                return this.sampleDecimation;
            }

            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.sampleDecimation = value;
            }
        }

        /// <summary>
        /// Gets or sets the real space between each sample.
        /// </summary>
        public double SamplingPeriod
        {
            get
            {
                return this.samplingPeriod;
            }

            set
            {
                this.samplingPeriod = value;
            }
        }

        /// <summary>
        /// Gets or sets the value associates to the tag.
        /// </summary>
        public object Tag
        {
            get
            {
                return this.tag;
            }

            set
            {
                this.tag = value;
            }
        }
    }
}
