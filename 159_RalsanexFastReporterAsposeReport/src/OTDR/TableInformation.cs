/*
 * Holds one event table's values as text (fiber, wavelength, event fields, loss averages, splice
 * and connector counts) alongside a DataTable.
 */
using System.Data;

namespace Ralsanex.FastReporter.AsposeReports.OTDR
{
    internal struct TableInformation
    {
        public string FiberId;
        public string WaveLength;
        public string EventNumber;
        public string EventType;
        public string EventComment;
        public string EventLocation;
        public string EventLossAB;
        public string EventLossBA;
        public string EventAverageLoss;
        public string EventAverageSpliceLoss;
        public string EventAverageConnectorLoss;
        public string EventDelta;
        public string NumberOfSplices;
        public string NumberOfConnectors;
        /// <summary>
        /// Copying this struct copies only the reference, so every copy points at the same
        /// DataTable.
        /// </summary>
        public DataTable Table;
    }
}
