namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    using Instrument8100.Interop;

    /// <summary>
    /// Implements ComClockModeList
    /// </summary>
    public class QueryClockModeList : QueryIntList, ComClockModeList
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="count">Number of element in the list</param>
        public QueryClockModeList(int count)
            : base(count)
        { }
    }
}
