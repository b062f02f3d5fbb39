/*
 * Builds the selectable list of test patterns, pairing each PatternID with a localized name. When
 * isInverted is true, names gain an inverted caption, and the 2eN patterns and Qrss also gain a
 * non-ITU caption. The parameterless constructor builds the plain list.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    public class ValidListReferencePatternID : ValidListReference<PatternID>
    {
        /// <summary>
        /// Delegates with isInverted false, so every entry keeps its plain resource name.
        /// </summary>
        public ValidListReferencePatternID() : this(false) { }

        /// <summary>
        /// Every entry except PatternUser takes its name from AddInvertedToPattern, which receives
        /// the pattern ID again so it can decide on the extra non-ITU caption.
        /// </summary>
        public ValidListReferencePatternID(bool isInverted)
        {
            Add(PatternID.Pattern2e6, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern2e6, PatternID.Pattern2e6));
            Add(PatternID.Pattern2e7, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern2e7, PatternID.Pattern2e7));
            Add(PatternID.Pattern2e9, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern2e9, PatternID.Pattern2e9));
            Add(PatternID.Pattern2e11, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern2e11, PatternID.Pattern2e11));
            Add(PatternID.Pattern2e15, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern2e15, PatternID.Pattern2e15));
            Add(PatternID.Pattern2e20, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern2e20, PatternID.Pattern2e20));
            Add(PatternID.Pattern2e23, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern2e23, PatternID.Pattern2e23));
            Add(PatternID.Pattern2e31, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern2e31, PatternID.Pattern2e31));
            Add(PatternID.Pattern1111, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern1111, PatternID.Pattern1111));
            Add(PatternID.Pattern1100, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern1100, PatternID.Pattern1100));
            Add(PatternID.Pattern1010, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern1010, PatternID.Pattern1010));
            Add(PatternID.Pattern0000, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern0000, PatternID.Pattern0000));
            Add(PatternID.Pattern1in8, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern1in8, PatternID.Pattern1in8));
            Add(PatternID.Pattern1in16, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern1in16, PatternID.Pattern1in16));
            Add(PatternID.Pattern3in24, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_Pattern3in24, PatternID.Pattern3in24));
            Add(PatternID.PatternCjtpat, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternCjtpat, PatternID.PatternCjtpat));
            Add(PatternID.PatternCrpat, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternCrpat, PatternID.PatternCrpat));
            Add(PatternID.PatternCspat, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternCspat, PatternID.PatternCspat));
            Add(PatternID.PatternLongCrtpat, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternLongCrtpat, PatternID.PatternLongCrtpat));
            Add(PatternID.PatternShortCrtpat, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternShortCrtpat, PatternID.PatternShortCrtpat));
            Add(PatternID.PatternOctet55, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternOctet55, PatternID.PatternOctet55));
            Add(PatternID.PatternQrss, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternQrss, PatternID.PatternQrss));
            Add(PatternID.PatternT1Daly, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternT1Daly, PatternID.PatternT1Daly));
            // PatternUser skips AddInvertedToPattern, so it keeps its plain name even in the
            // inverted list.
            Add(PatternID.PatternUser, Properties.LanguageResources.PatternID_PatternUser);
            Add(PatternID.PatternNullClient, AddInvertedToPattern(isInverted, Properties.LanguageResources.PatternID_PatternNullClient, PatternID.PatternNullClient));
        }

        /// <summary>
        /// Returns the resource name unchanged when isInverted is false. Otherwise it appends a
        /// space and the inverted caption, and for the 2eN patterns and Qrss it then appends
        /// another space and the non-ITU caption. Example: inverted Pattern2e7 yields its name + "
        /// " + Inverted + " " + NonITUCaption, while inverted Pattern1010 yields only its name + "
        /// " + Inverted.
        /// </summary>
        private string AddInvertedToPattern(bool isInverted, string patternWithNoMods, PatternID pattern)
        {
            var result = patternWithNoMods;
            if (isInverted)
            {
                result += " " + Properties.LanguageResources.Inverted;
                // Patterns not listed here match no case and get no extra caption, since the
                // switch has no default branch.
                switch (pattern)
                {
                    case PatternID.Pattern2e6:
                    case PatternID.Pattern2e7:
                    case PatternID.Pattern2e9:
                    case PatternID.Pattern2e11:
                    case PatternID.Pattern2e15:
                    case PatternID.Pattern2e20:
                    case PatternID.Pattern2e23:
                    case PatternID.Pattern2e31:
                    case PatternID.PatternQrss:
                        result += " " + Properties.LanguageResources.NonITUCaption;
                        break;
                }

            }
            return result;
        }

    }
}
