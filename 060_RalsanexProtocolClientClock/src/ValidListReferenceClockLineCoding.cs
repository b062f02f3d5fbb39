using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    /// <summary>
    /// Maps each bipolar line coding to its short display label.
    /// </summary>
    internal class ValidListReferenceClockLineCoding: ValidListReference<ClockLineCoding>
    {
        public ValidListReferenceClockLineCoding()
        {
            Add(ClockLineCoding.BipolarWithAMI, LanguageResources.AMI);
            Add(ClockLineCoding.BipolarWithB8ZS, LanguageResources.B8ZS);
            Add(ClockLineCoding.BipolarWithHDB3, LanguageResources.HDB3);
        }
    }
}
