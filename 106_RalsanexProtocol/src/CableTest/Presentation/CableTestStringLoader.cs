/*
 * Resolves every CableTest display label through the inherited GetString lookup, which takes a
 * language-table ID and a dot-separated key. Plain properties map one-to-one to fixed keys. The
 * Get* methods build the key at call time from an argument or an enum name, or wrap a looked-up
 * unit abbreviation in parentheses. Nothing is cached in this class, so each read performs a new
 * lookup.
 */
using System;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.CableTest.Presentation
{
    /// <summary>
    /// Provides localized strings used by CableTest application.
    /// </summary>
    public class CableTestStringLoader : StringLoader, ICableTestStringLoader
    {
        #region Ctor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="globalizationServices">instance of IGlobalizationServices </param>
        public CableTestStringLoader
            (IGlobalizationServices globalizationServices) : base(globalizationServices)
        {
        }
        #endregion

        #region IStringLoader members

        /// <summary>
        /// All CableTest keys are read from the LanguageCableTest.ID table; only PassFailStatusType
        /// below uses a different table.
        /// </summary>
        public string Wiremap
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.Wiremap"); }
        }

        public string PropDelay
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.PropDelay"); }
        }

        public string DelaySkew
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.DelaySkew"); }
        }

        public string FaultDist
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.FaultDist"); }
        }

        public string Report
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.Report"); }
        }

        public string WiremapTestResult
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.WiremapTestResult"); }
        }

        public string Pins
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.Pins"); }
        }

        /// <summary>
        /// Property and key names differ here (WiringStd reads CableTest.WiringStandard), so search
        /// by key when renaming entries in the language table.
        /// </summary>
        public string WiringStd
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.WiringStandard"); }
        }

        public string Length
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.Length"); }
        }

        /// <summary>
        /// Reads CableTest.LengthUnitLabel, not CableTest.LengthUnit, which is only a prefix used
        /// by GetLengthUnitItem.
        /// </summary>
        public string LengthUnit
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.LengthUnitLabel"); }
        }

        /// <summary>
        /// The threshold keys and the *Display keys cross over: PropDelayThreshold reads
        /// CableTest.DelayThreshold, whereas PropDelayThresholdDisplay reads
        /// CableTest.PropDelayThreshold.
        /// </summary>
        public string PropDelayThreshold
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.DelayThreshold"); }
        }

        public string DelaySkewThreshold
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.SkewThreshold"); }
        }

        public string LengthThreshold
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.LengthThreshold"); }
        }

        public string PropDelayThresholdDisplay
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.PropDelayThreshold"); }
        }

        public string DelaySkewThresholdDisplay
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.DelaySkewThreshold"); }
        }

        /// <summary>
        /// Unlike its two neighbours, this display key adds a .Display suffix to the
        /// LengthThreshold key.
        /// </summary>
        public string LengthThresholdDisplay
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.LengthThreshold.Display"); }
        }

        public string RestoreThresholdDefaults
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.RestoreThresholdDefaults"); }
        }

        public string WiremapThreshold
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.WiremapThreshold"); }
        }

        public string Pair
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.Pair"); }
        }

        /// <summary>
        /// Comes from the LanguageExpertMode.ID table under an ExpertMode key, so this text is
        /// shared with that mode's strings.
        /// </summary>
        public string PassFailStatusType
        {
            get { return GetString(LanguageExpertMode.ID, "ExpertMode.PassFailVerdict"); }
        }

        /// <summary>
        /// These keys contain the literal character '&gt;' followed by digits, so they must match
        /// the language table exactly.
        /// </summary>
        public string MoreThan1000
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.>1000"); }
        }

        public string MoreThan120
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.>120"); }
        }

        public string MoreThan394
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.>394"); }
        }

        public string At
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.AT"); }
        }

        public string Idle
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.Idle"); }
        }

        public string Pending
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.Pending"); }
        }

        /// <summary>
        /// Appends the caller's text unchanged, so an argument "X" looks up
        /// CableTest.WiringStandard.X; its casing and spelling must match a table key.
        /// </summary>
        public string GetWiringStandardItem(string wiringStandardItem)
        {
            return GetString(LanguageCableTest.ID, String.Format("CableTest.WiringStandard.{0}", wiringStandardItem));
        }

        /// <summary>
        /// Formatting an enum with {0} inserts its member name, so renaming an enum member changes
        /// the key looked up; a value with no named member formats as its number.
        /// </summary>
        public string GetLengthUnitItem(LengthUnit lengthUnit)
        {
            return GetString(LanguageCableTest.ID, String.Format("CableTest.LengthUnit.{0}", lengthUnit));
        }

        public string GetPairColor(PinsColor pinColor)
        {
            return GetString(LanguageCableTest.ID, String.Format("CableTest.PinsColor.{0}", pinColor));
        }

        public string GetPairID(EPairId pairID)
        {
            return GetString(LanguageCableTest.ID, String.Format("CableTest.PairId.{0}", pairID));
        }

        /// <summary>
        /// Uses the same enum-name scheme as above, keyed under CableTest.EWireMapResults.
        /// </summary>
        public string GetWireMapResult(EWireMapResults wireMapResult)
        {
            return GetString(LanguageCableTest.ID,
                             String.Format("CableTest.EWireMapResults.{0}", wireMapResult));
        }

        public string RestoreMessage
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.RestoreMessage"); }
        }

        /// <summary>
        /// GetStringMeter and GetStringMeterWithBracket read the same key; keep them in step if it
        /// changes.
        /// </summary>
        public string GetStringMeter()
        {
            return GetString(LanguageCableTest.ID, "CableTest.LengthUnit.Abbreviate.ThresholdUnitMeter");
        }

        public string GetStringFeet()
        {
            return GetString(LanguageCableTest.ID, "CableTest.LengthUnit.Abbreviate.ThresholdUnitFeet");
        }

        public string GetStringMeterWithBracket()
        {
            // Concatenates around the lookup result, so a result "x" becomes "(x)"; the brackets
            // themselves are not localized.
            string str = "(" + GetString(LanguageCableTest.ID, "CableTest.LengthUnit.Abbreviate.ThresholdUnitMeter") +
                         ")";
            return str;
        }

        public string GetStringFeetWithBracket()
        {
            string str = "(" + GetString(LanguageCableTest.ID, "CableTest.LengthUnit.Abbreviate.ThresholdUnitFeet") +
                         ")";
            return str;
        }

        public string RestoreDefaults
        {
            get { return GetString(LanguageCableTest.ID, "CableTest.RestoreDefaults"); }
        }

        #endregion
    }
}
