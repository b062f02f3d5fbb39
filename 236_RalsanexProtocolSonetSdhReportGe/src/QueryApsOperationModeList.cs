using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryApsOperationModeList inherits from the class QueryIntList.
    /// It implements the interface ComApsOperationModeList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryApsOperationModeList : QueryIntList, ComApsOperationModeList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryApsOperationModeList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryApsOperationModeList(int count) : base(count) {
        }
        #endregion
    }
}
