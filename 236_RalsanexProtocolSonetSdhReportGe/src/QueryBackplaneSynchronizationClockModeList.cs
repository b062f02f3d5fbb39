using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryBackplaneSynchronizationClockModeList inherits from the class QueryIntList.
    /// It implements the interface ComBackplaneSynchronizationClockModeList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryBackplaneSynchronizationClockModeList : QueryIntList, ComBackplaneSynchronizationClockModeList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryBackplaneSynchronizationClockModeList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryBackplaneSynchronizationClockModeList(int count) : base(count) {
        }
        #endregion
    }
}
