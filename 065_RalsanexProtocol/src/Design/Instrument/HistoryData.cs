/*
 * Takes a snapshot of a history object's minimum, maximum, average and current values, then calls
 * ComObjectRelease.Release on the source until it returns 0. The four getters return only these
 * copied fields, so reading them never touches the source object again.
 */
using System.Runtime.InteropServices;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    /// <summary>
    /// Handle a IDataHistory object.
    /// </summary>
    public class HistoryData : ComDataHistory, IDataHistory
    {
        private readonly double minimum;
        private readonly double maximum;
        private readonly double average;
        private readonly double current;

        public HistoryData(IDataHistory historyToCopy)
        {
            average = historyToCopy.Average;
            current = historyToCopy.Current;
            maximum = historyToCopy.Maximum;
            minimum = historyToCopy.Minimum;

            // The empty loop body is intended: each pass makes one release call, and the loop ends
            // only when that call returns 0.
            while (Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release(historyToCopy) != 0) { }
        } 

        public double Minimum
        {
            get
            {
                return minimum;
            }
        }

        public double Maximum
        {
            get
            {
                return maximum;
            }
        }

        public double Average
        {
            get
            {
                return average;
            }
        }

        public double Current
        {
            get
            {
                return current;
            }
        }

    }
}
