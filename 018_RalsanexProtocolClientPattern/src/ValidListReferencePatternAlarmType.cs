/*
 * Maps the two pattern alarm types, Lss and NoTraffic, to their localized display strings from the
 * language resources.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    class ValidListReferencePatternAlarmType: ValidListReference<PatternAlarmType>
    {
        public ValidListReferencePatternAlarmType()
        {
            Add(PatternAlarmType.Lss, Properties.LanguageResources.PatternAlarmPatternLoss);
            Add(PatternAlarmType.NoTraffic, Properties.LanguageResources.PatternAlarmNoTraffic);
        }
    }
}
