using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Pattern.Instrument.Ethernet
{
    /// <summary>Contains constant strings used as member ids in configuration data path</summary>
    public class MemberIdsPatternEthernet
    {
        /// <summary>
        /// Member ids for the Ethernet pattern alarm and error settings in the configuration data
        /// path.
        /// </summary>
        public const string AlarmNoTraffic = "AlarmNoTraffic";
        public const string NoTraffic = "NoTraffic";
        public const string ErrorMismatch0 = "ErrorMismatch0";
        public const string ErrorMismatch1 = "ErrorMismatch1";
    }
}
