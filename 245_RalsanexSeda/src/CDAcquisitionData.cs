/*
 * Carries one acquired trace for a single wavelength: its sample array, start time, RMS noise and
 * a signal-to-noise flag. Clone makes a memberwise copy and then gives the copy its own sample
 * array.
 */
using System;

namespace Ralsanex.Seda
{
    [Serializable]
    public class CDAcquisitionData : ICloneable
    {
        private double wavelength;
        private float[] samples;
        private double samplesStartTime;
        private double rmsNoise;
        /// <summary>
        /// Defaults to true, so a new acquisition counts as having good SNR until something sets it
        /// false.
        /// </summary>
        private bool snrIsGood = true;

        public CDAcquisitionData()
        {
        }

        public virtual object Clone()
        {
            var clone = (CDAcquisitionData)MemberwiseClone();
            clone.CloneReferenceMembers();
            return clone;
        }

        /// <summary>
        /// A null array is left null; otherwise Array.Clone gives the copy a new array with the
        /// same values, so writing to one trace's samples leaves the other unchanged.
        /// </summary>
        protected virtual void CloneReferenceMembers()
        {
            if (samples != null)
                samples = (float[])samples.Clone();
        }

        public double Wavelength
        {
            get { return wavelength; }
            set { wavelength = value; }
        }

        public float[] Samples
        {
            get { return samples; }
            set { samples = value; }
        }

        /// <summary>
        /// This is the group delay, or the start time of the given trace measurement.
        /// </summary>
        public double SamplesStartTime
        {
            get { return samplesStartTime; }
            set { samplesStartTime = value; }
        }

        public double RmsNoise
        {
            get { return rmsNoise; }
            set { rmsNoise = value; }
        }

        public bool SNRIsGood
        {
            get { return snrIsGood; }
            set { snrIsGood = value; }
        }

        public override string ToString()
        {
            return string.Format("Wavelength: {0} nm, Samples: {1}, Group Delay: {2}", Wavelength, Samples.Length, SamplesStartTime);
        }
    }
}
