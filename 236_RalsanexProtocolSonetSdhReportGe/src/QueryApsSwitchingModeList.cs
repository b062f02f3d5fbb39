using Ralsanex.Protocol.Services.Script;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
	/// <summary>
	/// QueryApsSwitchingModeList inherits from the class QueryIntList.
    /// It implements the interface ComApsSwitchingModeList and contains a list of ints (enumeration values).     
    /// </summary>
    public class QueryApsSwitchingModeList : QueryIntList, ComApsSwitchingModeList{
        #region Constructor
        /// <summary>
        /// This method is the constructor for the class QueryApsSwitchingModeList.
        /// </summary>
        /// <param name="count">Represent the number of data member to store.</param>
        public QueryApsSwitchingModeList(int count) : base(count) {
        }
        #endregion
    }
}
