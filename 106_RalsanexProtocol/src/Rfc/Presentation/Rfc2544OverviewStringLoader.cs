/*
 * Provides the localized display strings for the RFC 2544 overview screen, each fetched from the
 * base StringLoader with a language table ID and a resource key. Most keys come from the Rfc
 * table, unit and byte labels come from the Design table, and the round-trip label comes from the
 * Ping table. The Get…Item methods build their key at run time from a fixed prefix plus the
 * caller's value. A value with no matching resource reaches GetString with a key no shown table
 * defines.
 */
using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544OverviewStringLoader : StringLoader, IRfc2544OverviewStringLoader
    {
        public Rfc2544OverviewStringLoader(IGlobalizationServices globalizationServices)
            :
            base(globalizationServices)
        {
        }

        public string ThroughputStatus
        {
            get { return GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput"); }
        }

        public string BackToBackStatus
        {
            get { return GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack"); }
        }

        public string FrameLossStatus
        {
            get { return GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss"); }
        }

        public string LatencyStatus
        {
            get { return GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency"); }
        }

        public string FrameSize
        {
            // Joins two lookups into one label in the form "<frame size> (<bytes>)", pulling the
            // size text from the Rfc table and the unit text from the Design table.
            get { return string.Format("{0} ({1})",
                                GetString(LanguageRfc.ID, "Rfc.Config.FrameSize"),
                                GetString(LanguageDesign.ID, "Design.Common.Bytes")); }
        }

        public string FrameSizeDistribution
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.FrameSizeDistribution"); }
        }

        public string PassFailModeAll
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.PassFailMode"); }
        }

        public string RestoreRfc2544Defaults
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.RestoreRfc2544Defaults"); }
        }

        public string RestoreRfc2544DefaultsMessage
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.RestoreRfc2544Defaults.Message"); }
        }

        public string RateUnit
        {
            // This label comes from the shared Design table, not the Rfc one.
            get { return GetString(LanguageDesign.ID, "Design.Common.Unit"); }
        }

        public string TransmitRate
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Common.TransmitRate"); }
        }

        public string NbOfFrames
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.Unit.NbOfFrames"); }
        }

        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            // The enum value is formatted by name, so BandwidthRateUnit.Mbps becomes the key
            // "Design.Unit.Mbps"; renaming an enum member changes the key looked up.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", bandwidthRateUnit));
        }

        public string GetFrameSizeDistributionItem(string frameSizeDistribution)
        {
            // The caller's string is appended unchanged, so "X" becomes
            // "Rfc.Config.Distribution.X"; case and spelling must match the resource key.
            return GetString(LanguageRfc.ID, string.Format("Rfc.Config.Distribution.{0}", frameSizeDistribution));
        }

        public string GetTestStateItem(string testState)
        {
            // Shares the "Rfc.TestType." prefix with the four fixed status properties above, so a
            // test state with the same suffix resolves to the same text.
            return GetString(LanguageRfc.ID, string.Format("Rfc.TestType.{0}", testState));
        }

        public string GetRfcUnitItem(string rfcUnit)
        {
            // Uses the same "Design.Unit." prefix as GetBandwidthUnitItem and GetDataSizeUnitItem,
            // so all three read from one set of unit keys.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", rfcUnit));
        }

        public string GetDataSizeUnitItem(string dataSizeUnit)
        {
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", dataSizeUnit));
        }

        public string DualTestStatus
        {
            get { return GetString(LanguageRfc.ID, "Rfc.BiDirectionalDualTest"); }
        }

        public string LocalToRemote
        {
            get { return GetString(LanguageRfc.ID, "Rfc.LocalToRemote"); }
        }

        public string RemoteToLocal
        {
            get { return GetString(LanguageRfc.ID, "Rfc.RemoteToLocal"); }
        }

        public string RoundTrip
        {
            // Borrows its text from the Ping language table rather than the Rfc table.
            get { return GetString(LanguagePing.ID, "Ping.Statistics.RoundTrip"); }
        }

        public string GetRscModeItem(string rscModeItem)
        {
            // Appends the caller's mode name to "Rfc.ERscMode." to form the lookup key.
            return GetString(LanguageRfc.ID, string.Format("Rfc.ERscMode.{0}", rscModeItem));
        }
    }
}
