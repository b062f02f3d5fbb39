using Ralsanex.Protocol.Design.Presentation;

namespace Ralsanex.Protocol.Rfc.Presentation
{
    /// <summary>
    /// Supplies localized labels for the back-to-back test; every value is looked up on each
    /// property read, so a change of language shows up without rebuilding this object.
    /// </summary>
    public class Rfc2544BackToBackStringLoader : StringLoader , IRfc2544BackToBackStringLoader
    {
        public Rfc2544BackToBackStringLoader(IGlobalizationServices globalizationServices)
            : base(globalizationServices)
        { }

        /// <summary> Max Burst Duration field label string. </summary>
        public string MaxBurstDuration
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Config.MaxBurstDuration");
            }
        }

        /// <summary> Max Burst field label string. </summary>
        public string MaxBurst
        {
          get
            {
                return GetString(LanguageRfc.ID, "Rfc.Config.MaxBurst");
            }
        }

        /// <summary> Accuracy field label string. </summary>
        public string Accuracy
        {
          get
            {
                // The frames suffix comes from the shared design table, not the Rfc table, so both
                // tables must hold their keys for the label to be complete.
                return GetString(LanguageRfc.ID, "Rfc.Config.Accuracy") + @" (" + GetString(LanguageDesign.ID, "Design.Common.Frames") + @")";
            }
        }

        /// <summary> Number of trials field label string. </summary>
        public string NumberOfTrials
        {
          get
            {
                return GetString(LanguageRfc.ID, "Rfc.Config.NumberOfTrials");
            }
        }

        /// <summary> Maximum Rate Abbreviate label string. </summary>
        public string MaximumRateAbbrev
        {
          get
            {
                return GetString(LanguageRfc.ID, "Rfc.Config.MaxRate");
            }
        }

        /// <summary> Status Message Kind label string. </summary>
        public string StatusMessage
	    {
	      get
	        {
                return GetString( LanguageDesign.ID, "Design.Common.Status" );
            }
	    }

        /// <summary> Elapsed time field label string. </summary>
        public string ElapsedTime
        {
            get
            {
                return GetString(LanguageTestCaseHandler.ID, "TestCaseHandler.Logger.Duration");
            }
        }

        /// <summary> Transmit Rate field label string. </summary>
        public string TransmitRate
        {
            get
            {
                // The unit is fixed to Mbps here, whatever rate unit the results are shown in.
                return GetString(LanguageStream.ID, "Stream.TxRate") + @" (" + GetString(LanguageDesign.ID, "Design.Unit.Mbps") + @")";
            }
        }

        /// <summary> Current Trial field label string. </summary>
        public string CurrentTrial
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Results.TrialNumber");
            }
        }

        /// <summary> Transmitted frames field label string. </summary>
        public string TransmittedFrames
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Results.TxFrames");
            }
        }

        /// <summary> Received Frames field label string. </summary>
        public string ReceivedFrames
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Results.RxFrames");
            }
        }

        /// <summary> Lost frames field label string. </summary>
        public string LostFrames
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Results.LossFrames");
            }
        }

        /// <summary> Results In field label string. </summary>
        public string ResultsIn
        {
            get
            {
                return GetString(LanguageDesign.ID, "Design.Common.ResultsIn");
            }
        }

        /// <summary>
        /// Get Rfc Unit item from RFC test units enum.
        /// </summary>
        /// <param name="rfcUnit"> RFC test units. </param>
        /// <returns></returns>
        public string GetRfcUnitItem(string rfcUnit)
        {
            // The key is built from the caller's text, so the argument must match a Design.Unit
            // entry exactly, including case, or no unit label is found.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", rfcUnit));
        }

        /// <summary>
        /// Get status message item from status message kind eunm.
        /// </summary>
        /// <param name="statusMessage"> Status message kind. </param>
        /// <returns></returns>
        public string GetStatusMessageItem(string statusMessage)
        {
            // Uses the abbreviated status message keys, which keep the text short enough for a
            // results column.
            return GetString(LanguageRfc.ID, string.Format("Rfc.Test.StatusMsg.Abbreviate.{0}", statusMessage));
        }

        /// <summary>
        /// Get display string for Test state.
        /// </summary>
        /// <param name="testState">The test state</param>
        /// <returns></returns>
        public string GetTestStateItem(string testState)
        {
            return GetString(LanguageRfc.ID, string.Format("Rfc.Test.State.{0}", testState));
        }

        /// <summary>
        /// Get Data Size Unit item from data size unit test units enum.
        /// </summary>
        /// <param name="dataSizeUnit"> Data size unit. </param>
        /// <returns></returns>
        public string GetDataSizeUnitItem(string dataSizeUnit)
        {
            // Shares the Design.Unit key space with GetRfcUnitItem, so a data size unit and a rate
            // unit with the same name get the same label.
            return GetString(LanguageDesign.ID, string.Format("Design.Unit.{0}", dataSizeUnit));
        }

        /// <summary>
        /// Get RFC layer item from rfc layer enum.
        /// </summary>
        /// <param name="rfcLayer">Rfc layer.</param>
        /// <returns></returns>
        public string GetRfcLayerItem(string rfcLayer)
        {
            return GetString(LanguageRfc.ID, string.Format("Rfc.Layer.{0}", rfcLayer));
        }

        /// <summary> Max Burst Duration field label string. </summary>
        public string BackToBackMaxBurstDuration
        {
            get
            {
                // Unlike the other labels, no space goes before the bracket, so the text reads as
                // "Label(MM:SS unit)".
                return GetString(LanguageRfc.ID, "Rfc.Abbreviated.BackToBackMaxBurstDuration") + @"(" + GetString(LanguageRfc.ID, "Rfc.Config.Unit.MMSS") + @")";
            }
        }

        /// <summary> Layer field label string. </summary>
        public string Layer
        {
            get
            {
                return GetString(LanguageRfc.ID, "Rfc.Result.Layer");
            }
        }
    }
}
