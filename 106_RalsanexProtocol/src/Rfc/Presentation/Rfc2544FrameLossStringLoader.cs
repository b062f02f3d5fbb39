/*
 * Builds localized labels for frame-loss screens by looking up resource keys through the base
 * StringLoader's GetString. Each key is paired with the language table it belongs to: Rfc, Design,
 * Stream or TestCaseHandler. Fixed labels are properties, while the Get...Item methods compose a
 * key from a caller-supplied suffix. Two properties append a unit in parentheses. The class keeps
 * no strings of its own, so each access calls GetString again.
 */
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Rfc.Instrument;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    public class Rfc2544FrameLossStringLoader :
        StringLoader,
        IRfc2544FrameLossStringLoader
    {
        public Rfc2544FrameLossStringLoader(IGlobalizationServices globalizationServices) :
            base(globalizationServices)
        {

        }

        /// <summary>
        /// Joins two lookups into the form "&lt;label&gt; (&lt;unit&gt;)", with a space before the
        /// opening parenthesis.
        /// </summary>
        public string TestTime
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Config.TestTime") +
                        " (" +
                        GetString(LanguageRfc.ID, "Rfc.Config.Unit.MMSS") +
                        ")";
            }
        }

        public string MaximumRate
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Config.MaximumRate");
            }
        }

        public string MaximumRateAbbrev
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Config.MaxRate");
            }
        }

        /// <summary>
        /// Elapsed Test Time String
        /// </summary>
        public string ElapsedTime
        {
            get
            {
                // Reuses the test-case handler's duration text instead of an RFC-specific key.
                return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration");
            }
        }

        /// <summary>
        /// StepByStep Transmit Rate String
        /// </summary>
        public string TransmitRate
        {
            get
            {
                // Taken from the stream language table, not the Rfc one.
                return GetString(LanguageStream.ID, "Stream.TxRate");
            }
        }

        /// <summary>
        /// StepByStep Transmitted Frames
        /// </summary>
        public string TransmittedFrames
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Results.TxFrames");
            }
        }

        /// <summary>
        /// StepByStep Received Frames
        /// </summary>
        public string ReceivedFrames
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Results.RxFrames");
            }
        }

        /// <summary>
        /// StepByStep Lost Frames
        /// </summary>
        public string LostFrames
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Results.LossFrames");
            }
        }

        public string ResultsIn
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.ResultsIn");
            }
        }

        public string StatusMessage
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.Status");
            }
        }

        public string CurrentStep
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.Step");
            }
        }

        /// <summary>
        /// Resolves the same key as CurrentStep, so both labels always read the same.
        /// </summary>
        public string DisplayedStep
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.Step");
            }
        }

        public string UnitPercent
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Unit.Percent");
            }
        }

        /// <summary>
        /// Composes the key from the given unit name: "Percent" gives Design.Unit.Percent, the same
        /// key UnitPercent reads.
        /// </summary>
        public string GetRfcUnitItem(string rfcUnit)
        {
            string item = string.Format("Design.Unit.{0}", rfcUnit);
            return GetString(LanguageDesign.ID, item);
        }

        /// <summary>
        /// Uses the enum member's name as the key suffix, so renaming a BandwidthRateUnit member
        /// changes which resource is looked up.
        /// </summary>
        public string GetBandwidthUnitItem(SuiConversion.BandwidthRateUnit bandwidthRateUnit)
        {
            string item = string.Format("Design.Unit.{0}", bandwidthRateUnit.ToString());
            return GetString(LanguageDesign.ID, item);
        }

        /// <summary>
        /// The localized text serves as a composite format string: {0} receives the frame size and
        /// {1} the tested rate, both converted with the current culture. A template naming a higher
        /// index makes string.Format throw FormatException.
        /// </summary>
        public string GetFrameSizeAtTestedRate(int frameSize, double testedRate)
        {
            string item = GetString(LanguageRfc.ID, "Rfc.Results.FrameSizeAtTestedRate");
            return string.Format(item, frameSize.ToString(), testedRate.ToString());
        }

        /// <summary>
        /// Status messages use the abbreviated key family,
        /// Rfc.Test.StatusMsg.Abbreviate.&lt;status&gt;.
        /// </summary>
        public string GetStatusMessageItem(string statusMessage)
        {
            string item = string.Format("Rfc.Test.StatusMsg.Abbreviate.{0}", statusMessage);
            return GetString(LanguageRfc.ID, item);
        }

        public string GetTestStateItem(string testState)
        {
            string item = string.Format("Rfc.Test.State.{0}", testState);
            return GetString(LanguageRfc.ID, item);
        }

        public string GetDataSizeUnitItem(string dataSizeUnit)
        {
            string item = string.Format("Design.Unit.{0}", dataSizeUnit);
            return GetString(LanguageDesign.ID, item);
        }

        /// <summary>
        /// Same shape as TestTime but built from the abbreviated key, and with no space before the
        /// opening parenthesis.
        /// </summary>
        public string FrameLossTestTime
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Abbreviated.FrameLossTestTime")
                        + "(" +
                        GetString(LanguageRfc.ID, "Rfc.Config.Unit.MMSS") +
                        ")";
            }
        }

        public string FrameLossMaxRate
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Abbreviated.FrameLossMaximumRateAbbrev");
            }
        }
    }
}
