/*
 * Maps the three ClockTermination values, Bridge, Mon and Term, to localized display names. The
 * constructor adds them in that fixed order, and this class adds no way to change them.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    internal class ValidListReferenceClockTerminationMode: ValidListReference<ClockTermination>
    {
        public ValidListReferenceClockTerminationMode()
        {
            Add(ClockTermination.Bridge, LanguageResources.Bridge);
            Add(ClockTermination.Mon, LanguageResources.Mon);
            Add(ClockTermination.Term, LanguageResources.Term);
        }
    }
}
