using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryAlarmTypeList inherits from the class QueryIntList.
    /// It implements the interface ComAlarmTypeList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryAlarmTypeList : QueryIntList, ComAlarmTypeList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryAlarmTypeList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryAlarmTypeList(int count) : base(count) {
        }
        #endregion
    }
}
