/*
 * Drives the RFC 2544 results page. For each of the four sub-tests (throughput, back-to-back,
 * frame loss, latency) it shows a status row, a verdict and an elapsed time, plus a group of
 * result-unit, layer, step or mode choices, and it hands the per-frame-size results to the
 * embedded result control. OnInitializeView fetches the page models, reads from the overview model
 * which sub-tests are enabled, requests only those models and then fills every control once
 * through UpdateTextControls. After that, ModelChanged events from the models and change events
 * from the scenario UI elements provider call small Update/Set pairs that copy model values and
 * display states into controls. Combo box choices flow the other way, into the provider, the
 * expert-mode models or saved settings. The overview model's dual-test and remote flags select one
 * of three layouts: single-ended, the local side of a dual test with extra remote frame columns,
 * or the remote side, where the results are locked away.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.TestCaseHandler.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544.UI
{
	public partial class Rfc2544ResultsSubtestPage : ProtocolPage
	{
		private const SuiConversionEthernet.RfcFrameLossResultsUnits m_availableFrameLossunit = SuiConversionEthernet.RfcFrameLossResultsUnits.PercentLoss;

		/// <summary>
		/// Supplies the enabled sub-tests, the current test type, the dual-test and remote flags
		/// and the frame size count; nearly every method reads it.
		/// </summary>
		private Rfc2544OverviewPageModel m_rfc2544OverviewPageModel;
		private ExpertModeRfc2544PageModel m_expertModeRfc2544PageModel;
		private TestStatisticsPageModel m_testStatisticsPageModel;
		/// <summary>
		/// Last test type applied to the TX/RX and validation panels; SetRfcOverviewControls
		/// compares against it so the panels are switched only when the type changes.
		/// </summary>
		private RFC2544TestType m_currentTest;
		/// <summary>
		/// Number of frame sizes, taken from the overview model's user frame size quantity; the
		/// result control builds that many rows and every result setter passes the count on.
		/// </summary>
		private int m_noOfFrame;
		/// <summary>
		/// Records which layout the result control was last built for; setting one of these two
		/// flags clears the other, so each switch between the dual-test local layout and the others
		/// re-initializes the control exactly once.
		/// </summary>
		private bool m_isNonDTSResultControlInitialized;
		private bool m_isDTSResultControlInitialized;
		/// <summary>
		/// Per-test display states handed to the result control; SetRfcOverviewControlsOnlyOnce
		/// sets them to ReadOnly for sub-tests that are not enabled, and they are otherwise left at
		/// their initial value.
		/// </summary>
		private DisplayState m_throughputState;
		private DisplayState m_backToBackState;
		private DisplayState m_frameLossState;
		private DisplayState m_latencyState;
		/// <summary>
		/// Port speed cast from the scenario provider and refreshed by UpdatePortSpeed; the
		/// throughput, back-to-back and frame loss result setters all receive it.
		/// </summary>
		private SuiConversionEthernet.PortSpeed speed;
		private Rfc2544ThroughputPageModel m_rfc2544ThroughputPageModel;
		private ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel;
		/// <summary>
		/// Source of the current rate units, their combo indices and the port speed; assigned near
		/// the end of OnInitializeView from the scenario model provider.
		/// </summary>
		private IRFC2544ScenarioUIElementsProvider m_rfc2544ScenarioUIElementsProvider;
		private Rfc2544BackToBackPageModel m_rfc2544BackToBackPageModel;
		private ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel;
		private Rfc2544FrameLossPageModel m_rfc2544FrameLossPageModel;
		/// <summary>
		/// Saved zero-based index of the frame loss step being shown; it is kept in step with the
		/// expert frame loss model's StepTyped.
		/// </summary>
		private SuiSetting<int> m_displayedStepSetting;
		private ExpertModeRfc2544FrameLossPageModel m_expertModeRfc2544FrameLossPageModel;
		/// <summary>
		/// Saved frame loss result unit; OnInitializeView resets it to 0 every time the view
		/// initializes.
		/// </summary>
		private SuiSetting<int> m_rfcFrameLossResultUnit;
		private Rfc2544LatencyPageModel m_rfc2544LatencyPageModel;
		private ExpertModeRfc2544LatencyPageModel m_expertModeRfc2544LatencyPageModel;
		/// <summary>
		/// Latency units offered in the Results In box, in combo order; m_rfcLatencyResultUnit
		/// stores the chosen enum value as an int, not the combo index.
		/// </summary>
		private SuiConversionEthernet.RfcLatencyResultsUnits[] m_latencyrfcResultUnitAvailable;
		private SuiSetting<int> m_rfcLatencyResultUnit;
		/// <summary>
		/// Latency modes offered, in combo order; m_latencyrfcResultMode stores the chosen enum
		/// value as an int.
		/// </summary>
		private SuiConversionEthernet.Rfc2544LatencyMode[] m_latencyrfcResultModeAvailable;
		private SuiSetting<int> m_latencyrfcResultMode;
		/// <summary>
		/// Enabled flags for each sub-test, copied once from the overview model in
		/// OnInitializeView; they gate model requests, event wiring, updates and layout.
		/// </summary>
		private bool m_isThroughputAvailable;
		private bool m_isBackToBackAvailable;
		private bool m_isFrameLossAvailable;
		private bool m_isLatencyAvailable;

		public Rfc2544ResultsSubtestPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Registers the sixteen per-test controls for automation, then lets the base class
		/// register its own.
		/// </summary>
		protected override void RegisterControlsForAutomation()
		{
			base.RegisterControl(m_cbThroughputResultsIn);
			base.RegisterControl(m_txtThroughputDuration);
			base.RegisterControl(m_rfcThroughPutTestStatus);
			base.RegisterControl(m_cbThroughputLayer);
			base.RegisterControl(m_cbBackToBackResultsIn);
			base.RegisterControl(m_txtBackToBackDuration);
			base.RegisterControl(m_rfcBackToBackTestStatus);
			base.RegisterControl(m_cbBackToBackLayer);
			base.RegisterControl(m_rfcFrameLossTestStatus);
			base.RegisterControl(m_txtFrameLossDuration);
			base.RegisterControl(m_displayedStep);
			base.RegisterControl(m_cbFrameLossUnit);
			base.RegisterControl(m_cbLatencyMode);
			base.RegisterControl(m_cbLatencyResultsIn);
			base.RegisterControl(m_txtLatencyDuration);
			base.RegisterControl(m_rfcLatencyTestStatus);
			base.RegisterControlsForAutomation();
		}

		protected override void RegisterForEvents()
		{
			// Forces an immediate repaint of the page before handlers are attached.
			Invalidate();
			Update();
			// Guarded because the provider field is only assigned in OnInitializeView.
			if (m_rfc2544ScenarioUIElementsProvider != null)
			{
				m_rfc2544ScenarioUIElementsProvider.ThroughputRateUnitElementChanged += new EventHandler(m_rfc2544ScenarioUIElementsProvider_ThroughputRateUnitElementChanged);
				m_rfc2544ScenarioUIElementsProvider.ThroughputRateUnitElementCollectionChanged += new EventHandler(m_rfc2544ScenarioUIElementsProvider_ThroughputRateUnitElementCollectionChanged);
				m_rfc2544ScenarioUIElementsProvider.BacktoBackRateUnitElementChanged += new EventHandler(m_rfc2544ScenarioUIElementsProvider_BacktoBackRateUnitElementChanged);
				m_rfc2544ScenarioUIElementsProvider.BacktoBackRateUnitElementCollectionChanged += new EventHandler(m_rfc2544ScenarioUIElementsProvider_BacktoBackRateUnitElementCollectionChanged);
				m_rfc2544ScenarioUIElementsProvider.SpeedElementChanged += new EventHandler(m_rfc2544ScenarioUIElementsProvider_SpeedElementChanged);
			}
			// Pushes the saved step and latency mode into the expert models, so the results use
			// the same step and mode that the combos show.
			m_expertModeRfc2544FrameLossPageModel.StepTyped.Value = m_displayedStepSetting.Value;
			m_expertModeRfc2544LatencyPageModel.ModeTyped.Value = (SuiConversionEthernet.Rfc2544LatencyMode)m_latencyrfcResultMode.Value;
			// Fills the latency mode combo; this needs m_latencyrfcResultMode and the
			// available-mode array, which OnInitializeView sets up.
			InitializeControlwithData();
			// Model subscriptions follow the enabled flags, so only requested models are listened
			// to; UnregisterForEvents tests the same flags so each += has a matching -=.
			if (m_isLatencyAvailable)
			{
				m_rfc2544LatencyPageModel.ModelChanged += new EventHandler(m_rfc2544LatencyPageModel_ModelChanged);
			}
			m_rfc2544OverviewPageModel.ModelChanged += new EventHandler(m_rfc2544OverviewPageModel_ModelChanged);
			if (m_isThroughputAvailable)
			{
				m_rfc2544ThroughputPageModel.ModelChanged += new EventHandler(m_rfc2544ThroughputPageModel_ModelChanged);
				m_expertModeRfc2544ThroughputPageModel.ModelChanged += new EventHandler(m_expertModeRfc2544ThroughputPageModel_ModelChanged);
			}
			m_expertModeRfc2544PageModel.ModelChanged += new EventHandler(m_expertModeRfc2544PageModel_ModelChanged);
			if (m_isBackToBackAvailable)
			{
				m_rfc2544BackToBackPageModel.ModelChanged += new EventHandler(m_rfc2544BackToBackPageModel_ModelChanged);
				m_expertModeRfc2544BackToBackPageModel.ModelChanged += new EventHandler(m_expertModeRfc2544BackToBackPageModel_ModelChanged);
			}
			if (m_isFrameLossAvailable)
			{
				m_rfc2544FrameLossPageModel.ModelChanged += new EventHandler(m_rfc2544FrameLossPageModel_ModelChanged);
			}
			m_testStatisticsPageModel.ModelChanged += new EventHandler(m_testStatisticsPageModel_ModelChanged);
		}

		/// <summary>
		/// Detaches the handlers added in RegisterForEvents; a new delegate over the same target
		/// and method compares equal, so each -= removes the earlier subscription.
		/// </summary>
		protected override void UnregisterForEvents()
		{
			if (m_rfc2544ScenarioUIElementsProvider != null)
			{
				m_rfc2544ScenarioUIElementsProvider.ThroughputRateUnitElementChanged -= new EventHandler(m_rfc2544ScenarioUIElementsProvider_ThroughputRateUnitElementChanged);
				m_rfc2544ScenarioUIElementsProvider.ThroughputRateUnitElementCollectionChanged -= new EventHandler(m_rfc2544ScenarioUIElementsProvider_ThroughputRateUnitElementCollectionChanged);
				m_rfc2544ScenarioUIElementsProvider.BacktoBackRateUnitElementChanged -= new EventHandler(m_rfc2544ScenarioUIElementsProvider_BacktoBackRateUnitElementChanged);
				m_rfc2544ScenarioUIElementsProvider.BacktoBackRateUnitElementCollectionChanged -= new EventHandler(m_rfc2544ScenarioUIElementsProvider_BacktoBackRateUnitElementCollectionChanged);
				m_rfc2544ScenarioUIElementsProvider.SpeedElementChanged -= new EventHandler(m_rfc2544ScenarioUIElementsProvider_SpeedElementChanged);
			}
			if (m_isThroughputAvailable)
			{
				m_rfc2544ThroughputPageModel.ModelChanged -= new EventHandler(m_rfc2544ThroughputPageModel_ModelChanged);
				m_expertModeRfc2544ThroughputPageModel.ModelChanged -= new EventHandler(m_expertModeRfc2544ThroughputPageModel_ModelChanged);
			}
			m_expertModeRfc2544PageModel.ModelChanged -= new EventHandler(m_expertModeRfc2544PageModel_ModelChanged);
			if (m_isFrameLossAvailable)
			{
				m_rfc2544FrameLossPageModel.ModelChanged -= new EventHandler(m_rfc2544FrameLossPageModel_ModelChanged);
			}
			if (m_isLatencyAvailable)
			{
				m_rfc2544LatencyPageModel.ModelChanged -= new EventHandler(m_rfc2544LatencyPageModel_ModelChanged);
			}
			if (m_isBackToBackAvailable)
			{
				m_rfc2544BackToBackPageModel.ModelChanged -= new EventHandler(m_rfc2544BackToBackPageModel_ModelChanged);
				m_expertModeRfc2544BackToBackPageModel.ModelChanged -= new EventHandler(m_expertModeRfc2544BackToBackPageModel_ModelChanged);
			}
			m_rfc2544OverviewPageModel.ModelChanged -= new EventHandler(m_rfc2544OverviewPageModel_ModelChanged);
			m_testStatisticsPageModel.ModelChanged -= new EventHandler(m_testStatisticsPageModel_ModelChanged);
		}

		/// <summary>
		/// The provider's list of throughput units changed, so the Results In combo is rebuilt from
		/// it.
		/// </summary>
		private void m_rfc2544ScenarioUIElementsProvider_ThroughputRateUnitElementCollectionChanged(object sender, EventArgs e)
		{
			FillThroughputRateUnit();
		}

		/// <summary>
		/// The throughput unit changed: map it to the expert result unit, adjust the layer choices,
		/// then redraw the throughput rows. The layer step comes before the redraw because the
		/// result setter reads the layer combo's selection.
		/// </summary>
		private void m_rfc2544ScenarioUIElementsProvider_ThroughputRateUnitElementChanged(object sender, EventArgs e)
		{
			SetExpertModeThroughputUnit();
			UpdateThrouputLayerParameters();
			UpdateRfc2544ThroughputFrameSizeResultControls();
		}

		/// <summary>
		/// The provider's list of back-to-back units changed, so that Results In combo is rebuilt.
		/// </summary>
		private void m_rfc2544ScenarioUIElementsProvider_BacktoBackRateUnitElementCollectionChanged(object sender, EventArgs e)
		{
			FillBackToBackRateUnit();
		}

		/// <summary>
		/// Same order as the throughput case: map the unit, fix the layer choices, then redraw and
		/// repaint the back-to-back rows.
		/// </summary>
		private void m_rfc2544ScenarioUIElementsProvider_BacktoBackRateUnitElementChanged(object sender, EventArgs e)
		{
			SetExpertModeBackToBackUnit();
			UpdateBackToBackLayerParameters();
			UpdateRfcBackToBackFrameSizeResultControls(true);
		}

		/// <summary>
		/// Every rate-based result depends on speed, so the port speed is refreshed first and then
		/// the throughput and back-to-back rows are redrawn, each only when its sub-test is
		/// enabled.
		/// </summary>
		private void m_rfc2544ScenarioUIElementsProvider_SpeedElementChanged(object sender, EventArgs e)
		{
			UpdatePortSpeed();
			if (m_isThroughputAvailable)
			{
				UpdateRfc2544ThroughputControls();
				UpdateExpertModeRfc2544ThroughputControls();
				UpdateRfc2544ThroughputFrameSizeResultControls();
			}
			if (m_isBackToBackAvailable)
			{
				UpdateExpertModeRfc2544BackToBackControls();
				UpdateRfcBackToBackFrameSizeResultControls(true);
			}
		}

		/// <summary>
		/// Writes the chosen unit index to the provider; a negative index, meaning nothing is
		/// selected, is ignored. Exceptions go to the client exception handler instead of leaving
		/// the UI event.
		/// </summary>
		private void m_cbThroughputResultsIn_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				int selectedIndex = m_cbThroughputResultsIn.SelectedIndex;
				if (selectedIndex < 0)
				{
					return;
				}
				m_rfc2544ScenarioUIElementsProvider.ThroughputRateUnitIndex = selectedIndex;
			}
			catch (Exception ex)
			{
				base.ClientExceptionHandler.Handle(ex);
			}
		}

		/// <summary>
		/// With frames per second as the unit, the layer choices are cut down to the first entry.
		/// For example, items [A, B, C] lose C and then B, leaving [A]. Any other unit refills the
		/// list from the expert model and restores its selection.
		/// </summary>
		private void UpdateThrouputLayerParameters()
		{
			if (m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit == SuiConversion.BandwidthRateUnit.fps)
			{
				if (m_cbThroughputLayer.Items.Count > 2)
				{
					// Index 2 is removed before index 1, so the second removal still finds the
					// intended item.
					m_cbThroughputLayer.Items.Remove(m_cbThroughputLayer.Items[2]);
					m_cbThroughputLayer.Items.Remove(m_cbThroughputLayer.Items[1]);
				}
			}
			else
			{
				m_cbThroughputLayer.FillFromList(m_expertModeRfc2544ThroughputPageModel.RFCLayer.Items);
				m_cbThroughputLayer.SelectedIndex = m_expertModeRfc2544ThroughputPageModel.RFCLayer.SelectedIndex;
			}
		}

		/// <summary>
		/// Maps the provider's bandwidth unit to one of three result unit families: percent, a bit
		/// or byte rate (all mapped to Bps), or frames per second. Units not listed keep the
		/// percent default.
		/// </summary>
		private void SetExpertModeThroughputUnit()
		{
			SuiConversionEthernet.Rfc2544ThroughputUnit throughputUnit = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitPercent;
			switch (m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit)
			{
				case SuiConversion.BandwidthRateUnit.Percent:
					throughputUnit = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitPercent;
					break;
				case SuiConversion.BandwidthRateUnit.Byteps:
				case SuiConversion.BandwidthRateUnit.KByteps:
				case SuiConversion.BandwidthRateUnit.MByteps:
				case SuiConversion.BandwidthRateUnit.GByteps:
				case SuiConversion.BandwidthRateUnit.Bps:
				case SuiConversion.BandwidthRateUnit.Kbps:
				case SuiConversion.BandwidthRateUnit.Mbps:
				case SuiConversion.BandwidthRateUnit.Gbps:
					throughputUnit = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitBps;
					break;
				case SuiConversion.BandwidthRateUnit.fps:
					throughputUnit = SuiConversionEthernet.Rfc2544ThroughputUnit.Rfc2544ThroughputUnitFps;
					break;
			}
			// Only an editable expert unit field is changed, and only to a unit its list contains;
			// otherwise the model keeps its current selection.
			if (m_isThroughputAvailable && m_expertModeRfc2544ThroughputPageModel.RFCThroughputResultUnit.DisplayState == DisplayState.Editable)
			{
				List<ERFC2544ThroughputUnit> unitList = m_expertModeRfc2544ThroughputPageModel.GetRFCThroughputResultUnitList();
				// The page's unit enum is cast to the model's unit enum, so the lookup depends on
				// the two enums sharing numeric values.
				int unitIndex = unitList.IndexOf((ERFC2544ThroughputUnit)throughputUnit);
				if (unitIndex != -1 && unitIndex < unitList.Count)
				{
					m_expertModeRfc2544ThroughputPageModel.RFCThroughputResultUnit.SelectedIndex = unitIndex;
				}
			}
		}

		/// <summary>
		/// The layer index goes straight to the expert model, whose ModelChanged event then redraws
		/// the throughput rows.
		/// </summary>
		private void m_cbThroughputLayer_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_expertModeRfc2544ThroughputPageModel.RFCLayer.SelectedIndex = m_cbThroughputLayer.SelectedIndex;
			}
			catch (Exception ex)
			{
				base.ClientExceptionHandler.Handle(ex);
			}
		}

		/// <summary>
		/// Same pattern as the throughput unit handler: ignore an empty selection, store the index
		/// in the provider, and route exceptions to the handler.
		/// </summary>
		private void m_cbBackToBackResultsIn_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				int selectedIndex = m_cbBackToBackResultsIn.SelectedIndex;
				if (selectedIndex < 0)
				{
					return;
				}
				m_rfc2544ScenarioUIElementsProvider.BackToBackRateUnitIndex = selectedIndex;
			}
			catch (Exception ex)
			{
				base.ClientExceptionHandler.Handle(ex);
			}
		}

		/// <summary>
		/// Mirrors the throughput layer logic: frames per burst trims the layer list to its first
		/// entry, and any other unit refills the list from the expert back-to-back model.
		/// </summary>
		private void UpdateBackToBackLayerParameters()
		{
			if (m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit == SuiConversionEthernet.RfcUnits.FramesPerBurst)
			{
				if (m_cbBackToBackLayer.Items.Count > 2)
				{
					m_cbBackToBackLayer.Items.Remove(m_cbBackToBackLayer.Items[2]);
					m_cbBackToBackLayer.Items.Remove(m_cbBackToBackLayer.Items[1]);
				}
			}
			else
			{
				m_cbBackToBackLayer.FillFromList(m_expertModeRfc2544BackToBackPageModel.RFCLayer.Items);
				m_cbBackToBackLayer.SelectedIndex = m_expertModeRfc2544BackToBackPageModel.RFCLayer.SelectedIndex;
			}
		}

		/// <summary>
		/// The layer index goes to the expert back-to-back model, whose ModelChanged handler
		/// rebuilds the layers and redraws the rows.
		/// </summary>
		private void m_cbBackToBackLayer_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_expertModeRfc2544BackToBackPageModel.RFCLayer.SelectedIndex = m_cbBackToBackLayer.SelectedIndex;
			}
			catch (Exception ex)
			{
				base.ClientExceptionHandler.Handle(ex);
			}
		}

		/// <summary>
		/// Saves the zero-based step, passes it to the expert frame loss model, and redraws the
		/// frame loss rows for that step without a repaint call.
		/// </summary>
		private void m_displayedStep_SelectionChangeCommitted(object sender, EventArgs e)
		{
			m_displayedStepSetting.Value = m_displayedStep.SelectedIndex;
			m_expertModeRfc2544FrameLossPageModel.StepTyped.Value = m_displayedStepSetting.Value;
			SetRfc2544FrameLossResultControls();
		}

		/// <summary>
		/// Stores the unit's enum value, not its index: index 1 stores ms. An out-of-range index
		/// leaves the setting unchanged, but the rows are redrawn either way.
		/// </summary>
		private void m_cbLatencyResultsIn_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int selectedIndex = m_cbLatencyResultsIn.SelectedIndex;
			if (selectedIndex >= 0 && selectedIndex < m_latencyrfcResultUnitAvailable.Length)
			{
				m_rfcLatencyResultUnit.Value = (int)m_latencyrfcResultUnitAvailable[selectedIndex];
			}
			SetRfcLatencyFrameSizeResultControls();
		}

		/// <summary>
		/// Stores the mode's enum value and mirrors it into the expert latency model; the rows are
		/// redrawn even when the index is out of range.
		/// </summary>
		private void m_cbLatencyMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			int selectedIndex = m_cbLatencyMode.SelectedIndex;
			if (selectedIndex >= 0 && selectedIndex < m_latencyrfcResultModeAvailable.Length)
			{
				m_latencyrfcResultMode.Value = (int)m_latencyrfcResultModeAvailable[selectedIndex];
				m_expertModeRfc2544LatencyPageModel.ModeTyped.Value = (SuiConversionEthernet.Rfc2544LatencyMode)m_latencyrfcResultMode.Value;
			}
			SetRfcLatencyFrameSizeResultControls();
		}

		/// <summary>
		/// Statistics changed, so the start time box is refreshed.
		/// </summary>
		private void m_testStatisticsPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateTestControls();
		}

		/// <summary>
		/// New throughput data refreshes the status row first and then the per-frame-size rows.
		/// </summary>
		private void m_rfc2544ThroughputPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateRfc2544ThroughputControls();
			UpdateRfc2544ThroughputFrameSizeResultControls();
		}

		private void m_expertModeRfc2544PageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateExpertModeRfc2544Controls();
		}

		/// <summary>
		/// Layer or unit states changed in the expert model, so the combos are updated before the
		/// rows are redrawn with the new layer index.
		/// </summary>
		private void m_expertModeRfc2544ThroughputPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateExpertModeRfc2544ThroughputControls();
			UpdateRfc2544ThroughputFrameSizeResultControls();
		}

		private void m_rfc2544BackToBackPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateRfcBackToBackControls();
			UpdateRfcBackToBackFrameSizeResultControls(true);
		}

		/// <summary>
		/// The layer choices are rebuilt first because the back-to-back result setter reads the
		/// layer combo's selection.
		/// </summary>
		private void m_expertModeRfc2544BackToBackPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateBackToBackLayerParameters();
			UpdateExpertModeRfc2544BackToBackControls();
			UpdateRfcBackToBackFrameSizeResultControls(true);
		}

		/// <summary>
		/// Frame loss changes reload the step list, status and rows, with a repaint.
		/// </summary>
		private void m_rfc2544FrameLossPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateRfc2544FrameLossControls(true);
		}

		/// <summary>
		/// Latency changes update the status row and the rows, with a repaint.
		/// </summary>
		private void m_rfc2544LatencyPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateRfc2544LatencyControls(true);
		}

		private void m_rfc2544OverviewPageModel_ModelChanged(object sender, EventArgs e)
		{
			UpdateRfcOverviewControls();
		}

		private void UpdateRfcOverviewControls()
		{
			SetRfcOverviewControls();
		}

		/// <summary>
		/// Applies the current test type and the dual-test layout on every overview change.
		/// </summary>
		private void SetRfcOverviewControls()
		{
			RFC2544TestType currentTestType = m_rfc2544OverviewPageModel.CurrentTestTyped.Value;
			// The panels are switched when the test type changes, and also whenever it equals the
			// enum's default value, so that value is applied again on every overview change.
			if (currentTestType != m_currentTest || currentTestType == default(RFC2544TestType))
			{
				m_currentTest = currentTestType;
				ChangeDynamicTestDisplay();
			}
			// The layout is checked on every change because the dual-test and remote flags can
			// change while the page is open.
			SetRfcResultControl();
			// On the remote side of a dual test, any open popups are closed.
			if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
			{
				Popup.TryToClosePopups();
			}
		}

		/// <summary>
		/// Called once from UpdateTextControls: disabled sub-tests get read-only option groups and
		/// states, then the status rows are laid out.
		/// </summary>
		private void SetRfcOverviewControlsOnlyOnce()
		{
			if (!m_isThroughputAvailable)
			{
				m_gbThroughput.DisplayState = DisplayState.ReadOnly;
				m_throughputState = DisplayState.ReadOnly;
			}
			if (!m_isBackToBackAvailable)
			{
				m_gbBacktoBack.DisplayState = DisplayState.ReadOnly;
				m_backToBackState = DisplayState.ReadOnly;
			}
			if (!m_isFrameLossAvailable)
			{
				m_gbFrameLoss.DisplayState = DisplayState.ReadOnly;
				m_frameLossState = DisplayState.ReadOnly;
			}
			if (!m_isLatencyAvailable)
			{
				m_gbLatecny.DisplayState = DisplayState.ReadOnly;
				m_latencyState = DisplayState.ReadOnly;
			}
			UpdateTestDisplay();
		}

		/// <summary>
		/// Chooses between the local dual-test, remote and single-ended layouts, initializing the
		/// result control once per switch.
		/// </summary>
		private void SetRfcResultControl()
		{
			// Local side of a dual test: the result control is built in dual-test form, and the
			// remote TX/RX columns and their direction headers appear.
			if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
			{
				if (!m_isDTSResultControlInitialized)
				{
					rfc2544ResultControl.InitializeDtsControls(true, m_noOfFrame, m_rfc2544OverviewPageModel);
					m_isDTSResultControlInitialized = true;
					m_isNonDTSResultControlInitialized = false;
					m_lblRemoteToLocalBar.Visible = true;
					m_lblLocalToRemoteBar.Visible = true;
					m_contAsymectricTxFrame.Visible = true;
					m_contAsymectricRxFrame.Visible = true;
					m_lblLocalToRemoteBar.Text = m_rfc2544OverviewPageModel.StringLoader.LocalToRemote;
					m_lblRemoteToLocalBar.Text = m_rfc2544OverviewPageModel.StringLoader.RemoteToLocal;
				}
			}
			else
			{
				// Remote side: the page is locked down and result control setup is skipped, so
				// neither initialization flag changes.
				if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
				{
					SetRfcDTSRemoteControls();
					return;
				}
				// Single-ended: the ordinary form is built and the remote columns are hidden
				// again.
				if (!m_isNonDTSResultControlInitialized)
				{
					rfc2544ResultControl.InitializeDtsControls(false, m_noOfFrame, m_rfc2544OverviewPageModel);
					m_isNonDTSResultControlInitialized = true;
					m_isDTSResultControlInitialized = false;
					m_lblRemoteToLocalBar.Visible = false;
					m_lblLocalToRemoteBar.Visible = false;
					m_contAsymectricTxFrame.Visible = false;
					m_contAsymectricRxFrame.Visible = false;
				}
			}
		}

		/// <summary>
		/// The designer places the lock image and the DTS label beyond the page's 668-pixel width.
		/// Moving them to (1, 31) and (70, 330) brings them into view. Every test row and option
		/// group is marked Unsupported, and the result control is hidden.
		/// </summary>
		private void SetRfcDTSRemoteControls()
		{
			m_lblDTSRemote.Location = new Point(70, 330);
			m_LockImage.Location = new Point(1, 31);
			m_lblThroughputTest.DisplayState = DisplayState.Unsupported;
			m_rfcThroughPutTestStatus.DisplayState = DisplayState.Unsupported;
			m_rfcThroughputResultStatus.DisplayState = DisplayState.Unsupported;
			m_txtThroughputDuration.DisplayState = DisplayState.Unsupported;
			m_lblBackToBackTest.DisplayState = DisplayState.Unsupported;
			m_rfcBackToBackTestStatus.DisplayState = DisplayState.Unsupported;
			m_rfcBAckToBackResultStatus.DisplayState = DisplayState.Unsupported;
			m_txtBackToBackDuration.DisplayState = DisplayState.Unsupported;
			m_lblFrameLossTest.DisplayState = DisplayState.Unsupported;
			m_rfcFrameLossTestStatus.DisplayState = DisplayState.Unsupported;
			m_rfcFrameLossResultStatus.DisplayState = DisplayState.Unsupported;
			m_txtFrameLossDuration.DisplayState = DisplayState.Unsupported;
			m_lblLatencyTest.DisplayState = DisplayState.Unsupported;
			m_rfcLatencyTestStatus.DisplayState = DisplayState.Unsupported;
			m_rfcLatencyResultStatus.DisplayState = DisplayState.Unsupported;
			m_txtLatencyDuration.DisplayState = DisplayState.Unsupported;
			m_gbThroughput.DisplayState = DisplayState.Unsupported;
			m_gbBacktoBack.DisplayState = DisplayState.Unsupported;
			m_gbFrameLoss.DisplayState = DisplayState.Unsupported;
			m_gbLatecny.DisplayState = DisplayState.Unsupported;
			rfc2544ResultControl.Visible = false;
		}

		/// <summary>
		/// Shows the TX/RX frame panel and the trial/validation/step panel that suit the running
		/// test, and repaints the result control for real tests.
		/// </summary>
		private void ChangeDynamicTestDisplay()
		{
			switch (m_currentTest)
			{
				case RFC2544TestType.Throughput:
					m_pnlTxRxFrames.Visible = true;
					m_pnlValidation.Visible = true;
					rfc2544ResultControl.Refresh();
					break;
				case RFC2544TestType.BackToBack:
					m_pnlTxRxFrames.Visible = true;
					m_pnlValidation.Visible = true;
					rfc2544ResultControl.Refresh();
					break;
				case RFC2544TestType.FrameLoss:
					m_pnlTxRxFrames.Visible = true;
					m_pnlValidation.Visible = true;
					rfc2544ResultControl.Refresh();
					break;
				// Latency has no frame counts, so only the validation panel stays visible.
				case RFC2544TestType.Latency:
					rfc2544ResultControl.Refresh();
					m_pnlTxRxFrames.Visible = false;
					m_pnlValidation.Visible = true;
					break;
				// With no test running, both panels are hidden. Enum values not listed here leave
				// visibility unchanged.
				case RFC2544TestType.None:
					m_pnlTxRxFrames.Visible = false;
					m_pnlValidation.Visible = false;
					break;
			}
		}

		/// <summary>
		/// Packs the status rows of the enabled sub-tests from the top of the page, in the order
		/// throughput, back-to-back, frame loss, latency.
		/// </summary>
		private void UpdateTestDisplay()
		{
			// Starting Y values for the first row; each enabled test moves the next row down by 21
			// pixels.
			int statusTop = 8;
			int labelTop = 11;
			int verdictTop = 9;
			int durationTop = 8;
			// Rows are packed except on the remote side of a dual test, so a disabled sub-test
			// leaves no gap. With throughput disabled, back-to-back takes the first row (label Y
			// 11, status Y 8), and frame loss takes the next (label Y 32, status Y 29).
			if (!m_rfc2544OverviewPageModel.DualTestStatusTyped.Value || !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
			{
				if (m_isThroughputAvailable)
				{
					m_lblThroughputTest.Location = new Point(8, labelTop);
					m_rfcThroughPutTestStatus.Location = new Point(102, statusTop);
					m_rfcThroughputResultStatus.Location = new Point(216, verdictTop);
					m_txtThroughputDuration.Location = new Point(243, durationTop);
					statusTop += 21;
					labelTop += 21;
					verdictTop += 21;
					durationTop += 21;
				}
				if (m_isBackToBackAvailable)
				{
					m_lblBackToBackTest.Location = new Point(8, labelTop);
					m_rfcBackToBackTestStatus.Location = new Point(102, statusTop);
					m_rfcBAckToBackResultStatus.Location = new Point(216, verdictTop);
					m_txtBackToBackDuration.Location = new Point(243, durationTop);
					statusTop += 21;
					labelTop += 21;
					verdictTop += 21;
					durationTop += 21;
				}
				if (m_isFrameLossAvailable)
				{
					m_lblFrameLossTest.Location = new Point(8, labelTop);
					m_rfcFrameLossTestStatus.Location = new Point(102, statusTop);
					m_rfcFrameLossResultStatus.Location = new Point(216, verdictTop);
					m_txtFrameLossDuration.Location = new Point(243, durationTop);
					statusTop += 21;
					labelTop += 21;
					verdictTop += 21;
					durationTop += 21;
				}
				if (m_isLatencyAvailable)
				{
					m_lblLatencyTest.Location = new Point(8, labelTop);
					m_rfcLatencyTestStatus.Location = new Point(102, statusTop);
					m_rfcLatencyResultStatus.Location = new Point(216, verdictTop);
					m_txtLatencyDuration.Location = new Point(243, durationTop);
				}
			}
			// On the remote side the rows are not packed; instead, popups are closed and the lock
			// display replaces them.
			if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
			{
				Popup.TryToClosePopups();
				SetRfcDTSRemoteControls();
			}
		}

		private void UpdateExpertModeRfc2544Controls()
		{
			SetExpertModeRfc2544Controls();
		}

		/// <summary>
		/// Copies each verdict's display state and pass/fail status. Fail paints the indicator red
		/// and pass paints it green; any other verdict keeps the last color.
		/// </summary>
		private void SetExpertModeRfc2544Controls()
		{
			m_rfcThroughputResultStatus.DisplayState = m_expertModeRfc2544PageModel.ThroughputVerdictTyped.DisplayState;
			m_rfcThroughputResultStatus.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value);
			if (m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value == ResultStatus.FAIL)
			{
				m_rfcThroughputResultStatus.ForeColor = Color.Red;
			}
			else if (m_expertModeRfc2544PageModel.ThroughputVerdictTyped.Value == ResultStatus.PASS)
			{
				m_rfcThroughputResultStatus.ForeColor = Color.Green;
			}
			m_rfcBAckToBackResultStatus.DisplayState = m_expertModeRfc2544PageModel.BackToBackVerdictTyped.DisplayState;
			m_rfcBAckToBackResultStatus.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value);
			if (m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value == ResultStatus.FAIL)
			{
				m_rfcBAckToBackResultStatus.ForeColor = Color.Red;
			}
			else if (m_expertModeRfc2544PageModel.BackToBackVerdictTyped.Value == ResultStatus.PASS)
			{
				m_rfcBAckToBackResultStatus.ForeColor = Color.Green;
			}
			m_rfcFrameLossResultStatus.DisplayState = m_expertModeRfc2544PageModel.FrameLossVerdictTyped.DisplayState;
			m_rfcFrameLossResultStatus.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value);
			if (m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value == ResultStatus.FAIL)
			{
				m_rfcFrameLossResultStatus.ForeColor = Color.Red;
			}
			else if (m_expertModeRfc2544PageModel.FrameLossVerdictTyped.Value == ResultStatus.PASS)
			{
				m_rfcFrameLossResultStatus.ForeColor = Color.Green;
			}
			m_rfcLatencyResultStatus.DisplayState = m_expertModeRfc2544PageModel.LatencyVerdictTyped.DisplayState;
			m_rfcLatencyResultStatus.ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(m_expertModeRfc2544PageModel.LatencyVerdictTyped.Value);
			if (m_expertModeRfc2544PageModel.LatencyVerdictTyped.Value == ResultStatus.FAIL)
			{
				m_rfcLatencyResultStatus.ForeColor = Color.Red;
			}
			else if (m_expertModeRfc2544PageModel.LatencyVerdictTyped.Value == ResultStatus.PASS)
			{
				m_rfcLatencyResultStatus.ForeColor = Color.Green;
			}
		}

		/// <summary>
		/// Casts the provider's speed into this page's port speed enum, relying on the two enums
		/// sharing numeric values.
		/// </summary>
		private void UpdatePortSpeed()
		{
			speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_rfc2544ScenarioUIElementsProvider.CurrentSpeed);
		}

		/// <summary>
		/// Fills the latency mode combo and selects the entry that matches the saved mode, falling
		/// back to index 0.
		/// </summary>
		private void InitializeControlwithData()
		{
			int selectedIndex = 0;
			SuiConversionEthernet.Rfc2544LatencyMode currentMode = (SuiConversionEthernet.Rfc2544LatencyMode)m_latencyrfcResultMode.Value;
			if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
			{
				// Local side of a dual test: only the first available mode (cut-through) is
				// offered, and both the saved mode and the expert model are set to it.
				for (int modeIndex = 0; modeIndex < 1; modeIndex++)
				{
					m_latencyrfcResultMode.Value = (int)m_latencyrfcResultModeAvailable[selectedIndex];
					m_expertModeRfc2544LatencyPageModel.ModeTyped.Value = (SuiConversionEthernet.Rfc2544LatencyMode)m_latencyrfcResultMode.Value;
					m_cbLatencyMode.Items.Add(m_rfc2544LatencyPageModel.StringLoader.GetModeItem(m_latencyrfcResultModeAvailable[modeIndex].ToString()));
					if (m_latencyrfcResultModeAvailable[modeIndex] == currentMode)
					{
						selectedIndex = modeIndex;
					}
				}
			}
			else
			{
				// Otherwise both modes are listed, and the one equal to the saved mode is
				// selected.
				for (int modeIndex = 0; modeIndex < m_latencyrfcResultModeAvailable.Length; modeIndex++)
				{
					m_cbLatencyMode.Items.Add(m_rfc2544LatencyPageModel.StringLoader.GetModeItem(m_latencyrfcResultModeAvailable[modeIndex].ToString()));
					if (m_latencyrfcResultModeAvailable[modeIndex] == currentMode)
					{
						selectedIndex = modeIndex;
					}
				}
			}
			m_cbLatencyMode.SelectedIndex = selectedIndex;
		}

		private void UpdateTestControls()
		{
			SetTestControls();
		}

		/// <summary>
		/// The start time is shown as 24-hour hours and minutes, for example 14:05.
		/// </summary>
		private void SetTestControls()
		{
			m_startTime.DisplayState = m_testStatisticsPageModel.StartTimeTyped.DisplayState;
			m_startTime.Text = m_testStatisticsPageModel.StartTimeTyped.Value.ToString("HH:mm");
		}

		/// <summary>
		/// Copies the layer state and selection, and the result unit's display state, from the
		/// expert throughput model into the combos.
		/// </summary>
		protected void SetExpertModeRfc2544ThroughputControls()
		{
			m_cbThroughputLayer.DisplayState = m_expertModeRfc2544ThroughputPageModel.RFCLayer.DisplayState;
			m_cbThroughputLayer.SelectedIndex = m_expertModeRfc2544ThroughputPageModel.RFCLayer.SelectedIndex;
			m_cbThroughputResultsIn.DisplayState = m_expertModeRfc2544ThroughputPageModel.RFCThroughputResultUnit.DisplayState;
		}

		/// <summary>
		/// Sets the localized labels and fills the frame loss unit and latency unit combos. It
		/// reads the settings and arrays that OnInitializeView assigns.
		/// </summary>
		protected override void LoadStrings()
		{
			IGlobalizationServices globalizationServices = base.WorkContext.Services.GetService<IGlobalizationServices>();
			m_rfcThroughPutTestStatus.LabelText = globalizationServices.GetString(LanguageRfc.ID, "Rfc.Title.FTB200.Rfc2544Throughput");
			m_rfcBackToBackTestStatus.LabelText = globalizationServices.GetString(LanguageRfc.ID, "Rfc.Title.FTB200.Rfc2544BackToBack");
			m_rfcFrameLossTestStatus.LabelText = globalizationServices.GetString(LanguageRfc.ID, "Rfc.Title.FTB200.Rfc2544FrameLoss");
			m_rfcLatencyTestStatus.LabelText = globalizationServices.GetString(LanguageRfc.ID, "Rfc.Title.FTB200.Rfc2544Latency");
			// Label text comes from page models, including models of disabled sub-tests;
			// GetPageModels fetches those regardless of the flags.
			m_lblStartLabel.Text = m_testStatisticsPageModel.StartTime.Label;
			m_contAsymectricRxFrame.LabelText = m_rfc2544ThroughputPageModel.StringLoader.ReceivedFrames;
			m_contAsymectricTxFrame.LabelText = m_rfc2544ThroughputPageModel.StringLoader.TransmittedFrames;
			m_lblDTSRemote.Text = globalizationServices.GetString(LanguageRfc.ID, "Rfc.DTSRemote");
			m_gbBacktoBack.Text = globalizationServices.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeBackToBack");
			m_gbFrameLoss.Text = globalizationServices.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeFrameLoss");
			m_gbLatecny.Text = globalizationServices.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeLatency");
			m_gbThroughput.Text = globalizationServices.GetString(LanguageRfc.ID, "Rfc.TestType.RFC2544TestTypeThroughput");
			m_cbThroughputResultsIn.LabelText = m_rfc2544ThroughputPageModel.StringLoader.ResultsIn;
			m_cbThroughputLayer.LabelText = m_expertModeRfc2544ThroughputPageModel.StringLoader.Layer;
			m_cbBackToBackResultsIn.LabelText = m_rfc2544BackToBackPageModel.StringLoader.ResultsIn;
			m_txtBackToBackDuration.LabelText = m_rfc2544BackToBackPageModel.ElapsedTime.Label;
			m_cbBackToBackLayer.LabelText = m_rfc2544BackToBackPageModel.StringLoader.Layer;
			m_cbFrameLossUnit.LabelText = m_rfc2544FrameLossPageModel.StringLoader.ResultsIn;
			m_txtFrameLossDuration.LabelText = m_rfc2544FrameLossPageModel.ElapsedTime.Label;
			// The step label is the model's step label followed by the current rate unit in
			// parentheses.
			string stepLabel = string.Format("{0} ({1})", m_rfc2544FrameLossPageModel.GetDisplayedStep().Label, m_rfc2544FrameLossPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit));
			m_displayedStep.LabelText = stepLabel;
			// Percent is the only frame loss unit offered, so index 0 is selected.
			m_cbFrameLossUnit.Items.Add(m_rfc2544FrameLossPageModel.StringLoader.UnitPercent);
			m_cbFrameLossUnit.SelectedIndex = 0;
			m_cbLatencyResultsIn.LabelText = m_rfc2544LatencyPageModel.StringLoader.ResultsIn;
			m_txtLatencyDuration.LabelText = m_rfc2544LatencyPageModel.ElapsedTime.Label;
			m_cbLatencyMode.LabelText = m_rfc2544LatencyPageModel.StringLoader.Mode;
			// Selects the unit that matches the saved setting; with no match the first unit (µs)
			// stays selected.
			int selectedIndex = 0;
			SuiConversionEthernet.RfcLatencyResultsUnits currentUnit = (SuiConversionEthernet.RfcLatencyResultsUnits)m_rfcLatencyResultUnit.Value;
			for (int unitIndex = 0; unitIndex < m_latencyrfcResultUnitAvailable.Length; unitIndex++)
			{
				m_cbLatencyResultsIn.Items.Add(m_rfc2544LatencyPageModel.StringLoader.GetRfcUnitItem(m_latencyrfcResultUnitAvailable[unitIndex].ToString()));
				if (m_latencyrfcResultUnitAvailable[unitIndex] == currentUnit)
				{
					selectedIndex = unitIndex;
				}
			}
			m_cbLatencyResultsIn.SelectedIndex = selectedIndex;
		}

		/// <summary>
		/// Fills the combo from the provider's unit list, then selects the provider's index; the
		/// combo handler writes that same index back.
		/// </summary>
		private void FillThroughputRateUnit()
		{
			m_cbThroughputResultsIn.FillFromList(m_rfc2544ScenarioUIElementsProvider.GetThroughputAvailableRateUnit());
			m_cbThroughputResultsIn.SelectedIndex = m_rfc2544ScenarioUIElementsProvider.ThroughputRateUnitIndex;
		}

		/// <summary>
		/// Back-to-back counterpart of FillThroughputRateUnit.
		/// </summary>
		private void FillBackToBackRateUnit()
		{
			m_cbBackToBackResultsIn.FillFromList(m_rfc2544ScenarioUIElementsProvider.GetBackToBackAvailableRateUnit());
			m_cbBackToBackResultsIn.SelectedIndex = m_rfc2544ScenarioUIElementsProvider.BackToBackRateUnitIndex;
		}

		/// <summary>
		/// Fetches all eleven models, each as instance 1, whichever sub-tests are enabled, because
		/// labels and defaults are read from disabled tests' models too.
		/// </summary>
		private void GetPageModels()
		{
			m_testStatisticsPageModel = (TestStatisticsPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(TestStatisticsPageModel), 1));
			m_rfc2544ThroughputPageModel = (Rfc2544ThroughputPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544ThroughputPageModel), 1));
			m_expertModeRfc2544PageModel = (ExpertModeRfc2544PageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544PageModel), 1));
			m_rfc2544OverviewPageModel = (Rfc2544OverviewPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544OverviewPageModel), 1));
			m_expertModeRfc2544ThroughputPageModel = (ExpertModeRfc2544ThroughputPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544ThroughputPageModel), 1));
			m_rfc2544BackToBackPageModel = (Rfc2544BackToBackPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544BackToBackPageModel), 1));
			m_expertModeRfc2544BackToBackPageModel = (ExpertModeRfc2544BackToBackPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544BackToBackPageModel), 1));
			m_rfc2544FrameLossPageModel = (Rfc2544FrameLossPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544FrameLossPageModel), 1));
			m_expertModeRfc2544FrameLossPageModel = (ExpertModeRfc2544FrameLossPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544FrameLossPageModel), 1));
			m_rfc2544LatencyPageModel = (Rfc2544LatencyPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(Rfc2544LatencyPageModel), 1));
			m_expertModeRfc2544LatencyPageModel = (ExpertModeRfc2544LatencyPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(ExpertModeRfc2544LatencyPageModel), 1));
		}

		/// <summary>
		/// Only enabled sub-tests' models are requested; the overview, expert RFC 2544 and test
		/// statistics models are always requested.
		/// </summary>
		private void RequestPageModels()
		{
			if (m_isThroughputAvailable)
			{
				m_rfc2544ThroughputPageModel.Request();
				m_expertModeRfc2544ThroughputPageModel.Request();
			}
			m_expertModeRfc2544PageModel.Request();
			m_rfc2544OverviewPageModel.Request();
			m_testStatisticsPageModel.Request();
			if (m_isBackToBackAvailable)
			{
				m_rfc2544BackToBackPageModel.Request();
				m_expertModeRfc2544BackToBackPageModel.Request();
			}
			if (m_isFrameLossAvailable)
			{
				m_rfc2544FrameLossPageModel.Request();
				m_expertModeRfc2544FrameLossPageModel.Request();
			}
			if (m_isLatencyAvailable)
			{
				m_rfc2544LatencyPageModel.Request();
				m_expertModeRfc2544LatencyPageModel.Request();
			}
		}

		/// <summary>
		/// First full population of the page after the models are requested.
		/// </summary>
		private void UpdateTextControls()
		{
			// Must run first: it sets the read-only states that the result setters below pass to
			// the result control.
			SetRfcOverviewControlsOnlyOnce();
			// Speed must be current before any result setter uses it.
			UpdatePortSpeed();
			if (m_isThroughputAvailable)
			{
				FillThroughputRateUnit();
				SetExpertModeThroughputUnit();
				UpdateThrouputLayerParameters();
				m_cbThroughputLayer.FillFromList(m_expertModeRfc2544ThroughputPageModel.RFCLayer.Items);
				UpdateRfc2544ThroughputControls();
				UpdateExpertModeRfc2544ThroughputControls();
				UpdateRfc2544ThroughputFrameSizeResultControls();
			}
			UpdateExpertModeRfc2544Controls();
			if (m_isBackToBackAvailable)
			{
				FillBackToBackRateUnit();
				SetExpertModeBackToBackUnit();
				UpdateBackToBackLayerParameters();
				m_cbBackToBackLayer.FillFromList(m_expertModeRfc2544BackToBackPageModel.RFCLayer.Items);
				UpdateRfcBackToBackControls();
				UpdateExpertModeRfc2544BackToBackControls();
				// Repaints are suppressed for each test here; the single Refresh at the end
				// repaints once.
				UpdateRfcBackToBackFrameSizeResultControls(false);
			}
			if (m_isFrameLossAvailable)
			{
				UpdateRfc2544FrameLossControls(false);
			}
			if (m_isLatencyAvailable)
			{
				UpdateRfc2544LatencyControls(false);
			}
			// Start time and overview layout are applied last, once the per-test rows hold their
			// values.
			UpdateTestControls();
			UpdateRfcOverviewControls();
			rfc2544ResultControl.Refresh();
		}

		private void UpdateRfc2544ThroughputControls()
		{
			SetRfc2544ThroughputControls();
		}

		private void UpdateRfc2544ThroughputFrameSizeResultControls()
		{
			SetRfcThroughputFrameSizeResultControls();
		}

		private void UpdateExpertModeRfc2544ThroughputControls()
		{
			SetExpertModeRfc2544ThroughputControls();
		}

		/// <summary>
		/// Fills the throughput status row and, while throughput is running, the shared validation
		/// and frame boxes.
		/// </summary>
		private void SetRfc2544ThroughputControls()
		{
			if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
			{
				m_rfcThroughPutTestStatus.DisplayState = DisplayState.Unsupported;
				m_txtThroughputDuration.DisplayState = DisplayState.Unsupported;
			}
			else
			{
				m_rfcThroughPutTestStatus.DisplayState = m_rfc2544ThroughputPageModel.TestState.DisplayState;
				// The model text Idle is shown as "--".
				m_rfcThroughPutTestStatus.Text = m_rfc2544ThroughputPageModel.TestState.Value == "Idle" ? "--" : m_rfc2544ThroughputPageModel.TestState.Value;
				m_txtThroughputDuration.DisplayState = m_rfc2544ThroughputPageModel.ElapsedTime.DisplayState;
				m_txtThroughputDuration.Text = m_rfc2544ThroughputPageModel.ElapsedTime.Value;
			}
			// The shared validation, TX and RX boxes show throughput values only while throughput
			// is the current test.
			if (m_currentTest == RFC2544TestType.Throughput)
			{
				m_txtTrialOrValOrStep.LabelText = m_rfc2544ThroughputPageModel.CurrentValidation.Label;
				m_txtTrialOrValOrStep.DisplayState = m_rfc2544ThroughputPageModel.CurrentValidation.DisplayState;
				m_txtTrialOrValOrStep.Text = m_rfc2544ThroughputPageModel.CurrentValidation.Value;
				m_contTxFrame.DisplayState = m_rfc2544ThroughputPageModel.TransmittedFrames.DisplayState;
				m_contTxFrame.Text = m_rfc2544ThroughputPageModel.TransmittedFrames.Value;
				m_contRxFrame.DisplayState = m_rfc2544ThroughputPageModel.ReceivedFrames.DisplayState;
				m_contRxFrame.Text = m_rfc2544ThroughputPageModel.ReceivedFrames.Value;
				// Remote frame counts fill the asymmetric boxes only on the local side of a dual
				// test, where SetRfcResultControl makes those boxes visible.
				if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
				{
					m_contAsymectricRxFrame.DisplayState = m_rfc2544ThroughputPageModel.ReceivedFramesRemote.DisplayState;
					m_contAsymectricRxFrame.Text = m_rfc2544ThroughputPageModel.ReceivedFramesRemote.Value;
					m_contAsymectricTxFrame.DisplayState = m_rfc2544ThroughputPageModel.TransmittedFramesRemote.DisplayState;
					m_contAsymectricTxFrame.Text = m_rfc2544ThroughputPageModel.TransmittedFramesRemote.Value;
				}
			}
		}

		/// <summary>
		/// Passes the frame count, layer index, speed, unit, models and state to the result
		/// control, which draws one row per frame size, then repaints.
		/// </summary>
		protected void SetRfcThroughputFrameSizeResultControls()
		{
			rfc2544ResultControl.SetRfc2544ThroughputFrameSizeResultControls(m_noOfFrame, m_cbThroughputLayer.SelectedIndex, speed, m_rfc2544ScenarioUIElementsProvider.CurrentThroughputRateUnit, m_rfc2544ThroughputPageModel, m_expertModeRfc2544ThroughputPageModel, m_rfc2544OverviewPageModel, m_throughputState);
			rfc2544ResultControl.Refresh();
		}

		private void UpdateRfcBackToBackControls()
		{
			SetRfcBackToBackControls();
		}

		/// <summary>
		/// The refresh flag lets UpdateTextControls skip the repaint during the first fill.
		/// </summary>
		private void UpdateRfcBackToBackFrameSizeResultControls(bool refresh)
		{
			SetRfcBackToBackFrameSizeResultControls();
			if (refresh)
			{
				rfc2544ResultControl.Refresh();
			}
		}

		private void UpdateExpertModeRfc2544BackToBackControls()
		{
			SetExpertModeRfc2544BackToBackControls();
		}

		/// <summary>
		/// Copies the layer state and selection, and the unit's display state, from the expert
		/// back-to-back model.
		/// </summary>
		protected void SetExpertModeRfc2544BackToBackControls()
		{
			m_cbBackToBackLayer.DisplayState = m_expertModeRfc2544BackToBackPageModel.RFCLayer.DisplayState;
			m_cbBackToBackLayer.SelectedIndex = m_expertModeRfc2544BackToBackPageModel.RFCLayer.SelectedIndex;
			m_cbBackToBackResultsIn.DisplayState = m_expertModeRfc2544BackToBackPageModel.RFCBackToBackResultUnit.DisplayState;
		}

		/// <summary>
		/// Draws the back-to-back rows without repainting; callers decide whether to refresh.
		/// </summary>
		protected void SetRfcBackToBackFrameSizeResultControls()
		{
			rfc2544ResultControl.SetRfc2544BackToBackFrameSizeResultControls(m_noOfFrame, m_cbBackToBackLayer.SelectedIndex, speed, m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit, m_rfc2544BackToBackPageModel, m_expertModeRfc2544BackToBackPageModel, m_rfc2544OverviewPageModel, m_backToBackState);
		}

		/// <summary>
		/// Back-to-back counterpart of the throughput status logic: Idle shows as "--", and the
		/// shared boxes show trial and frame counts while back-to-back is running.
		/// </summary>
		protected void SetRfcBackToBackControls()
		{
			if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
			{
				m_rfcBackToBackTestStatus.DisplayState = DisplayState.Unsupported;
				m_txtBackToBackDuration.DisplayState = DisplayState.Unsupported;
			}
			else
			{
				m_rfcBackToBackTestStatus.DisplayState = m_rfc2544BackToBackPageModel.TestState.DisplayState;
				m_rfcBackToBackTestStatus.Text = m_rfc2544BackToBackPageModel.TestState.Value == "Idle" ? "--" : m_rfc2544BackToBackPageModel.TestState.Value;
				m_txtBackToBackDuration.DisplayState = m_rfc2544BackToBackPageModel.ElapsedTime.DisplayState;
				m_txtBackToBackDuration.Text = m_rfc2544BackToBackPageModel.ElapsedTime.Value;
			}
			if (m_currentTest == RFC2544TestType.BackToBack)
			{
				m_txtTrialOrValOrStep.LabelText = m_rfc2544BackToBackPageModel.CurrentTrial.Label;
				m_txtTrialOrValOrStep.DisplayState = m_rfc2544BackToBackPageModel.CurrentTrial.DisplayState;
				m_txtTrialOrValOrStep.Text = m_rfc2544BackToBackPageModel.CurrentTrial.Value;
				m_contTxFrame.DisplayState = m_rfc2544BackToBackPageModel.TransmittedFrames.DisplayState;
				m_contTxFrame.Text = m_rfc2544BackToBackPageModel.TransmittedFrames.Value;
				m_contRxFrame.DisplayState = m_rfc2544BackToBackPageModel.ReceivedFrames.DisplayState;
				m_contRxFrame.Text = m_rfc2544BackToBackPageModel.ReceivedFrames.Value;
				if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
				{
					m_contAsymectricRxFrame.DisplayState = m_rfc2544BackToBackPageModel.ReceivedFramesRemote.DisplayState;
					m_contAsymectricRxFrame.Text = m_rfc2544BackToBackPageModel.ReceivedFramesRemote.Value;
					m_contAsymectricTxFrame.DisplayState = m_rfc2544BackToBackPageModel.TransmittedFramesRemote.DisplayState;
					m_contAsymectricTxFrame.Text = m_rfc2544BackToBackPageModel.TransmittedFramesRemote.Value;
				}
			}
		}

		/// <summary>
		/// Maps the provider's back-to-back unit to percent, Bps (every bit and byte rate) or
		/// frames per burst; unlisted units keep percent.
		/// </summary>
		private void SetExpertModeBackToBackUnit()
		{
			SuiConversionEthernet.Rfc2544BackToBackUnit backToBackUnit = SuiConversionEthernet.Rfc2544BackToBackUnit.Rfc2544BackToBackUnitPercent;
			switch (m_rfc2544ScenarioUIElementsProvider.CurrentBackToBackRateUnit)
			{
				case SuiConversionEthernet.RfcUnits.Percent:
					backToBackUnit = SuiConversionEthernet.Rfc2544BackToBackUnit.Rfc2544BackToBackUnitPercent;
					break;
				case SuiConversionEthernet.RfcUnits.Bps:
				case SuiConversionEthernet.RfcUnits.Byteps:
				case SuiConversionEthernet.RfcUnits.Kbps:
				case SuiConversionEthernet.RfcUnits.KByteps:
				case SuiConversionEthernet.RfcUnits.Mbps:
				case SuiConversionEthernet.RfcUnits.MByteps:
				case SuiConversionEthernet.RfcUnits.Gbps:
				case SuiConversionEthernet.RfcUnits.GByteps:
					backToBackUnit = SuiConversionEthernet.Rfc2544BackToBackUnit.Rfc2544BackToBackUnitBps;
					break;
				case SuiConversionEthernet.RfcUnits.FramesPerBurst:
					backToBackUnit = SuiConversionEthernet.Rfc2544BackToBackUnit.Rfc2544BackToBackUnitFramesPerBurst;
					break;
			}
			// As with throughput, only an editable unit field is changed, and only to a unit found
			// in its list.
			if (m_isBackToBackAvailable && m_expertModeRfc2544BackToBackPageModel.RFCBackToBackResultUnit.DisplayState == DisplayState.Editable)
			{
				List<ERFC2544BackToBackUnit> unitList = m_expertModeRfc2544BackToBackPageModel.GetRFCBackToBackResultUnitList();
				int unitIndex = unitList.IndexOf((ERFC2544BackToBackUnit)backToBackUnit);
				if (unitIndex != -1 && unitIndex < unitList.Count)
				{
					m_expertModeRfc2544BackToBackPageModel.RFCBackToBackResultUnit.SelectedIndex = unitIndex;
				}
			}
		}

		/// <summary>
		/// The step list is reloaded first so that the saved step index applies to the current
		/// items; then the status row and the result rows are updated.
		/// </summary>
		private void UpdateRfc2544FrameLossControls(bool refresh)
		{
			LoadRfc2544FrameLossControls();
			SetRfc2544FrameLossControls();
			SetRfc2544FrameLossResultControls();
			if (refresh)
			{
				rfc2544ResultControl.Refresh();
			}
		}

		private void LoadRfc2544FrameLossControls()
		{
			// Copies the step items into a new read-only collection for the combo.
			List<string> stepItems = new List<string>(m_rfc2544FrameLossPageModel.GetDisplayedStep().Items);
			m_displayedStep.FillFromList(new ReadOnlyCollection<string>(stepItems));
		}

		private void SetRfc2544FrameLossControls()
		{
			m_rfcFrameLossTestStatus.DisplayState = m_rfc2544FrameLossPageModel.TestState.DisplayState;
			m_rfcFrameLossTestStatus.Text = m_rfc2544FrameLossPageModel.TestState.Value == "Idle" ? "--" : m_rfc2544FrameLossPageModel.TestState.Value;
			m_txtFrameLossDuration.DisplayState = m_rfc2544FrameLossPageModel.ElapsedTime.DisplayState;
			m_txtFrameLossDuration.Text = m_rfc2544FrameLossPageModel.ElapsedTime.Value;
			m_displayedStep.DisplayState = m_rfc2544FrameLossPageModel.GetDisplayedStep().DisplayState;
			// The saved step is applied only when steps apply and the list is non-empty, so an
			// empty list never has an index set on it.
			if (m_displayedStep.DisplayState != DisplayState.Unapplicable && m_displayedStep.Items.Count > 0)
			{
				m_displayedStep.SelectedIndex = m_displayedStepSetting.Value;
			}
			if (m_currentTest == RFC2544TestType.FrameLoss)
			{
				// The step in progress indexes the displayed step list, so the shared box shows
				// that step's value with the rate unit in its label.
				int currentStep = m_rfc2544FrameLossPageModel.CurrentStepTyped.Value;
				m_txtTrialOrValOrStep.DisplayState = m_rfc2544FrameLossPageModel.CurrentStep.DisplayState;
				string stepLabel = string.Format("{0} ({1})", m_rfc2544FrameLossPageModel.GetDisplayedStep().Label, m_rfc2544FrameLossPageModel.StringLoader.GetBandwidthUnitItem(m_rfc2544ScenarioUIElementsProvider.CurrentRateUnit));
				m_txtTrialOrValOrStep.LabelText = stepLabel;
				m_txtTrialOrValOrStep.Text = m_rfc2544FrameLossPageModel.GetDisplayedStep().Items[currentStep];
				m_contTxFrame.DisplayState = m_rfc2544FrameLossPageModel.TransmittedFrames.DisplayState;
				m_contTxFrame.Text = m_rfc2544FrameLossPageModel.TransmittedFrames.Value;
				m_contRxFrame.DisplayState = m_rfc2544FrameLossPageModel.ReceivedFrames.DisplayState;
				m_contRxFrame.Text = m_rfc2544FrameLossPageModel.ReceivedFrames.Value;
				if (m_rfc2544OverviewPageModel.DualTestStatusTyped.Value && !m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value)
				{
					m_contAsymectricRxFrame.DisplayState = m_rfc2544FrameLossPageModel.ReceivedFramesRemote.DisplayState;
					m_contAsymectricRxFrame.Text = m_rfc2544FrameLossPageModel.ReceivedFramesRemote.Value;
					m_contAsymectricTxFrame.DisplayState = m_rfc2544FrameLossPageModel.TransmittedFramesRemote.DisplayState;
					m_contAsymectricTxFrame.Text = m_rfc2544FrameLossPageModel.TransmittedFramesRemote.Value;
				}
			}
		}

		/// <summary>
		/// The setting is zero-based and the result control takes a one-based step: index 0 becomes
		/// step 1.
		/// </summary>
		protected void SetRfc2544FrameLossResultControls()
		{
			int displayedStep = m_displayedStepSetting.Value + 1;
			rfc2544ResultControl.SetRfc2544FrameLossFrameSizeResultControls(m_noOfFrame, displayedStep, speed, m_rfc2544FrameLossPageModel, m_expertModeRfc2544FrameLossPageModel, m_rfc2544OverviewPageModel, m_frameLossState);
		}

		/// <summary>
		/// Updates the latency status row and result rows, and repaints when asked to.
		/// </summary>
		private void UpdateRfc2544LatencyControls(bool refresh)
		{
			SetRfc2544LatencyControls();
			SetRfcLatencyFrameSizeResultControls();
			if (refresh)
			{
				rfc2544ResultControl.Refresh();
			}
		}

		private void SetRfc2544LatencyControls()
		{
			m_rfcLatencyTestStatus.DisplayState = m_rfc2544LatencyPageModel.TestState.DisplayState;
			// Idle is again shown as "--". Latency has no frame boxes, only the trial number.
			m_rfcLatencyTestStatus.Text = m_rfc2544LatencyPageModel.TestState.Value == "Idle" ? "--" : m_rfc2544LatencyPageModel.TestState.Value;
			m_txtLatencyDuration.DisplayState = m_rfc2544LatencyPageModel.ElapsedTime.DisplayState;
			m_txtLatencyDuration.Text = m_rfc2544LatencyPageModel.ElapsedTime.Value;
			if (m_currentTest == RFC2544TestType.Latency)
			{
				m_txtTrialOrValOrStep.LabelText = m_rfc2544LatencyPageModel.CurrentTrial.Label;
				m_txtTrialOrValOrStep.DisplayState = m_rfc2544LatencyPageModel.CurrentTrial.DisplayState;
				m_txtTrialOrValOrStep.Text = m_rfc2544LatencyPageModel.CurrentTrial.Value;
			}
		}

		/// <summary>
		/// Passes the mode and unit setting objects themselves rather than their values, so the
		/// result control reads whatever is currently saved.
		/// </summary>
		protected void SetRfcLatencyFrameSizeResultControls()
		{
			rfc2544ResultControl.SetRfc2544LatencyFrameSizeResultControls(m_noOfFrame, m_latencyrfcResultMode, speed, m_rfcLatencyResultUnit, m_rfc2544LatencyPageModel, m_expertModeRfc2544LatencyPageModel, m_rfc2544OverviewPageModel, m_latencyState);
		}

		/// <summary>
		/// Setup order matters: models first, then the settings and enabled flags, the requests,
		/// the unit and mode tables, the base initialization, the frame rows, the provider, and
		/// finally the first fill.
		/// </summary>
		protected override void OnInitializeView()
		{
			GetPageModels();
			// Saved settings shared through the setting manager, looked up by name.
			m_displayedStepSetting = (SuiSetting<int>)base.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Rfc2544FrameLoss_DisplayedStep");
			m_rfcFrameLossResultUnit = (SuiSetting<int>)base.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Rfc2544FrameLoss_ResultUnit");
			// The frame loss result unit is forced back to its first value each time the view
			// opens.
			m_rfcFrameLossResultUnit.Value = 0;
			// The enabled flags are read once here and stay fixed for the page's lifetime.
			m_isThroughputAvailable = m_rfc2544OverviewPageModel.ThroughputStatusTyped.Value;
			m_isBackToBackAvailable = m_rfc2544OverviewPageModel.BackToBackStatusTyped.Value;
			m_isFrameLossAvailable = m_rfc2544OverviewPageModel.FrameLossStatusTyped.Value;
			m_isLatencyAvailable = m_rfc2544OverviewPageModel.LatencyStatusTyped.Value;
			// Only the models of available sub-tests are requested. Dispose releases exactly the
			// same set, so both methods must test the same flags.
			RequestPageModels();
			// The unit and mode tables, and their settings, are assigned before
			// base.OnInitializeView, ahead of any use by LoadStrings or RegisterForEvents.
			m_latencyrfcResultUnitAvailable = new SuiConversionEthernet.RfcLatencyResultsUnits[2];
			m_latencyrfcResultUnitAvailable[0] = SuiConversionEthernet.RfcLatencyResultsUnits.µs;
			m_latencyrfcResultUnitAvailable[1] = SuiConversionEthernet.RfcLatencyResultsUnits.ms;
			m_rfcLatencyResultUnit = (SuiSetting<int>)base.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Rfc2544Latency_ResultUnit");
			m_latencyrfcResultModeAvailable = new SuiConversionEthernet.Rfc2544LatencyMode[2];
			m_latencyrfcResultModeAvailable[0] = SuiConversionEthernet.Rfc2544LatencyMode.Rfc2544LatencyModeCutThrough;
			m_latencyrfcResultModeAvailable[1] = SuiConversionEthernet.Rfc2544LatencyMode.Rfc2544LatencyModeStoreAndForward;
			m_latencyrfcResultMode = (SuiSetting<int>)base.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Rfc2544Latency_Mode");
			base.OnInitializeView();
			// Convert.ToInt32 turns the model's frame size quantity into the row count;
			// CreateFrameControls has to run before any result setter uses m_noOfFrame.
			m_noOfFrame = Convert.ToInt32(m_rfc2544OverviewPageModel.UserFrameSizeQuantity.Value);
			rfc2544ResultControl.CreateFrameControls(m_noOfFrame);
			// The provider comes from the scenario model provider; every later unit and speed
			// lookup goes through it.
			m_rfc2544ScenarioUIElementsProvider = ((IProtocolModelProviderProvider)base.PageModelProvider).GetModelProvider<IRfc2544ScenarioModelProvider>().ScenarioUIElementsProvider;
			UpdateTextControls();
			IGlobalizationServices globalizationServices = base.WorkContext.Services.GetService<IGlobalizationServices>();
			// For each disabled sub-test, the result control's bar gets that test's title text.
			if (!m_isThroughputAvailable)
			{
				rfc2544ResultControl.ThroughputBarText = globalizationServices.GetString(LanguageRfc.ID, "Rfc.Title.FTB200.Rfc2544Throughput");
			}
			if (!m_isBackToBackAvailable)
			{
				rfc2544ResultControl.BacktoBackBarText = globalizationServices.GetString(LanguageRfc.ID, "Rfc.Title.FTB200.Rfc2544BackToBack");
			}
			if (!m_isFrameLossAvailable)
			{
				rfc2544ResultControl.FrameLossBarText = globalizationServices.GetString(LanguageRfc.ID, "Rfc.Title.FTB200.Rfc2544FrameLoss");
			}
			if (!m_isLatencyAvailable)
			{
				rfc2544ResultControl.LatencyBarText = globalizationServices.GetString(LanguageRfc.ID, "Rfc.Title.FTB200.Rfc2544Latency");
			}
		}
	}
}
