using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryApsNodeIdList inherits from the class QueryIntList.
    /// It implements the interface ComApsNodeIdList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryApsNodeIdList : QueryIntList, ComApsNodeIdList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryApsNodeIdList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryApsNodeIdList(int count) : base(count) {
        }
        #endregion
    }
}
