/*
 * Supplies localized labels for pattern configuration, errors and alarms, each property or method
 * passing a string table ID and a dotted resource key to the inherited GetString. Pattern-specific
 * keys come from the LanguagePattern table, while generic labels such as Errors, Count, Rate,
 * Alarms and Seconds come from the shared LanguageDesign table. The globalization services given
 * to the constructor are passed straight to the base StringLoader.
 */
using Ralsanex.Protocol.Design.Presentation;
namespace Ralsanex.Protocol.Pattern.Presentation
{
    public class PatternStringLoader : StringLoader, IPatternStringLoader
    {
        public PatternStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        #region IPatternStringLoader Members

        public string TestPattern
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Configuration.TestPattern"); }
        }

        public string UserPattern
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Configuration.UserPattern"); }
        }

        public string Invert
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Configuration.Invert"); }
        }

        public string BitError
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Error.PatternErrorTypeBitError"); }
        }

        public string BitErrorAmount
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Error.BitErrorAmount"); }
        }

        public string BitErrorCount
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Error.BitErrorCount"); }
        }

        public string BitErrorRate
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Error.BitErrorRate"); }
        }

        public string PatternLoss
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Alarm.PatternLoss"); }
        }

        /// <summary>
        /// SendError reads the shared "Design.Common.Inject" key rather than a pattern key, so its
        /// text follows any change to that shared entry.
        /// </summary>
        public string SendError
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Inject"); }
        }

        public string Errors
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Errors"); }
        }

        public string Count
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Count"); }
        }

        public string Rate
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Rate"); }
        }

        public string Alarms
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.Alarms"); }
        }

        public string Seconds
        {
            get { return GetString(LanguageDesign.ID, "Design.Statistics.Seconds"); }
        }

        /// <summary>
        /// Builds the key from the caller's value: "PatternErrorTypeBitError" gives
        /// "Pattern.Error.PatternErrorTypeBitError", the same key BitError reads, so the argument
        /// must match a key suffix in the pattern table.
        /// </summary>
        public string GetPatternErrorTypeItem(string patternErrorType)
        {
            return GetString(LanguagePattern.ID, string.Format("Pattern.Error.{0}", patternErrorType));
        }

        /// <summary>
        /// Places the value directly after "Pattern." with no category segment, so
        /// "Configuration.TestPattern" yields the same key the TestPattern property reads; the
        /// caller supplies any sub-path.
        /// </summary>
        public string GetPatternTypeItem(string patternType)
        {
            return GetString(LanguagePattern.ID, string.Format("Pattern.{0}", patternType));
        }

        public string Mismatch0
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Error.PatternErrorTypeMismatch0"); }
        }

        public string Mismatch1
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Error.PatternErrorTypeMismatch1"); }
        }

        public string NoTraffic
        {
            get { return GetString(LanguagePattern.ID, "Pattern.Alarm.PatternAlarmTypeNoTraffic"); }
        }

        #endregion
    }
}
