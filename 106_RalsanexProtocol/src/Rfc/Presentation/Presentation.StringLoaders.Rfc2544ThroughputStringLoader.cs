/*
 * Resolves the localized labels used by RFC 2544 throughput screens and reports. Each property or
 * method calls the inherited GetString with a resource set ID and a key. Most keys come from the
 * RFC set, and a few come from the stream, design and test case handler sets. The Get...Item
 * methods build their key by appending the caller's value to a fixed prefix.
 */
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Rfc2544ThroughputStringLoader
    /// </summary>
    public class Rfc2544ThroughputStringLoader : StringLoader, IRfc2544ThroughputStringLoader
    {
        /// <summary />
        public Rfc2544ThroughputStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        {
        }
        /// <summary/>
        public string TestTime
        {
            // Joins the test time label and the unit label, with the unit in parentheses after a
            // space, as label + " (" + unit + ")".
            get { return GetString(LanguageRfc.ID, "Rfc.Config.TestTime") + " (" + GetString(LanguageRfc.ID, "Rfc.Config.Unit.MMSS") + ")"; }
        }
        /// <summary/>
        public string Accuracy
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.Accuracy"); }
        }
        /// <summary/>
        public string NumberOfValidation
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.NbOfValidations"); }
        }
        /// <summary/>
        public string MaximumRate
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.MaximumRate"); }
        }
        /// <summary/>
        public string MaximumRateAbbrev
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Config.MaxRate"); }
        }
        /// <summary/>
        public string TransmitRate
        {
            // Taken from the stream resource set rather than the RFC one.
            get { return GetString(LanguageStream.ID, "Stream.TxRate"); }
        }
        /// <summary/>
        public string TransmittedFrames
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.TxFrames"); }
        }
        /// <summary/>
        public string ReceivedFrames
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.RxFrames"); }
        }
        /// <summary/>
        public string LostFrames
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.LossFrames"); }
        }
        /// <summary/>
        public string CurrentTrial
        {
            // Uses the same key as CurrentValidation, so both properties return the same text.
            get { return GetString(LanguageRfc.ID, "Rfc.Results.ValNumber"); }
        }
        /// <summary/>
        public string StatusMessage
        {
            // Read from the design resource set, as is ResultsIn.
            get { return GetString(LanguageDesign.ID, "Design.Common.Status"); }
        }
        /// <summary/>
        public string ResultsIn
        {
            get { return GetString(LanguageDesign.ID, "Design.Common.ResultsIn"); }
        }
        /// <summary/>
        public string ElapsedTime
        {
            // Read from the test case handler resource set.
            get { return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration"); }
        }
        /// <summary/>
        public string GetRfcUnitItem(string rfcUnit)
        {
            // For rfcUnit "Mbps", the key becomes "Design.Unit.Mbps"; GetDataSizeUnitItem builds
            // its keys the same way.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", rfcUnit));
        }
        /// <summary/>
        public string GetStatusMessageItem(string statusMessage)
        {
            // The caller's value is appended to the abbreviated status-message prefix, so the
            // value must match a key suffix that exists in the RFC set.
            return GetString(LanguageRfc.ID, string.Format("Rfc.Test.StatusMsg.Abbreviate.{0}", statusMessage));
        }
        /// <summary/>
        public string GetTestStateItem(string testState)
        {
            // The test state name is appended to "Rfc.Test.State." to form the key.
            return GetString(LanguageRfc.ID, string.Format("Rfc.Test.State.{0}", testState));
        }
        /// <summary/>
        public string GetDataSizeUnitItem(string dataSizeUnit)
        {
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", dataSizeUnit));
        }

         #region Throughput

        /// <summary/>
        public string ThroughputTestTime
        {
            // Unlike TestTime, this puts no space before the parenthesised unit label.
            get { return GetString(LanguageRfc.ID, "Rfc.Abbreviate.Title.ThroughputTestTime") + "(" + GetString(LanguageRfc.ID, "Rfc.Config.Unit.MMSS") + ")"; }
        }
        /// <summary/>
        public string ThroughputMaximumRateAbbrev
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Abbreviated.ThroughputMaxRate"); }
        }
        /// <summary/>
        public string CurrentValidation
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Results.ValNumber"); }
        }
        /// <summary/>
        public string GetRfcLayerItem(string rfcLayer)
        {
            // The layer name is appended to "Rfc.Layer." to form the key.
            return GetString(LanguageRfc.ID, string.Format("Rfc.Layer.{0}", rfcLayer));
        }
        /// <summary/>
        public string Layer
        {
            get { return GetString(LanguageRfc.ID, "Rfc.Result.Layer"); }
        }
        #endregion
    }
}
