/*
 * Takes a snapshot of a frequency offset's Bps and Ppm values into read-only fields, so later
 * reads do not touch the source object. By default it then releases the source.
 */
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class FrequencyOffset : ComFrequencyOffset, IFrequencyOffset
    {
        #region Fields

        private readonly double bps;
        private readonly double ppm;

        #endregion

        #region Constructors

        /// <summary>
        /// Delegates with releaseComObject set to true.
        /// </summary>
        public FrequencyOffset(IFrequencyOffset frequencyOffsetToCopy)
            : this(frequencyOffsetToCopy, true)
        {}

        public FrequencyOffset(IFrequencyOffset frequencyOffsetToCopy,
            bool releaseComObject)
        {
            bps = frequencyOffsetToCopy.Bps;
            ppm = frequencyOffsetToCopy.Ppm;

            // With false, the source stays usable by the caller. Both values were already read in
            // either case.
            if (releaseComObject)
            {
                // Calls Release again each time it returns a value other than zero.
                do
                {
                } while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(frequencyOffsetToCopy) != 0);
            }
        }

        #endregion

        #region Properties

        public double Bps
        {
            get
            {
                return this.bps;
            }
        }

        public double Ppm
        {
            get
            {
                return this.ppm;
            }
        }
        #endregion
    }
}
