/*
 * Binds the throughput, frame loss and latency configuration controls, and their expert-mode
 * verdict thresholds, to their page models. The Set methods copy each setting's display state and
 * value into its control; rate-based values are converted through the current port speed and rate
 * unit. LoadStrings fills group titles and labels, putting the unit text into rate labels. Each
 * Validate handler routes a control's typed input to m_virtualKbValidator with the model setting
 * that control displays, using the same speed and unit as the display.
 * ResetThroughputThresholdMinMaxRanges recomputes the allowed threshold range for the current
 * speed and unit.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.CastleWindsorIntegration;
using System;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544
{
    public partial class Rfc2544ConfigSubtestPage : ProtocolPage
    {		
		/// <summary>
		/// Copies throughput settings from m_rfc2544ThroughputPageModel into the throughput
		/// controls. Test time and number of validations are plain values and are copied whenever
		/// this runs. The accuracy and maximum-rate texts depend on port speed, so they are written
		/// only when m_portPageModel.SpeedTyped holds at least one item.
		/// </summary>
		private void SetRfcConfigThroughputControls()
		{
			// RFC 2544 Config -> Throughput
			m_timeEditorTestTime.DisplayState = m_rfc2544ThroughputPageModel.TestTime.DisplayState;
			// Test time is taken as the raw Value with no speed or unit conversion, which matches
			// ValidateThroughputEditorTestTime passing neither.
			m_timeEditorTestTime.Text = m_rfc2544ThroughputPageModel.TestTime.Value;
			// The accuracy display state is set here, outside the speed check below, so it updates
			// even when its text cannot be.
			m_txtAccuracy.DisplayState = m_rfc2544ThroughputPageModel.Accuracy.DisplayState;
			m_txtNoOfValidations.DisplayState = m_rfc2544ThroughputPageModel.NumberOfValidations.DisplayState;
			m_txtNoOfValidations.Text = m_rfc2544ThroughputPageModel.NumberOfValidations.Value;

            // With an empty speed list, the accuracy and all three max-rate boxes keep their
            // previous text, and the max-rate boxes also keep their previous display state.
            if (m_portPageModel.SpeedTyped.Items.Count > 0)
			{
				// GetValue renders the setting for the current speed and rate unit, so the same
				// model value reads differently after a unit change. ValidateThroughputAccuracy
				// passes the same pair, so typed input is read back in the unit it was shown in.
				m_txtAccuracy.Text = m_rfc2544ThroughputPageModel.Accuracy.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
                // The local and global max-rate boxes both mirror MaximumRate and share its
                // display state. Only the remote box reads the separate MaximumRateFlow2 setting.
                m_txtThroughputMaxRateLocal.DisplayState = m_rfc2544ThroughputPageModel.MaximumRate.DisplayState;
                m_txtThroughputMaxRateLocal.Text = m_rfc2544ThroughputPageModel.MaximumRate.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
                m_txtThroughputMaxRate.DisplayState = m_rfc2544ThroughputPageModel.MaximumRate.DisplayState;
				m_txtThroughputMaxRate.Text = m_rfc2544ThroughputPageModel.MaximumRate.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
				m_txtThroughputMaxRateRemote.DisplayState = m_rfc2544ThroughputPageModel.MaximumRateFlow2.DisplayState;
				m_txtThroughputMaxRateRemote.Text = m_rfc2544ThroughputPageModel.MaximumRateFlow2.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
			}
		}

		/// <summary>
		/// Only forwards to SetExpertModeRfc2544ThroughputControls. Anything added here would not
		/// run when the protected method is called directly.
		/// </summary>
		private void UpdateExpertModeRfc2544ThroughputControls()
		{
			SetExpertModeRfc2544ThroughputControls();
		}
		/// <summary>
		/// Copies the expert-mode throughput verdict thresholds into their boxes. It uses the same
		/// non-empty speed list check as the basic throughput controls, so with no speeds all three
		/// boxes keep their previous state and text.
		/// </summary>
		protected void SetExpertModeRfc2544ThroughputControls()
		{
			// Extended Mode (RFC2544ExpertMode visible)
            if (m_portPageModel.SpeedTyped.Items.Count > 0)
            {
                // The local and global threshold boxes both read GlobalThresholdAverage, and the
                // remote box reads GlobalThresholdAverageFlow2. These are the same settings their
                // validation handlers check against.
                m_txtThroughputVerdictThresholdLocal.DisplayState = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.DisplayState;
                m_txtThroughputVerdictThresholdLocal.Text = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
                m_txtThroughputVerdictThreshold.DisplayState = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.DisplayState;
                m_txtThroughputVerdictThreshold.Text = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
                m_txtThroughputVerdictThresholdRemote.DisplayState = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.DisplayState;
                m_txtThroughputVerdictThresholdRemote.Text = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
            }
        }
		/// <summary>
		/// Copies frame loss settings into the controls. Unlike the throughput method, this method
		/// has no check on the speed list, so the rate conversions run every time it is called.
		/// </summary>
		private void SetRfcConfigFraameLossControls()
		{
			// RFC 2544 Config -> Frame Loss
			m_timeEditorFrameLossTestTime.DisplayState = m_rfc2544FrameLossPageModel.TestTime.DisplayState;
			// Test time is copied as the raw Value, matching ValidateFrameLossTestTime, which
			// passes no speed or unit.
			m_timeEditorFrameLossTestTime.Text = m_rfc2544FrameLossPageModel.TestTime.Value;
			// The global and local max-rate boxes both read MaximumRate, and the remote box reads
			// MaximumRateRemote. All three are converted with the current speed and rate unit.
			m_txtFrameLossMaxRate.DisplayState = m_rfc2544FrameLossPageModel.MaximumRate.DisplayState;
			m_txtFrameLossMaxRate.Text = m_rfc2544FrameLossPageModel.MaximumRate.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
			m_txtFrameLossMaxRateLocal.DisplayState = m_rfc2544FrameLossPageModel.MaximumRate.DisplayState;
			m_txtFrameLossMaxRateLocal.Text = m_rfc2544FrameLossPageModel.MaximumRate.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
			m_txtFrameLossMaxRateRemote.DisplayState = m_rfc2544FrameLossPageModel.MaximumRateRemote.DisplayState;
			m_txtFrameLossMaxRateRemote.Text = m_rfc2544FrameLossPageModel.MaximumRateRemote.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		/// <summary>
		/// Only forwards to SetExpertModeRfc2544FrameLossControls.
		/// </summary>
		private void UpdateExpertModeRfc2544FrameLossControls()
		{
			SetExpertModeRfc2544FrameLossControls();
		}
		/// <summary>
		/// Expert-mode frame loss thresholds are copied as raw Value with no speed or unit
		/// conversion. This matches their fixed "(%)" labels in LoadStrings and their validators,
		/// which also pass no speed or unit.
		/// </summary>
		protected void SetExpertModeRfc2544FrameLossControls()
		{
			// Extended Mode (RFC2544ExpertMode visible)
			m_txtFrameLossVerdictThreshold.DisplayState = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.DisplayState;
			m_txtFrameLossVerdictThreshold.Text = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.Value;
			m_txtFrameLossVerdictThresholdLocal.DisplayState = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.DisplayState;
			m_txtFrameLossVerdictThresholdLocal.Text = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage.Value;
			// The remote threshold box reads GlobalThresholdAverageRemote, a setting separate from
			// the one shared by the global and local boxes.
			m_txtFrameLossVerdictThresholdRemote.DisplayState = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote.DisplayState;
			m_txtFrameLossVerdictThresholdRemote.Text = m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote.Value;
		}
		/// <summary>
		/// Copies latency settings into the controls. The order of the last step matters: the
		/// local-to-remote label takes its display state from the remote max-rate box, so that box
		/// must be updated first.
		/// </summary>
		private void SetRfcConfigLatencyControls()
		{
			// RFC 2544 Config -> Latency
			m_timeEditorLatencyTestTime.DisplayState = m_rfc2544LatencyPageModel.TestTime.DisplayState;
			m_timeEditorLatencyTestTime.Text = m_rfc2544LatencyPageModel.TestTime.Value;
			m_txtLatencyNumberOfTrials.DisplayState = m_rfc2544LatencyPageModel.NumberOfTrials.DisplayState;
			// The number of trials is a plain value and is copied without conversion.
			m_txtLatencyNumberOfTrials.Text = m_rfc2544LatencyPageModel.NumberOfTrials.Value;
			m_cbCopyFromThroughputTest.DisplayState = m_rfc2544LatencyPageModel.CopyFromThroughputTest.DisplayState;
			// The copy-from-throughput choice is assigned through SelectedItem rather than Text,
			// unlike the neighbouring boxes.
			m_cbCopyFromThroughputTest.SelectedItem = m_rfc2544LatencyPageModel.CopyFromThroughputTest.Value;
			// The global and local max-rate boxes both read MaximumRateGlobal, and the remote box
			// reads MaximumRateRemote. All three are converted with speed and the current rate
			// unit.
			m_txtLatencyMaxRate.DisplayState = m_rfc2544LatencyPageModel.MaximumRateGlobal.DisplayState;
			m_txtLatencyMaxRate.Text = m_rfc2544LatencyPageModel.MaximumRateGlobal.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
			m_txtLatencyMaxRateLocal.DisplayState = m_rfc2544LatencyPageModel.MaximumRateGlobal.DisplayState;
			m_txtLatencyMaxRateLocal.Text = m_rfc2544LatencyPageModel.MaximumRateGlobal.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
			m_txtLatencyMaxRateRemote.DisplayState = m_rfc2544LatencyPageModel.MaximumRateRemote.DisplayState;
			m_txtLatencyMaxRateRemote.Text = m_rfc2544LatencyPageModel.MaximumRateRemote.GetValue(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
			// Takes the display state just given to the remote max-rate box, so the label shows or
			// hides with it. If this ran before the remote box was updated, it would copy that
			// box's previous state.
			m_lblLatencyMaxRateLocalToRemote.DisplayState = m_txtLatencyMaxRateRemote.DisplayState;
		}
		/// <summary>
		/// Only forwards to SetExpertModeRfc2544LatencyControls.
		/// </summary>
		private void UpdateExpertModeRfc2544LatencyControls()
		{
			SetExpertModeRfc2544LatencyControls();
		}
		/// <summary>
		/// Binds a single latency verdict threshold, the global one; no local or remote threshold
		/// box is updated here.
		/// </summary>
		protected void SetExpertModeRfc2544LatencyControls()
		{
			// Extended Mode (RFC2544ExpertMode visible)
			m_txtLatencyVerdictThreshold.DisplayState = m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage.DisplayState;
			// Converted with m_latencyThresholdUnit rather than the rate unit.
			// ValidateLatencyVerdictThreshold uses the same unit, and LoadStrings labels the box
			// with a fixed "(ms)".
			m_txtLatencyVerdictThreshold.Text = m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage.GetValue(speed, m_latencyThresholdUnit);
		}
		/// <summary>
		/// Fills group titles and control labels. Rate-based labels are built as "label (unit)",
		/// with the unit text from GetBandwidthUnitItem for the rate unit current at call time.
		/// That unit text stays in the label until LoadStrings runs again. Percent, second and
		/// millisecond suffixes are fixed strings.
		/// </summary>
		protected override void LoadStrings()
		{
			// The globalization service is resolved once. It is used for the four group box titles
			// and the copy-from-throughput texts, all looked up under LanguageRfc.ID.
			var globServ = WorkContext.Services.GetService<IGlobalizationServices>();

			// RFC 2544 Config -> Throughput
			m_timeEditorTestTime.LabelText = m_rfc2544ThroughputPageModel.TestTime.Label;
            // The model's label and the unit text are joined as "{label} ({unit})". The unit
            // lookup uses the same CurrentRateUnit that SetRfcConfigThroughputControls uses for
            // the value, so label and number agree only while that unit is unchanged.
            m_txtAccuracy.LabelText = String.Format("{0} ({1})", m_rfc2544ThroughputPageModel.Accuracy.Label, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            m_txtNoOfValidations.LabelText = m_rfc2544ThroughputPageModel.NumberOfValidations.Label;
			m_gbBackToBack.Text = globServ.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack");
			m_gbFrameLoss.Text = globServ.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss");
			m_gbLatency.Text = globServ.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency");
			m_gbThroughput.Text = globServ.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput");
            // The local and global max-rate boxes get identical labels because both display
            // MaximumRate.
            m_txtThroughputMaxRateLocal.LabelText = String.Format("{0} ({1})", m_rfc2544ThroughputPageModel.MaximumRate.Label, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            m_txtThroughputMaxRate.LabelText = String.Format("{0} ({1})", m_rfc2544ThroughputPageModel.MaximumRate.Label, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));

			// Extended Mode (RFC2544ExpertMode visible)
            m_txtThroughputVerdictThresholdLocal.LabelText = String.Format("{0} ({1})", m_expertModeRfc2544ThroughputPageModel.StringLoader.VerdictThreshold, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            m_txtThroughputVerdictThreshold.LabelText = String.Format("{0} ({1})", m_expertModeRfc2544ThroughputPageModel.StringLoader.VerdictThreshold, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
			// Direction captions come from the overview page model's StringLoader, which supplies
			// the same LocalToRemote and RemoteToLocal texts to every sub-test group.
			m_lblThroughputMaxRateLocalToRemote.Text = m_rfc2544OverviewPageModel.StringLoader.LocalToRemote;
			m_lblThroughputMaxRateRemoteToLocal.Text = m_rfc2544OverviewPageModel.StringLoader.RemoteToLocal;

			// RFC 2544 Config -> Back To Back
			m_trackbarMaxBurstDuration.LabelText = String.Format("{0} (s)", m_rfc2544BackToBackPageModel.MaxBurstDuration.Label);
			m_txtBackToBackAccuracy.LabelText = m_rfc2544BackToBackPageModel.AccuracyFrames.Label;
			m_txtNumberOfTrials.LabelText = m_rfc2544BackToBackPageModel.NumberOfTrials.Label;

			// Extended Mode (RFC2544ExpertMode visible)
			m_txtBackToBackVerdictThreshold.LabelText = String.Format("{0} (%)", m_expertModeRfc2544BackToBackPageModel.StringLoader.VerdictThreshold);
			m_txtBackToBackVerdictThresholdLocal.LabelText = String.Format("{0} (%)", m_expertModeRfc2544BackToBackPageModel.StringLoader.VerdictThreshold);
			m_lblBackToBackThresholdLocalToRemote.Text = m_rfc2544OverviewPageModel.StringLoader.LocalToRemote;
			m_lblBackToBackThresholdRemoteToLocal.Text = m_rfc2544OverviewPageModel.StringLoader.RemoteToLocal;

			// RFC 2544 Config -> Frame Loss
			m_timeEditorFrameLossTestTime.LabelText = m_rfc2544FrameLossPageModel.TestTime.Label;
            // The global and local frame loss max-rate labels are identical because both boxes
            // display MaximumRate.
            m_txtFrameLossMaxRate.LabelText = String.Format("{0} ({1})", m_rfc2544FrameLossPageModel.MaximumRate.Label, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            m_txtFrameLossMaxRateLocal.LabelText = String.Format("{0} ({1})", m_rfc2544FrameLossPageModel.MaximumRate.Label, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));

			// Extended Mode (RFC2544ExpertMode visible)
			m_txtFrameLossVerdictThreshold.LabelText = String.Format("{0} (%)", m_expertModeRfc2544FrameLossPageModel.StringLoader.VerdictThreshold);
			m_txtFrameLossVerdictThresholdLocal.LabelText = String.Format("{0} (%)", m_expertModeRfc2544FrameLossPageModel.StringLoader.VerdictThreshold);
			// This remote threshold box is labelled with the remote-to-local direction text rather
			// than the verdict threshold text.
			m_txtFrameLossVerdictThresholdRemote.LabelText = m_rfc2544OverviewPageModel.StringLoader.RemoteToLocal;
			m_lblFrameLossMaxRateLocalToRemote.Text = m_rfc2544OverviewPageModel.StringLoader.LocalToRemote;
			m_lblFrameLossMaxRateRemoteToLocal.Text = m_rfc2544OverviewPageModel.StringLoader.RemoteToLocal;

			// RFC 2544 Config -> Latency
			m_timeEditorLatencyTestTime.LabelText = m_rfc2544LatencyPageModel.TestTime.Label;
			m_txtLatencyNumberOfTrials.LabelText = m_rfc2544LatencyPageModel.NumberOfTrials.Label;
            // The global and local latency max-rate labels share MaximumRateGlobal's label and the
            // current bandwidth unit.
            m_txtLatencyMaxRate.LabelText = String.Format("{0} ({1})", m_rfc2544LatencyPageModel.MaximumRateGlobal.Label, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));
            m_txtLatencyMaxRateLocal.LabelText = String.Format("{0} ({1})", m_rfc2544LatencyPageModel.MaximumRateGlobal.Label, m_rfc2544OverviewPageModel.StringLoader.GetBandwidthUnitItem(m_scenarioUIElementsProvider.CurrentRateUnit));

			// Extended Mode (RFC2544ExpertMode visible)
			m_txtLatencyVerdictThreshold.LabelText = String.Format("{0} (ms)", m_expertModeRfc2544LatencyPageModel.StringLoader.VerdictThreshold);
			// As with the frame loss remote threshold, the latency remote max-rate box is labelled
			// with the direction text.
			m_txtLatencyMaxRateRemote.LabelText = m_rfc2544OverviewPageModel.StringLoader.RemoteToLocal;
			m_lblLatencyMaxRateLocalToRemote.Text = m_rfc2544OverviewPageModel.StringLoader.LocalToRemote;
			m_lbLatencylMaxRateRemoteToLocal.Text = m_rfc2544OverviewPageModel.StringLoader.RemoteToLocal;
			// The same resource key supplies both the separate label and the combo box's own
			// LabelText.
			m_lblCopyFromThroughputTest.Text = globServ.GetString(LanguageRfc.ID, "Rfc.Latency.CopyFromThroughput");
			m_cbCopyFromThroughputTest.LabelText = globServ.GetString(LanguageRfc.ID, "Rfc.Latency.CopyFromThroughput");
		}
		/// <summary>
		/// Validation handler. The args are handed by ref to m_virtualKbValidator together with the
		/// model setting bound to this control, so typed input is checked against that setting.
		/// Handlers for converted settings also pass speed and a unit, and the rest pass neither.
		/// </summary>
		private void ValidateLatencyTestTime(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544LatencyPageModel.TestTime, ref textInputValidationArgs);
		}
		private void ValidateLatencyNumberOfTrials(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Trial counts are validated with no speed or unit, just as they are displayed.
			m_virtualKbValidator.ValidateInputValue(m_rfc2544LatencyPageModel.NumberOfTrials, ref textInputValidationArgs);
		}
		private void ValidateLatencyVerdictThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Uses m_latencyThresholdUnit, the unit SetExpertModeRfc2544LatencyControls displayed
			// the value in.
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544LatencyPageModel.GlobalThresholdAverage, ref textInputValidationArgs, speed, m_latencyThresholdUnit);
		}
		private void ValidateLatencyMaxRate(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// The global and local max-rate handlers both validate against MaximumRateGlobal, so
			// the two boxes enforce the same limits.
			m_virtualKbValidator.ValidateInputValue(m_rfc2544LatencyPageModel.MaximumRateGlobal, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateLatencyMaxRateLocal(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544LatencyPageModel.MaximumRateGlobal, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateLatencyMaxRateRemote(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// The remote box validates against MaximumRateRemote, the setting it displays.
			m_virtualKbValidator.ValidateInputValue(m_rfc2544LatencyPageModel.MaximumRateRemote, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateFrameLossTestTime(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Test time is validated without speed or unit, just as it is displayed.
			m_virtualKbValidator.ValidateInputValue(m_rfc2544FrameLossPageModel.TestTime, ref textInputValidationArgs);
		}
		private void ValidateFrameLossVerdictThresholdRemote(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Frame loss thresholds are validated without speed or unit, matching their raw Value
			// display. The remote handler checks GlobalThresholdAverageRemote.
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverageRemote, ref textInputValidationArgs);
		}
		private void ValidateFrameLossVerdictThresholdLocal(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// The local and global threshold handlers both check GlobalThresholdAverage.
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage, ref textInputValidationArgs);
		}
		private void ValidateFrameLossVerdictThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544FrameLossPageModel.GlobalThresholdAverage, ref textInputValidationArgs);
		}
		private void ValidateFrameLossMaxRate(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// The global and local frame loss max-rate handlers share MaximumRate and the current
			// rate unit.
			m_virtualKbValidator.ValidateInputValue(m_rfc2544FrameLossPageModel.MaximumRate, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateFrameLossMaxRateLocal(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544FrameLossPageModel.MaximumRate, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateFrameLossMaxRateRemote(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544FrameLossPageModel.MaximumRateRemote, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateBackToBackMaxBurstDuration(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Back-to-back burst duration, accuracy and trials are validated with no speed or
			// unit.
			m_virtualKbValidator.ValidateInputValue(m_rfc2544BackToBackPageModel.MaxBurstDuration, ref textInputValidationArgs);
		}
		private void ValidateBackToBackAccuracy(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544BackToBackPageModel.AccuracyFrames, ref textInputValidationArgs);
		}
		private void ValidateBackToBackNumberOfTrials(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544BackToBackPageModel.NumberOfTrials, ref textInputValidationArgs);
		}
		private void ValidateBackToBackVerdictThresholdRemote(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Back-to-back thresholds are interpreted with m_thresholdUnit. The remote handler
			// checks GlobalThresholdAverageRemote, and the local and global handlers check
			// GlobalThresholdAverage.
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverageRemote, ref textInputValidationArgs, speed, m_thresholdUnit);
		}
		private void ValidateBackToBackVerdictThresholdLocal(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage, ref textInputValidationArgs, speed, m_thresholdUnit);
		}
		private void ValidateBackToBackVerdictThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544BackToBackPageModel.GlobalThresholdAverage, ref textInputValidationArgs, speed, m_thresholdUnit);
		}
		private void ValidateThroughputNoOfValidations(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544ThroughputPageModel.NumberOfValidations, ref textInputValidationArgs);
		}
		private void ValidateThroughputAccuracy(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Accuracy passes the current rate unit, matching how SetRfcConfigThroughputControls
			// renders it.
			m_virtualKbValidator.ValidateInputValue(m_rfc2544ThroughputPageModel.Accuracy, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateThroughputEditorTestTime(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544ThroughputPageModel.TestTime, ref textInputValidationArgs);
		}
		private void ValidateThroughputMaxRateRemote(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// The remote throughput max rate validates against MaximumRateFlow2, and the local and
			// global handlers below share MaximumRate.
			m_virtualKbValidator.ValidateInputValue(m_rfc2544ThroughputPageModel.MaximumRateFlow2, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateThroughputMaxRateLocal(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544ThroughputPageModel.MaximumRate, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateThroughputMaxRate(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_rfc2544ThroughputPageModel.MaximumRate, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateThroughputVerdictThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Throughput thresholds use the current rate unit, like their display. The remote
			// handler checks GlobalThresholdAverageFlow2.
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateThroughputVerdictThresholdRemote(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}
		private void ValidateThroughputVerdictThresholdLocal(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			m_virtualKbValidator.ValidateInputValue(m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage, ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
		}


        /// <summary>
        /// Recomputes the allowed throughput threshold range on both settings objects. GetValueMin
        /// and GetValueMax take speed and the current rate unit, so limits computed earlier no
        /// longer match what the boxes show after either one changes.
        /// </summary>
        private void ResetThroughputThresholdMinMaxRanges()
		{
			// A null settings object is skipped and its range stays as it was.
			if (m_throughputThresholdLocalSetting != null)
			{
				m_throughputThresholdLocalSetting.Settings.MinValue = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValueMin(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
				m_throughputThresholdLocalSetting.Settings.MaxValue = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverage.GetValueMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
			}

			if (m_throughputThresholdRemoteSetting != null)
			{
				// The remote range comes from GlobalThresholdAverageFlow2, the setting the remote
				// threshold box displays and validates against.
				m_throughputThresholdRemoteSetting.Settings.MinValue = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.GetValueMin(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
				m_throughputThresholdRemoteSetting.Settings.MaxValue = m_expertModeRfc2544ThroughputPageModel.GlobalThresholdAverageFlow2.GetValueMax(speed, m_scenarioUIElementsProvider.CurrentRateUnit);
			}
		}
    }
}
