/*
 * Supplies the localized labels for the expert-mode bit-error page, looking up each text by key
 * under the expert-mode language ID.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.ExpertMode.Presentation
{
    public class ExpertModeBertStringLoader : StringLoader, IExpertModeBertStringLoader
    {
        public ExpertModeBertStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        /// <summary>
        /// Gets the localized string for bert threshold
        /// </summary>
        public string BitErrorThreshold
        {
            get
            {
                return GetString(LanguageExpertMode.ID, "ExpertMode.BertThreshold");
            }
        }

        /// <summary>
        /// Gets the localized string for bit error unit
        /// </summary>
        public string BitErrorUnit
        {
            get
            {
                // The unit label is read from the pass/fail verdict key.
                return GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict");
            }
        }

        public string GetVerdictThresholdItem(string verdictThresholdItem)
        {
            // Builds the key by appending the item after a dot, so "Rate" looks up
            // "ExpertMode.PassFailVerdict.Rate".
            string localizedString = GetString(LanguageExpertMode.ID, string.Format("ExpertMode.PassFailVerdict.{0}", verdictThresholdItem));
            return localizedString;
        }
    }
}
