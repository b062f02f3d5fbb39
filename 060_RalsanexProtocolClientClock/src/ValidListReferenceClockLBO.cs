using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    /// <summary>
    /// Maps each line build-out value to its display label, two attenuation settings and five cable
    /// length ranges.
    /// </summary>
    internal class ValidListReferenceClockLBO: ValidListReference<ClockLineBuildOut>
    {
        public ValidListReferenceClockLBO()
        {
            Add(ClockLineBuildOut.Length0Db, LanguageResources._0_0dB);
            Add(ClockLineBuildOut.Length0to133ft, LanguageResources._0_133ft);
            Add(ClockLineBuildOut.Length133to266ft, LanguageResources._133_266ft);
            Add(ClockLineBuildOut.Length266to399ft, LanguageResources._266_399ft);
            Add(ClockLineBuildOut.Length399to533ft, LanguageResources._399_533ft);
            Add(ClockLineBuildOut.Length533to655ft, LanguageResources._533_655ft);
            // Minus3_4dB is shown with the label _3_4dB.
            Add(ClockLineBuildOut.Minus3_4dB, LanguageResources._3_4dB);
        }
    }
}
