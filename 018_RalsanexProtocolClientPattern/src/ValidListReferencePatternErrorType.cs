/*
 * Maps the three pattern error types, bit error, BitMismatch0 and BitMismatch1, to their localized
 * display strings from the language resources.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    class ValidListReferencePatternErrorType: ValidListReference<PatternErrorType>
    {
        public ValidListReferencePatternErrorType()
        {
            Add(PatternErrorType.BitError, Properties.LanguageResources.PatternErrorBitError);
            Add(PatternErrorType.BitMismatch0, Properties.LanguageResources.PatternErrorBitMismatch0);
            Add(PatternErrorType.BitMismatch1, Properties.LanguageResources.PatternErrorBitMismatch1);
        }
    }
}
