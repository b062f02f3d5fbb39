/*
 * Supplies localized labels for the RFC 2544 latency pages by looking up resource keys through the
 * base StringLoader. Most keys come from the Rfc language set, while a few shared labels come from
 * the Design, Stream and test-case-handler sets. The fixed labels are properties that repeat their
 * lookup on every read. The Get*Item methods build a key by appending the caller's string to a
 * fixed prefix, so the argument becomes the last segment of the key.
 */
namespace Ralsanex.Protocol.Rfc.Presentation
{
    using Design.Presentation;
    using Kernos.Framework.Core;

    public class Rfc2544LatencyStringLoader : StringLoader, IRfc2544LatencyStringLoader
    {
        public Rfc2544LatencyStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }

        /// <summary>
        /// Combines two lookups into "label (unit)": the test time label followed by the
        /// minutes-and-seconds unit label in parentheses.
        /// </summary>
        public string TestTime
        {
            get
            {
                var strTime = GetString(LanguageRfc.ID, "Rfc.Config.TestTime") + " (" + GetString(LanguageRfc.ID, "Rfc.Config.Unit.MMSS")
                              + ")";
                return strTime;
            }
        }
        public string NumberOfTrials
        {
            get 
            {
                var strNumberOfTrials = GetString(LanguageRfc.ID, "Rfc.Config.NumberOfTrials");
                return strNumberOfTrials;
            }
        }

        public string MaximumRate
        {
            get
            {
                var strMaxRate = GetString(LanguageRfc.ID, "Rfc.Config.MaximumRate");
                return strMaxRate;
            }
        }

        public string MaximumRateAbbrev
        {
            get
            {
                var strMaxRate = GetString(LanguageRfc.ID, "Rfc.Config.MaxRate");
                return strMaxRate;
            }
        }

        public string CopyFromThroughputTest
        {
            get
            {
                var strCopyfrom = GetString(LanguageRfc.ID, "Rfc.Config.CopyFromThroughputTest");
                return strCopyfrom;
            }
        }
        /// <summary>
        /// Reuses the duration label from the test case handler strings instead of an Rfc key.
        /// </summary>
        public string ElapsedTime
        {
            get
            {
                var strElapsedTime = GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration");
                return strElapsedTime;
            }
        }
        /// <summary>
        /// Taken from the stream strings, so it reads the same as the stream transmit rate label.
        /// </summary>
        public string TransmitRate
        {
            get
            {
                var strTx = GetString(LanguageStream.ID, "Stream.TxRate");
                return strTx;
            }
        }

        public string CurrentTrial
        {
            get
            {
                var strCurTrial = GetString(LanguageRfc.ID, "Rfc.Results.TrialNumber");
                return strCurTrial;
            }          
        }

        public string ResultsIn
        {
            get
            {
                var strResultsIn = GetString(LanguageDesign.ID, "Design.Common.ResultsIn");
                return strResultsIn;
            }
        }

        public string Mode
        {
            get
            {
                var strMode = GetString(LanguageDesign.ID, "Design.Common.Mode");
                return strMode;
            }
        }

        public string StatusMessage
        {
            get
            {
                var strStatusMessage = GetString(LanguageDesign.ID, "Design.Common.Status");
                return strStatusMessage;
            }
        }

        /// <summary>
        /// Example: "ms" builds the key "Design.Unit.ms". GetDataSizeUnitItem uses the same prefix,
        /// so both return the same text for the same argument.
        /// </summary>
        public string GetRfcUnitItem(string rfcUnit)
        {
            var rfcUnitItem = GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", rfcUnit));
            return rfcUnitItem;
        }

        /// <summary>
        /// Returns the abbreviated form of a status message, with the argument appended after the
        /// Rfc.Test.StatusMsg.Abbreviate prefix.
        /// </summary>
        public string GetStatusMessageItem(string statusMessage)
        {
            var statusMessageItem = GetString(LanguageRfc.ID, string.Format("Rfc.Test.StatusMsg.Abbreviate.{0}", statusMessage));
            return statusMessageItem;
        }

        public string GetTestStateItem(string testState)
        {
            var statusMessageItem = GetString(LanguageRfc.ID, string.Format("Rfc.Test.State.{0}", testState));
            return statusMessageItem;
        }

        /// <summary>
        /// Example: "CutThrough" builds the key "Rfc.Results.Latency.Unit.Mode.CutThrough".
        /// </summary>
        public string GetModeItem(string mode)
        {
            var modeItem = GetString(LanguageRfc.ID, string.Format("Rfc.Results.Latency.Unit.Mode.{0}", mode));
            return modeItem;
        }

        public string GetDataSizeUnitItem(string dataSizeUnit)
        {
            var unitItem = GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", dataSizeUnit));
            return unitItem;
        }

        #region Rfc2544Latency overview

        /// <summary>
        /// The overview-page variants read from the shorter Rfc.Abbreviated keys.
        /// </summary>
        public string LatencyMaximumRateAbbrev
        {
            get 
            {
                var strPerformance = GetString(LanguageRfc.ID, "Rfc.Abbreviated.LatencyMaximumRateAbbrev");
                return strPerformance;
            }
        }

        /// <summary>
        /// Same "label (unit)" layout as TestTime, but with the abbreviated label; the unit part
        /// uses the same Rfc.Config.Unit.MMSS key.
        /// </summary>
        public string LatencyTestTime
        {
            get
            {
                var strTime = GetString(LanguageRfc.ID, "Rfc.Abbreviated.LatencyTestTime") + " (" + GetString(LanguageRfc.ID, "Rfc.Config.Unit.MMSS")
                              + ")";
                return strTime;
            }
        }
        #endregion
    }
}
