/*
 * Maps the three ClockLineCoding values, AMI, B8ZS and HDB3, to their localized names. Every
 * instance holds the same fixed list.
 */
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    internal class ValidListReferenceClockLineCoding: ValidListReference<ClockLineCoding>
    {
        public ValidListReferenceClockLineCoding()
        {
            Add(ClockLineCoding.AMI, LanguageResources.AMI);
            Add(ClockLineCoding.B8ZS, LanguageResources.B8ZS);
            Add(ClockLineCoding.HDB3, LanguageResources.HDB3);
        }
    }
}
