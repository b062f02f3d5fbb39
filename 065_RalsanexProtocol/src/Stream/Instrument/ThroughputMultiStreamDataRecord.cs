using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Stream.Instrument
{
    /// <summary>
    /// implementation of IThroughputData
    /// </summary>
    public class ThroughputMultiStreamDataRecord : ComThroughputData, IThroughputData
    {
        #region Variable

        /// <summary>
        /// Plain copies of the record's values, taken in the constructor so that they stay readable
        /// after the COM object behind the record has been released.
        /// </summary>
        private readonly double m_current;
        private readonly double m_average;
        private readonly double m_minimum;
        private readonly double m_maximum;
        private readonly double m_displaystate;

        #endregion

        /// <summary>
        /// Constructor that creates a ThroughputInfo from an IThroughputData.
        /// </summary>
        /// <param name="recordToCopy">Record to copy the datas from</param>
        public ThroughputMultiStreamDataRecord(IThroughputData recordToCopy)
        {
            // All five values must be read before the release loop below, because the wrapper
            // cannot be used once its count reaches zero.
            this.m_current = recordToCopy.Current;
            this.m_average = recordToCopy.Average;
            this.m_minimum = recordToCopy.Minimum;
            this.m_maximum = recordToCopy.Maximum;
            this.m_displaystate = recordToCopy.DisplayState;

            //Remove reference to the initial object since it will be release by the instrument
            int refCount;
            // ReleaseComObject returns the remaining count of the runtime wrapper, so the loop
            // releases it until that count is zero. This detaches every managed holder of the same
            // wrapper, not just this one.
            do
            {
                refCount = Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(recordToCopy);
            } while (refCount != 0);

        }


        #region Properties
        /// <summary>
        /// Gets The Throughput percentage as a bandwidth
        /// </summary>
        public double Current
        {
            get { return m_current; }
        }

        /// <summary>
        /// Gets the average bandwidth since the last statistics reset.
        /// </summary>
        public double Average
        {
            get { return m_average; }
        }

        /// <summary>
        /// Gets the minimum bandwidth since the last statistics reset.
        /// </summary>
        public double Minimum
        {
            get { return m_minimum; }
        }

        /// <summary>
        /// Gets the maximum bandwidth since the last statistics reset.
        /// </summary>
        public double Maximum
        {
            get { return m_maximum; }
        }

        /// <summary>
        /// Gets The Throughput percentage to display as string.
        /// </summary>
        public double DisplayState
        {
            get { return m_displaystate; }
        }

        #endregion
    }
}
