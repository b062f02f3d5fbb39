using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    /// <summary>
    /// Each termination value is shown by its mode name rather than its impedance.
    /// </summary>
    internal class ValidListReferenceClockTerminationMode: ValidListReference<ClockTermination>
    {
        public ValidListReferenceClockTerminationMode()
        {
            Add(ClockTermination.ClockTermination463Ohm, LanguageResources.Bridge);
            Add(ClockTermination.ClockTermination1Kohm, LanguageResources.Mon);
            // 463 Ohm is labelled Bridge, 1 kOhm Mon, and 75 Ohm Term.
            Add(ClockTermination.ClockTermination75Ohm, LanguageResources.Term);
        }
    }
}
