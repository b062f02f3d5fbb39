using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryApsChannelList inherits from the class QueryIntList.
    /// It implements the interface ComApsChannelList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryApsChannelList : QueryIntList, ComApsChannelList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryApsChannelList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryApsChannelList(int count) : base(count) {
        }
        #endregion
    }
}
