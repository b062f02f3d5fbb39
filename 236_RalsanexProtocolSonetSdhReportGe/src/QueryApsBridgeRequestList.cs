using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryApsBridgeRequestList inherits from the class QueryIntList.
    /// It implements the interface ComApsBridgeRequestList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryApsBridgeRequestList : QueryIntList, ComApsBridgeRequestList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryApsBridgeRequestList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryApsBridgeRequestList(int count) : base(count) {
        }
        #endregion
    }
}
