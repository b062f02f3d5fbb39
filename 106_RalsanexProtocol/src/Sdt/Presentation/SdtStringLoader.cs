/*
 * Resolves localized display text by passing a language table ID and a dotted key to the inherited
 * GetString. Most keys come from the Sdt table; the rate and utilization strings come from the
 * Stream and Mac tables, and unit names from the Design table.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Sdt.Presentation
{
    public class SdtStringLoader : StringLoader, ISdtStringLoader
    {
        public SdtStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        #region ISdtStringLoader Members

        public string SdtPassFailLabel
        {
            // This key sits directly under "Sdt." with no "SDTPage" segment, unlike the other
            // label keys.
            get { return GetString(LanguageSdt.ID, "Sdt.SdtPassFailVerdict"); }
        }

        public string SdtThersholdLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtThersholdLabel"); }
        }

        public string SdtNoTrafficTimeLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtNotrafficTimeLabel"); }
        }

        public string SdtLongestTimeLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtLongestTimeLabel"); }
        }

        public string SdtLongestTime
        {
            // Uses the "Summary" key group, so it is separate text from SdtLongestTimeLabel.
            get { return GetString(LanguageSdt.ID, "Sdt.Summary.LongestTimeSdt"); }
        }

        public string SdtShortestTimeLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtShortestTimeLabel"); }
        }

        public string SdtLastTimeLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtLastTimeLabel"); }
        }

        public string SdtAverageTimeLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtAverageTimeLabel"); }
        }

        public string SdtTotalTimeLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtTotalTimeLabel"); }
        }

        public string SdtTimeLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SDTTimes"); }
        }

        public string SdtCountLabel
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.SdtCountLabel"); }
        }

        public string SdtTitle
        {
            get { return GetString(LanguageSdt.ID, "Sdt.SDTPage.Title"); }
        }

        #endregion

        /// <summary>
        /// TxRate, RxRate and Utilization are declared outside the ISdtStringLoader region, and
        /// each reads from a table other than LanguageSdt.
        /// </summary>
        public string TxRate
        {
            get { return GetString(LanguageStream.ID, "Stream.TxRate"); }
        }
        
        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            // The key is built from the enum member's name, so a member named Foo looks up
            // "Design.Unit.Foo"; renaming a member changes the key it uses.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit.ToString()));
        }
        public string RxRate
        {
            get { return GetString(LanguageMac.ID, "Mac.Stats.RXRate"); }
        }
        public string Utilization
        {
            // Returns the same Mac "RXRate" text. The statistics page model labels both its
            // percentage and its Bps utilization elements with this value.
            get { return RxRate; }
        } 
    }
}
