/*
 * Gives out fixed busy-reason identifier strings through static getters.
 */
namespace Ralsanex.Protocol.Instrument.FrameworkTypes
{
	public sealed class InstrumentServices
	{
        /// <summary>
        /// The constants are private, so code outside this class reads them only through the
        /// properties below.
        /// </summary>
        private const string ApplyCandidateTestBusyReasonID = "ApplyCandidateTestBusyReason";
        private const string UnhandledBusyReasonID = "UnhandledBusyReason";

        public static string BusyTestApplyCandidateTestReasonID
        {
            get { return ApplyCandidateTestBusyReasonID; }
        }

        public static string BusyTestUnhandledBusyReasonID
        {
            get { return UnhandledBusyReasonID; }
        }
	}
}
