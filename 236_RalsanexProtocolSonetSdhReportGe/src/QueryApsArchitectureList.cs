using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryApsArchitectureList inherits from the class QueryIntList.
    /// It implements the interface ComApsArchitectureList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryApsArchitectureList : QueryIntList, ComApsArchitectureList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryApsArchitectureList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryApsArchitectureList(int count) : base(count) {
        }
        #endregion
    }
}
