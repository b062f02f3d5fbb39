/*
 * Maps each ClockLineBuildOut value to its display name. The two end values, _0_0dB and _3_4dB,
 * use dB-named resources.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Client.Clock.Properties;

namespace Ralsanex.Protocol.Client.Clock
{
    internal class ValidListReferenceClockLBO: ValidListReference<ClockLineBuildOut>
    {
        public ValidListReferenceClockLBO()
        {
            Add(ClockLineBuildOut._0_0dB, LanguageResources._0_0dB);
            // The five middle dB steps are captioned with resources named _0_133ft through
            // _533_655ft, pairing each step with a successive foot range.
            Add(ClockLineBuildOut._0_6dB, LanguageResources._0_133ft);
            Add(ClockLineBuildOut._1_2dB, LanguageResources._133_266ft);
            Add(ClockLineBuildOut._1_8dB, LanguageResources._266_399ft);
            Add(ClockLineBuildOut._2_4dB, LanguageResources._399_533ft);
            Add(ClockLineBuildOut._3_0dB, LanguageResources._533_655ft);
            Add(ClockLineBuildOut._3_4dB, LanguageResources._3_4dB);
        }
    }
}
