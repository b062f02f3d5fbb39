/*
 * Supplies localized labels for the pattern mismatch page through the base StringLoader. The two
 * mismatch labels come from the pattern language set and the other labels from the shared design
 * set. Each property repeats its lookup on every read.
 */
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Pattern.Presentation
{
    public class PatternMismatchStringLoader : StringLoader, IPatternMismatchStringLoader
    {
        public PatternMismatchStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        /// <summary>
        /// The resource key must exist under LanguagePattern.ID, not the design set used by the
        /// properties below.
        /// </summary>
        public string Mismatch0 { get { return GetString(LanguagePattern.ID,"Pattern.Error.PatternErrorTypeMismatch0"); } }
        public string Mismatch1 { get { return GetString(LanguagePattern.ID, "Pattern.Error.PatternErrorTypeMismatch1"); } }

        public string Errors { get { return GetString(LanguageDesign.ID, "Design.Common.Errors"); } }
        public string Count { get { return GetString(LanguageDesign.ID, "Design.Statistics.Count"); } }
        public string Rate { get { return GetString(LanguageDesign.ID, "Design.Common.Rate"); } }
    }
}
