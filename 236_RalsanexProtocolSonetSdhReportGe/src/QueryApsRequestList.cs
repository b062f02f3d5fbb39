using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryApsRequestList inherits from the class QueryIntList.
    /// It implements the interface ComApsRequestList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryApsRequestList : QueryIntList, ComApsRequestList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryApsRequestList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryApsRequestList(int count) : base(count) {
        }
        #endregion
    }
}
