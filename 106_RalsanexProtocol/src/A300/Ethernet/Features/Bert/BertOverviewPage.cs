/*
 * Edits a BERT test setup on one WinForms page: framing, transmit rate and unit, test pattern,
 * pass/fail verdict threshold, service disruption values and test timer. OnInitializeView first
 * fetches and requests seven shared page models and gets the scenario UI elements provider. It
 * then builds the virtual keyboards and copies every model value into the controls. After that,
 * changes flow two ways. ModelChanged events run Load/Set pairs that refill and reselect controls,
 * while the combo and checkbox handlers write the user's choices back into the models. Port speed
 * and rate unit come from the provider and are cached for transmit-rate conversion, and Dispose
 * releases every model that was requested.
 */
using System;
using System.ComponentModel;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using Ralsanex.Protocol.Design.UI;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Pattern.Presentation;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Sdt.Presentation;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;


using DurationFormatType = Ralsanex.Kernos.UI.Framework.TextInput.DurationFormatType;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Bert
{
    /// <summary>
    /// The page is hidden from the designer toolbox. It is a ProtocolPage whose controls are bound
    /// by hand to several page models rather than through data binding.
    /// </summary>
    [ToolboxItem(false)]
    public class BertOverviewPage : ProtocolPage
    {
        /// <summary>
        /// The preset list is passed only to the rate-mode bit error threshold keyboard, when
        /// ResetBERThresholdKeyboard first creates it.
        /// </summary>
        private readonly PresetRates m_thresholdPresets = new PresetRates();
        /// <summary>
        /// The count-mode threshold keyboard is created on first need and reused afterwards. On
        /// later calls only its Min and Max settings are overwritten.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_bitErrorThresholdCountSettings;
        /// <summary>
        /// The rate-mode threshold keyboard follows the same lifecycle as the count keyboard, but
        /// it is attached to m_expThresold instead of m_txtThresold.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_bitErrorThresholdRateSettings;
        private ExpertModeBertPageModel m_expertModeBertPageModel;
        private ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// This field stays null until SetVirtualKeyboard runs, so ResetFrameSizeMinMaxRanges does
        /// nothing before then.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_frameSizeSettings;
        private IGlobalizationServices m_globalizationServices;
        private PatternPageModel m_patternPageModel;
        private EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// This provider supplies the current port speed, the current rate unit and the list of
        /// selectable rate units. RegisterForEvents, UnregisterForEvents and UpdateTextControls
        /// test it for null before using it.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;
        private SdtConfigurationPageModel m_sdtConfigurationPageModel;
        /// <summary>
        /// The SDT threshold keyboard is kept so that ResetSdtThresholddMixMaxRanges can move its
        /// minimum when the no-traffic time changes.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_sdtThresholdSettings;
        private TestConfigurationPageModel m_testConfigurationPageModel;
        private TrafficStreamPageModel m_trafficStreamPageModel;
        /// <summary>
        /// The transmit rate keyboard is kept so that its range can follow changes in port speed
        /// and rate unit.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_transmitRateSettings;
        /// <summary>
        /// Every Validate* callback goes through this validator. It is created with the page's
        /// ClientExceptionHandler.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator;
        /// <summary>
        /// This field caches the provider's CurrentSpeed, cast to PortSpeed. It holds the enum
        /// default until UpdatePortSpeed first runs, and every transmit-rate GetValue, GetMin,
        /// GetMax and validation call reads it.
        /// </summary>
        private PortSpeed portSpeed;

        /// <summary>
        /// The constructor only creates the controls. Page models, services and keyboards are not
        /// available until OnInitializeView.
        /// </summary>
        public BertOverviewPage()
        {
            InitializeComponent();
        }

        #region Base Class

        /// <summary>
        /// Only the user-editable controls are registered; group boxes and labels are not. The base
        /// registration runs after these.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            base.RegisterControl(m_cbIpUdpLayer);
            base.RegisterControl(m_txtFrameSize);
            base.RegisterControl(m_txtTransmitRate);
            base.RegisterControl(m_cbTestPattern);
            base.RegisterControl(m_editUserPattern);
            base.RegisterControl(m_chkInvert);
            base.RegisterControl(m_cbTestTimer);
            base.RegisterControl(m_timeEditorDuration);
            base.RegisterControl(m_cbPassFailVerdict);
            base.RegisterControl(m_txtThresold);
            base.RegisterControl(m_expThresold);
            base.RegisterControl(m_cbRateUnit);
            base.RegisterControl(m_txtSdtNoTrafficTime);
            base.RegisterControl(m_txtSdtThreshold);

            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // Invalidate marks the page dirty and Update paints it at once, so the page redraws
            // before handlers are attached.
            Invalidate();
            Update();

            // Provider events are attached only when a provider exists. The matching detach in
            // UnregisterForEvents uses the same test.
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged += m_scenarioUIElementsProvider_SpeedElementChanged;
                m_scenarioUIElementsProvider.RateUnitElementChanged += m_scenarioUIElementsProvider_RateUnitElementChanged;
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged += m_scenarioUIElementsProvider_RateUnitElementCollectionChanged;
            }

            m_patternPageModel.ModelChanged += m_patternPageModel_ModelChanged;
            m_testConfigurationPageModel.ModelChanged += m_testConfigurationPageModel_ModelChanged;
            m_expertModeBertPageModel.ModelChanged += m_expertModeBertPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged += m_expertModePageModel_ModelChanged;
            m_sdtConfigurationPageModel.ModelChanged += m_sdtConfigurationPageModel_ModelChanged;
            m_trafficStreamPageModel.ModelChanged += m_trafficStreamPageModel_ModelChanged;
            // With expert mode on, all four criteria flags are forced true. This matches what the
            // verdict handler sets when the user picks a count or rate threshold.
            if (m_expertModePageModel.ExpertModeStatusTyped.Value)
            {
                m_expertModeBertPageModel.PortCriteriaStatusTyped.Value = true;
                m_expertModeBertPageModel.PatternCriteriaStatusTyped.Value = true;
                m_expertModeBertPageModel.EthernetCriteriaStatusTyped.Value = true;
                m_expertModeBertPageModel.SdtCriteriaStatusTyped.Value = true;
            }
        }

        /// <summary>
        /// This mirrors RegisterForEvents handler for handler. It leaves the criteria flags as they
        /// are.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged -= m_scenarioUIElementsProvider_SpeedElementChanged;
                m_scenarioUIElementsProvider.RateUnitElementChanged -= m_scenarioUIElementsProvider_RateUnitElementChanged;
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged -= m_scenarioUIElementsProvider_RateUnitElementCollectionChanged;
            }

            m_patternPageModel.ModelChanged -= m_patternPageModel_ModelChanged;
            m_testConfigurationPageModel.ModelChanged -= m_testConfigurationPageModel_ModelChanged;
            m_expertModeBertPageModel.ModelChanged -= m_expertModeBertPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged -= m_expertModePageModel_ModelChanged;
            m_sdtConfigurationPageModel.ModelChanged -= m_sdtConfigurationPageModel_ModelChanged;
            m_trafficStreamPageModel.ModelChanged -= m_trafficStreamPageModel_ModelChanged;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The list of available units changed, so the combo is refilled and reselected from the
        /// provider's RateUnitIndex.
        /// </summary>
        private void m_scenarioUIElementsProvider_RateUnitElementCollectionChanged(object sender, EventArgs e)
        {
            FillRateUnit();
        }

        /// <summary>
        /// The selected unit changed, so the transmit-rate text, label suffix and keyboard range
        /// are recomputed in the new unit.
        /// </summary>
        private void m_scenarioUIElementsProvider_RateUnitElementChanged(object sender, EventArgs e)
        {
            UpdateDependentControls();
        }

        /// <summary>
        /// The cached speed must be refreshed first, because UpdateDependentControls formats the
        /// rate and sets the ranges from portSpeed.
        /// </summary>
        private void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, EventArgs e)
        {
            UpdatePortSpeed();
            UpdateDependentControls();
        }

        /// <summary>
        /// This renders the model's transmit rate for the cached port speed and the provider's
        /// current unit. It then rewrites the label's unit suffix and moves the keyboard's Min and
        /// Max to the same speed and unit, so the text, label and accepted range stay consistent.
        /// </summary>
        private void UpdateDependentControls()
        {
            m_txtTransmitRate.Text = m_trafficStreamPageModel.TransmitRate.GetValue(portSpeed,
                                                                                    m_scenarioUIElementsProvider.
                                                                                        CurrentRateUnit);
            setTransmitRateLabel();
            ResetTransmitRateMinMaxRanges();
        }

        /// <summary>
        /// LoadTestControls appends a Disabled entry after the model's duration items, so the last
        /// combo index means "timer off". Every other index maps one-to-one onto DurationItems.
        /// </summary>
        private void m_cbTestTimer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // With three duration items the combo holds four entries, and index 3 disables the
                // timer.
                if (m_cbTestTimer.SelectedIndex == m_cbTestTimer.Items.Count - 1)
                {
                    m_testConfigurationPageModel.TimerDisable.SendAction();
                    m_testConfigurationPageModel.DurationStatus.Value = false;
                }
                else
                {
                    // The status is set true before TimerEnable is sent and before the duration
                    // index is chosen. The disable branch sends its action first and clears the
                    // status afterwards.
                    m_testConfigurationPageModel.DurationStatus.Value = true;
                    m_testConfigurationPageModel.TimerEnable.SendAction();
                    m_testConfigurationPageModel.DurationItems.SelectedIndex = m_cbTestTimer.SelectedIndex;
                }
            }
            catch (Exception exception)
            {
                // Model failures are passed to the page's exception handler, so the exception does
                // not escape the WinForms event.
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// A negative index means nothing is selected, and nothing is written. Only the provider is
        /// updated here; the rate text and label are refreshed by
        /// m_scenarioUIElementsProvider_RateUnitElementChanged.
        /// </summary>
        private void m_cbRateUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int selectedIndex = m_cbRateUnit.SelectedIndex;
            if (selectedIndex < 0)
            {
                return;
            }

            m_scenarioUIElementsProvider.RateUnitIndex = selectedIndex;
        }

        /// <summary>
        /// Item order comes from LoadExpertModeControls: index 0 is count, 1 is rate and 2 is
        /// disabled. The last index turns expert mode and all four criteria off. Any other index
        /// turns them on and sets the threshold unit.
        /// </summary>
        private void m_cbPassFailVerdict_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // With the three items built by LoadExpertModeControls, this branch runs for index
                // 2.
                if (m_cbPassFailVerdict.SelectedIndex == m_cbPassFailVerdict.Items.Count - 1)
                {
                    m_expertModeBertPageModel.PortCriteriaStatusTyped.Value = false;
                    m_expertModeBertPageModel.PatternCriteriaStatusTyped.Value = false;
                    m_expertModeBertPageModel.EthernetCriteriaStatusTyped.Value = false;
                    m_expertModePageModel.ExpertModeStatusTyped.Value = false;
                    m_expertModeBertPageModel.SdtCriteriaStatusTyped.Value = false;
                }
                else
                {
                    m_expertModePageModel.ExpertModeStatusTyped.Value = true;
                    m_expertModeBertPageModel.PortCriteriaStatusTyped.Value = true;
                    m_expertModeBertPageModel.PatternCriteriaStatusTyped.Value = true;
                    m_expertModeBertPageModel.EthernetCriteriaStatusTyped.Value = true;
                    m_expertModeBertPageModel.SdtCriteriaStatusTyped.Value = true;

                    // rate threshold selected
                    if (m_cbPassFailVerdict.SelectedIndex == 1)
                        m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value = ThresholdUnit.ThresholdUnitRate;
                    // count threshold selected
                    else
                        m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value = ThresholdUnit.ThresholdUnitCount;
                }
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// The combo is filled from TestPattern.Items, so the combo index is used directly as the
        /// model index.
        /// </summary>
        private void m_cbTestPattern_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_patternPageModel.TestPattern.SelectedIndex = m_cbTestPattern.SelectedIndex;
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// The combo holds the Max and Min strings of the layer-status property for the current IP
        /// version. IPVersion index 1 selects the IPv6 property, so the chosen string goes back
        /// into the property it came from.
        /// </summary>
        private void m_cbIpUdpLayer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                if (m_portPageModel.IPVersion.SelectedIndex == 1)
                {
                    m_trafficStreamPageModel.IpV6LayerStatus.Value = (String) m_cbIpUdpLayer.SelectedItem;
                }
                else
                {
                    m_trafficStreamPageModel.IpLayerStatus.Value = (String) m_cbIpUdpLayer.SelectedItem;
                }
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        /// <summary>
        /// The check state is copied into InvertPattern. When SetPatternControls sets Checked to a
        /// different value, this handler also fires and writes that same value back.
        /// </summary>
        private void m_chkInvert_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                m_patternPageModel.InvertPattern.Value = m_chkInvert.Checked ? m_chkInvert.Checked : m_chkInvert.Checked;
            }
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
        }

        #endregion

        #region Model_Events

        /// <summary>
        /// A traffic stream change reloads the IP layer items, reselects them, refreshes the rate
        /// and frame size, and resets the rate range.
        /// </summary>
        private void m_trafficStreamPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTrafficStreamControls();
        }

        private void m_patternPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdatePatternControls();
        }

        private void m_testConfigurationPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTestControls();
        }

        /// <summary>
        /// A threshold unit change can swap which threshold text box is visible. It can also change
        /// which keyboard that box needs, so the verdict combo and keyboard are refreshed as well.
        /// </summary>
        private void m_expertModeBertPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateExpertModeBertControls();
        }

        /// <summary>
        /// Only the verdict combo is refreshed here. The SDT and threshold boxes are refreshed
        /// through their own models' events.
        /// </summary>
        private void m_expertModePageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateExpertModeControls();
        }

        private void m_sdtConfigurationPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateSdtConfigurationControls();
        }

        #endregion

        #region Updating_Controls

        /// <summary>
        /// This dereferences the provider without a null test. UpdateTextControls calls it only
        /// after its own null test.
        /// </summary>
        private void UpdatePortSpeed()
        {
            portSpeed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
        }

        /// <summary>
        /// Load clears and refills the IP layer items before Set selects one of them. The
        /// transmit-rate range is reset last.
        /// </summary>
        private void UpdateTrafficStreamControls()
        {
            LoadTrafficStreamControls();
            SetTrafficStreamControls();
            ResetTransmitRateMinMaxRanges();
        }

        /// <summary>
        /// The pattern list must be filled before SetPatternControls assigns SelectedIndex, or the
        /// index would point past the items.
        /// </summary>
        private void UpdatePatternControls()
        {
            LoadPatternControls();
            SetPatternControls();
        }

        /// <summary>
        /// Load appends the Disabled entry that SetTestControls selects when the duration status is
        /// false.
        /// </summary>
        private void UpdateTestControls()
        {
            LoadTestControls();
            SetTestControls();
        }

        /// <summary>
        /// Visibility of the two threshold boxes is set first. The verdict combo is then rebuilt
        /// and reselected, and finally the keyboard for the current unit is created or has its
        /// range updated.
        /// </summary>
        private void UpdateExpertModeBertControls()
        {
            SetExpertModeBertControls();
            LoadExpertModeControls();
            SetExpertModeControls();
            ResetBERThresholdKeyboard();
        }

        private void UpdateExpertModeControls()
        {
            LoadExpertModeControls();
            SetExpertModeControls();
        }

        private void UpdateSdtConfigurationControls()
        {
            SetSdtConfigurationControls();
        }

        /// <summary>
        /// With expert mode off, both SDT boxes become Unapplicable and keep their old text.
        /// Otherwise they take the model's display states and show values divided by 1000: a
        /// threshold of 50000 displays through the ###0.00 mask from 50, and a no-traffic time of
        /// 2500 shows 2.5.
        /// </summary>
        private void SetSdtConfigurationControls()
        {
            if (!m_expertModePageModel.ExpertModeStatusTyped.Value)
            {
                m_txtSdtThreshold.DisplayState = DisplayState.Unapplicable;
                m_txtSdtNoTrafficTime.DisplayState = DisplayState.Unapplicable;
                return;
            }

            m_txtSdtThreshold.DisplayState = m_sdtConfigurationPageModel.SdtThreshold.DisplayState;
            m_txtSdtThreshold.Text = ReturnSDTThreshold(Convert.ToDouble(m_sdtConfigurationPageModel.SdtThreshold.Value));
            m_txtSdtNoTrafficTime.DisplayState = m_sdtConfigurationPageModel.SdtNoTrafficTime.DisplayState;
            m_txtSdtNoTrafficTime.Text = ReturnMilliSeconds(Convert.ToDouble(m_sdtConfigurationPageModel.SdtNoTrafficTime.Value)).ToString();

            // The threshold's minimum depends on the no-traffic time just displayed, so it is
            // recomputed here.
            ResetSdtThresholddMixMaxRanges();
        }

        /// <summary>
        /// This divides by 1000; for example, 2500 becomes 2.5. The page uses it to scale SDT model
        /// values and ranges down for display and keyboard input.
        /// </summary>
        private double ReturnMilliSeconds(double val)
        {
            return val/1000;
        }

        /// <summary>
        /// This divides by 1000 and formats the result with the ###0.00 mask. For example, 12345
        /// becomes 12.345 before formatting.
        /// </summary>
        private string ReturnSDTThreshold(double val)
        {
            var mask = new DoubleMaskFormatter("###0.00");
            double convertedVal = val/1000;
            return mask.GetString(convertedVal);
        }

        /// <summary>
        /// The order is fixed as count, rate, disabled. The verdict handler and
        /// SetExpertModeControls rely on indexes 0, 1 and 2 matching that order.
        /// </summary>
        private void LoadExpertModeControls()
        {
            List<string> thresholdCriteria = new List<string>(3);
            thresholdCriteria.Add(
                m_expertModeBertPageModel.StringLoader.GetVerdictThresholdItem(
                    PassFailVerdict.BitErrorCount.ToString()));
            thresholdCriteria.Add(
                m_expertModeBertPageModel.StringLoader.GetVerdictThresholdItem(
                    PassFailVerdict.BitErrorRate.ToString()));
            thresholdCriteria.Add(
                m_expertModeBertPageModel.StringLoader.GetVerdictThresholdItem(
                    PassFailVerdict.Disabled.ToString()));
            m_cbPassFailVerdict.FillFromList(new ReadOnlyCollection<string>(thresholdCriteria));
        }

        /// <summary>
        /// Expert mode off selects index 2 (disabled). Otherwise the rate unit selects 1 and any
        /// other unit selects 0.
        /// </summary>
        private void SetExpertModeControls()
        {
            if (!m_expertModePageModel.ExpertModeStatusTyped.Value)
                m_cbPassFailVerdict.SelectedIndex = 2;
            else
            {
                var thresholdUnitC = m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value == ThresholdUnit.ThresholdUnitRate ? 1 : 0;
                m_cbPassFailVerdict.SelectedIndex = thresholdUnitC;
            }
        }

        /// <summary>
        /// m_txtThresold and m_expThresold share one position and one label. Only the box for the
        /// current unit takes the model's display state and value, and the other is marked
        /// Unsupported. With expert mode off, both are Unapplicable.
        /// </summary>
        private void SetExpertModeBertControls()
        {
            if (!m_expertModePageModel.ExpertModeStatusTyped.Value)
            {
                m_txtThresold.DisplayState = DisplayState.Unapplicable;
                m_expThresold.DisplayState = DisplayState.Unapplicable;
            }
            else if (m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value == ThresholdUnit.ThresholdUnitRate)
            {
                m_txtThresold.DisplayState = DisplayState.Unsupported;
                m_expThresold.DisplayState = m_expertModeBertPageModel.BitErrorThreshold.DisplayState;

                m_expThresold.Text = m_expertModeBertPageModel.BitErrorThreshold.Value;
            }
            else
            {
                m_expThresold.DisplayState = DisplayState.Unsupported;
                m_txtThresold.DisplayState = m_expertModeBertPageModel.BitErrorThreshold.DisplayState;

                m_txtThresold.Text = m_expertModeBertPageModel.BitErrorThreshold.Value;
            }
        }

        /// <summary>
        /// The items are rebuilt from scratch each time, Max first and then Min, from the IPv6
        /// property when IPVersion index is 1 and from the IPv4 property otherwise.
        /// </summary>
        private void LoadTrafficStreamControls()
        {
            m_cbIpUdpLayer.Items.Clear();

            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                m_cbIpUdpLayer.Items.Add(m_trafficStreamPageModel.IpV6LayerStatus.Max);
                m_cbIpUdpLayer.Items.Add(m_trafficStreamPageModel.IpV6LayerStatus.Min);
            }
            else
            {
                m_cbIpUdpLayer.Items.Add(m_trafficStreamPageModel.IpLayerStatus.Max);
                m_cbIpUdpLayer.Items.Add(m_trafficStreamPageModel.IpLayerStatus.Min);
            }
        }

        /// <summary>
        /// SafeSelectedItem selects the model's current string among the two items loaded just
        /// before. The frame size range is updated before its text is set.
        /// </summary>
        private void SetTrafficStreamControls()
        {
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                m_cbIpUdpLayer.DisplayState = m_trafficStreamPageModel.IpV6LayerStatus.DisplayState;
                m_cbIpUdpLayer.SafeSelectedItem = m_trafficStreamPageModel.IpV6LayerStatus.Value;
            }
            else
            {
                m_cbIpUdpLayer.DisplayState = m_trafficStreamPageModel.IpLayerStatus.DisplayState;
                m_cbIpUdpLayer.SafeSelectedItem = m_trafficStreamPageModel.IpLayerStatus.Value;
            }

            ResetFrameSizeMinMaxRanges();
            m_txtTransmitRate.DisplayState = m_trafficStreamPageModel.TransmitRate.DisplayState;
            m_txtTransmitRate.Text = m_trafficStreamPageModel.TransmitRate.GetValue(portSpeed,
                                                                                    m_scenarioUIElementsProvider.
                                                                                        CurrentRateUnit);
            m_txtFrameSize.DisplayState = m_trafficStreamPageModel.FrameSize.DisplayState;
            m_txtFrameSize.Text = m_trafficStreamPageModel.FrameSize.Value;
        }

        /// <summary>
        /// The user pattern box takes its display state from CurrentUserPatternIndex but its text
        /// from UserPattern.
        /// </summary>
        private void SetPatternControls()
        {
            m_cbTestPattern.DisplayState = m_patternPageModel.TestPattern.DisplayState;
            m_cbTestPattern.SelectedIndex = m_patternPageModel.TestPattern.SelectedIndex;
            m_editUserPattern.DisplayState = m_patternPageModel.CurrentUserPatternIndex.DisplayState;
            m_editUserPattern.Text = m_patternPageModel.UserPattern.Value;
            m_chkInvert.DisplayState = m_patternPageModel.InvertPattern.DisplayState;
            m_chkInvert.Checked = m_patternPageModel.InvertPattern.Value;
        }

        private void LoadPatternControls()
        {
            m_cbTestPattern.FillFromList(m_patternPageModel.TestPattern.Items);
        }

        /// <summary>
        /// A false DurationStatus selects the appended Disabled entry. Otherwise the model's
        /// duration index is used unchanged.
        /// </summary>
        private void SetTestControls()
        {
            m_cbTestTimer.DisplayState = m_testConfigurationPageModel.DurationItems.DisplayState;
            if (!m_testConfigurationPageModel.DurationStatus.Value)
                m_cbTestTimer.SelectedIndex = m_cbTestTimer.Items.Count - 1;
            else
                m_cbTestTimer.SelectedIndex = m_testConfigurationPageModel.DurationItems.SelectedIndex;
            m_timeEditorDuration.DisplayState = m_testConfigurationPageModel.Duration.DisplayState;
            m_timeEditorDuration.Text = m_testConfigurationPageModel.Duration.Value;
        }

        /// <summary>
        /// Disabled is added after the model's items, which makes it the last entry that the timer
        /// handler tests for.
        /// </summary>
        private void LoadTestControls()
        {
            m_cbTestTimer.FillFromList(m_testConfigurationPageModel.DurationItems.Items);
            m_cbTestTimer.Items.Add(m_testConfigurationPageModel.StringLoader.Disabled);
        }

        /// <summary>
        /// Control labels come from the models, and group titles come from globalization string
        /// IDs. The transmit rate label is built separately because it carries the current unit.
        /// </summary>
        protected override void LoadStrings()
        {
            // The IP layer label is taken from IpLayerStatus whichever IP version is selected.
            m_cbIpUdpLayer.LabelText = m_trafficStreamPageModel.IpLayerStatus.Label;
            m_txtFrameSize.LabelText = m_trafficStreamPageModel.FrameSize.Label;
            m_cbTestPattern.LabelText = m_patternPageModel.TestPattern.Label;
            m_chkInvert.Text = m_patternPageModel.InvertPattern.Label;
            m_txtThresold.LabelText = m_expertModeBertPageModel.BitErrorThreshold.Label;
            // Both threshold boxes get the same label because only one of them is visible at a
            // time.
            m_expThresold.LabelText = m_expertModeBertPageModel.BitErrorThreshold.Label;
            m_cbTestTimer.LabelText = m_testConfigurationPageModel.DurationItems.Label;
            m_cbPassFailVerdict.LabelText = m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Label;
            m_cbRateUnit.LabelText = m_trafficStreamPageModel.StringLoader.RateUnit;
            m_txtSdtThreshold.LabelText = m_sdtConfigurationPageModel.SdtThreshold.Label;
            m_txtSdtNoTrafficTime.LabelText = m_sdtConfigurationPageModel.SdtNoTrafficTime.Label;

            m_gbFraming.Text = m_globalizationServices.GetString(LanguageDesign.ID, "Design.Common.Framing");
            m_gbTransmit.Text = m_globalizationServices.GetString(LanguageStream.ID,
                                                                  "Stream.Title.Stream.Abbreviate.Transmission");
            m_gbPassFailVerdict.Text = m_globalizationServices.GetString(LanguageSdt.ID, "Sdt.PassFailVerdict");
            m_gbServiceDisruption.Text = m_globalizationServices.GetString(LanguageSdt.ID, "Sdt.SDTPage.Title");
            m_gbBer.Text = m_globalizationServices.GetString(LanguageSdt.ID, "Sdt.SdtBertTitle");
            m_gbTestTimer.Text = m_globalizationServices.GetString(LanguageDesign.ID, "Design.Common.TestTimer");
            m_lblUserDefinedTime.Text = m_globalizationServices.GetString(LanguageDesign.ID, "Design.Common.Duration");
            setTransmitRateLabel();
        }

        /// <summary>
        /// With a model label "Tx Rate" and a unit text "%", this produces "Tx Rate (%)". It is
        /// rerun whenever the rate unit or speed changes.
        /// </summary>
        private void setTransmitRateLabel()
        {
            m_txtTransmitRate.LabelText = string.Format("{0} ({1})", m_trafficStreamPageModel.TransmitRate.Label,
                                                        m_trafficStreamPageModel.StringLoader.GetBandwidthUnitItem(
                                                            m_scenarioUIElementsProvider.CurrentRateUnit));
        }

        /// <summary>
        /// The unit list comes from the provider and is then reselected from the provider's stored
        /// index, so the combo mirrors the provider's state.
        /// </summary>
        private void FillRateUnit()
        {
            m_cbRateUnit.FillFromList(m_scenarioUIElementsProvider.GetAvailableRateUnit());
            m_cbRateUnit.SelectedIndex = m_scenarioUIElementsProvider.RateUnitIndex;
        }

        /// <summary>
        /// Each model is looked up by its type with ID 1. The direct casts throw
        /// InvalidCastException if the provider returns a different type.
        /// </summary>
        private void GetPageModels()
        {
            m_trafficStreamPageModel =
                (TrafficStreamPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof (TrafficStreamPageModel), 1));
            m_patternPageModel =
                (PatternPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof (PatternPageModel), 1));
            m_testConfigurationPageModel =
                (TestConfigurationPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof (TestConfigurationPageModel), 1));
            m_expertModeBertPageModel =
                (ExpertModeBertPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof (ExpertModeBertPageModel), 1));
            m_expertModePageModel =
                (ExpertModePageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof (ExpertModePageModel), 1));
            m_portPageModel =
                (EthernetPortPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof (EthernetPortPageModel), 1));
            m_sdtConfigurationPageModel =
                (SdtConfigurationPageModel)
                PageModelProvider.GetPageModel(new PageModelID(typeof (SdtConfigurationPageModel), 1));
        }

        /// <summary>
        /// Each Request here is matched by a Release in Dispose, which also covers the port model.
        /// </summary>
        private void RequestPageModels()
        {
            m_patternPageModel.Request();
            m_testConfigurationPageModel.Request();
            m_expertModeBertPageModel.Request();
            m_sdtConfigurationPageModel.Request();
            m_expertModePageModel.Request();
            m_portPageModel.Request();
            m_trafficStreamPageModel.Request();
        }

        /// <summary>
        /// This is the full refresh run once from OnInitializeView. Provider-based work runs only
        /// when a provider exists, with the port speed read before the rate is formatted. The model
        /// groups follow, and expert mode runs before the BERT threshold, which reloads the verdict
        /// combo again.
        /// </summary>
        private void UpdateTextControls()
        {
            if (m_scenarioUIElementsProvider != null)
            {
                UpdatePortSpeed();
                UpdateDependentControls();
                FillRateUnit();
            }

            UpdateTrafficStreamControls();
            UpdateSdtConfigurationControls();
            UpdateExpertModeControls();
            UpdateExpertModeBertControls();
            UpdateTestControls();
            UpdatePatternControls();
        }

        /// <summary>
        /// The entered frame size is checked against the model's current Min and Max.
        /// </summary>
        private void ValidateFrameSize(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.FrameSize, ref textInputValidationArgs,
                                                    m_trafficStreamPageModel.FrameSize.Min,
                                                    m_trafficStreamPageModel.FrameSize.Max);
        }

        /// <summary>
        /// The entered rate is checked in the cached port speed and the provider's current rate
        /// unit, the same pair used to display it.
        /// </summary>
        private void ValidateTransmitRate(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.TransmitRate, ref textInputValidationArgs,
                                                    portSpeed,
                                                    m_scenarioUIElementsProvider.CurrentRateUnit);
        }


        private void ValidateDuration(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_testConfigurationPageModel.Duration, ref textInputValidationArgs,
                                                    m_testConfigurationPageModel.Duration.Min,
                                                    m_testConfigurationPageModel.Duration.Max);
        }

        /// <summary>
        /// Entered values are in display scale, so they are multiplied by 1000 back to model scale,
        /// while the bounds are divided by 1000. An entry of 2.5 is checked as "2500", and a model
        /// Min of 1000 appears as the bound 1.
        /// </summary>
        private void ValidateSdtNoTrafficTime(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_sdtConfigurationPageModel.SdtNoTrafficTime,
                                                    ref textInputValidationArgs,
                                                    Convert.ToString(Convert.ToDouble(textInputValidationArgs.EnteredValue)*1000),
                                                    ReturnMilliSeconds(
                                                        Convert.ToDouble(m_sdtConfigurationPageModel.SdtNoTrafficTime.Min)).
                                                        ToString(),
                                                    ReturnMilliSeconds(
                                                        Convert.ToDouble(m_sdtConfigurationPageModel.SdtNoTrafficTime.Max)).
                                                        ToString());
        }

        /// <summary>
        /// This uses a different overload: the value scaled by 1000 plus a message. The message is
        /// built from the localized ThresholdMessage, the current dynamic minimum, the localized
        /// "and" and the formatted maximum, with InvalidValue as the second message.
        /// </summary>
        private void ValidateSdtThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_sdtConfigurationPageModel.SdtThreshold,
                                                    Convert.ToString(Convert.ToDouble(textInputValidationArgs.EnteredValue)*1000),
                                                    ref textInputValidationArgs,
                                                    m_globalizationServices.GetString(LanguageSdt.ID, "Sdt.ThresholdMessage") + SetSDTThresholdMinRange() + " " + 
                                                    m_globalizationServices.GetString(LanguageSdt.ID, "Sdt.And") + " " + ReturnSDTThreshold(Convert.ToDouble(m_sdtConfigurationPageModel.SdtThreshold.Max)),
                                                    m_globalizationServices.GetString(LanguageSdt.ID, "Sdt.InvalidValue"));
        }


        /// <summary>
        /// User pattern input is bounded by the model's Min and Max strings.
        /// </summary>
        private void ValidateUserPattern(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_patternPageModel.UserPattern, ref textInputValidationArgs,
                                                    m_patternPageModel.UserPattern.Min,
                                                    m_patternPageModel.UserPattern.Max);
        }

        /// <summary>
        /// The same validator serves both threshold boxes. It reads BitErrorThreshold's current Min
        /// and Max, whichever unit is active.
        /// </summary>
        private void ValidateBitErrorThreshold(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_expertModeBertPageModel.BitErrorThreshold,
                                                    ref textInputValidationArgs,
                                                    m_expertModeBertPageModel.BitErrorThreshold.Min,
                                                    m_expertModeBertPageModel.BitErrorThreshold.Max);
        }

        /// <summary>
        /// When called from OnInitializeView, portSpeed has not yet been read from the provider.
        /// The transmit-rate range built here is corrected by the ResetTransmitRateMinMaxRanges
        /// call inside UpdateTextControls.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            var keyboardFactory = new VirtualKeyboardFactory();

            // Frame size uses a four-digit integer keyboard, with the model's string bounds
            // converted by Convert.ToInt32. A non-numeric bound would throw FormatException.
            m_frameSizeSettings =
                keyboardFactory.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask,
                                                              Convert.ToInt32(m_trafficStreamPageModel.FrameSize.Min),
                                                              Convert.ToInt32(m_trafficStreamPageModel.FrameSize.Max),
                                                              m_trafficStreamPageModel.StringLoader.FrameSize,
                                                              ValidateFrameSize);
            m_txtFrameSize.TextInputManager = m_frameSizeSettings;

            // 3 decimel rate (xxxx.xxx)
            m_transmitRateSettings =
                keyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask3Decimal,
                                                            m_trafficStreamPageModel.TransmitRate.
                                                                GetMin(portSpeed,
                                                                       BandwidthRateUnit.Percent),
                                                            m_trafficStreamPageModel.TransmitRate.
                                                                GetMax(portSpeed,
                                                                       m_scenarioUIElementsProvider
                                                                           .CurrentRateUnit),
                                                            m_trafficStreamPageModel.StringLoader.TxRate,
                                                            ValidateTransmitRate);
            // The keyboard just built takes its minimum from GetMin in Percent and its maximum
            // from GetMax in the current unit. ResetTransmitRateMinMaxRanges keeps that same
            // pairing.
            m_txtTransmitRate.TextInputManager = m_transmitRateSettings;
            // Duration uses an hours-minutes-seconds keyboard with the model's Min and Max
            // strings. It is not stored in a field, so its range is never updated later.
            m_timeEditorDuration.TextInputManager =
                keyboardFactory.CreateDurationTextInputManager(DurationFormatType.DurationHms,
                                                               m_testConfigurationPageModel.Duration.Min,
                                                               m_testConfigurationPageModel.Duration.Max,
                                                               m_testConfigurationPageModel.StringLoader.Duration,
                                                               ValidateDuration);
            // No-traffic time gets a nine-decimal float keyboard whose bounds are divided by 1000
            // to match the displayed value. Since it is not stored, its range stays as it was set
            // here.
            m_txtSdtNoTrafficTime.TextInputManager = keyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask9Decimal,
                                                                                                 ReturnMilliSeconds(Convert.ToDouble(
                                                                                                 m_sdtConfigurationPageModel.SdtNoTrafficTime.Min)).ToString(),
                                                                                                 ReturnMilliSeconds(Convert.ToDouble(
                                                                                                 m_sdtConfigurationPageModel.SdtNoTrafficTime.Max)).ToString(),
                                                                                                 m_sdtConfigurationPageModel.StringLoader.SdtNoTrafficTimeLabel,
                                                                                                 ValidateSdtNoTrafficTime);
            // The user pattern uses a hexadecimal keyboard with the Hexadecimal4x2 mask and the
            // model's string bounds.
            m_editUserPattern.TextInputManager =
                keyboardFactory.CreateHexadecimalTextInputManager(MaskStrings.Hexadecimal4x2,
                                                                  m_patternPageModel.UserPattern.Min,
                                                                  m_patternPageModel.UserPattern.Max,
                                                                  m_patternPageModel.StringLoader.UserPattern,
                                                                  ValidateUserPattern);

            // 5 decimel rate (xxxxx.xxxxx)
            m_sdtThresholdSettings =
                keyboardFactory.CreateFloatTextInputManager(MaskStrings.FloatMask5Decimal,
                                                            SetSDTThresholdMinRange(),
                                                            ReturnSDTThreshold(Convert.ToDouble(m_sdtConfigurationPageModel.SdtThreshold.Max)),
                                                            m_sdtConfigurationPageModel.StringLoader.SdtThersholdLabel,
                                                            ValidateSdtThreshold);
            // The SDT threshold keyboard's minimum comes from SetSDTThresholdMinRange, and its
            // maximum is the model Max divided by 1000.
            m_txtSdtThreshold.TextInputManager = m_sdtThresholdSettings;
            // Only the threshold keyboard for the current unit is created here. The other is
            // created when the unit first switches.
            ResetBERThresholdKeyboard();
        }

        /// <summary>
        /// Each unit gets its own input manager, created once and attached to the text box for that
        /// unit. Later calls only overwrite Min and Max with the model's strings, so swapping units
        /// reuses the existing manager.
        /// </summary>
        private void ResetBERThresholdKeyboard()
        {
            var keyboardFactory = new VirtualKeyboardFactory();

            if (m_expertModeBertPageModel.BitErrorThresholdUnitTyped.Value == ThresholdUnit.ThresholdUnitRate)
            {
                // BitErrorThreshold is defined as double ranging from 0 to 10
                if (m_bitErrorThresholdRateSettings != null)
                {
                    m_bitErrorThresholdRateSettings.Settings.MinValue =
                        m_expertModeBertPageModel.BitErrorThreshold.Min;
                    m_bitErrorThresholdRateSettings.Settings.MaxValue =
                        m_expertModeBertPageModel.BitErrorThreshold.Max;
                }
                else
                {
                    // The rate keyboard uses InjectionRateMask and also offers the preset
                    // threshold values.
                    m_bitErrorThresholdRateSettings =
                        keyboardFactory.CreateFloatTextInputManager(MaskStrings.InjectionRateMask,
                                                                    m_expertModeBertPageModel.BitErrorThreshold.Min,
                                                                    m_expertModeBertPageModel.BitErrorThreshold.Max,
                                                                    m_expertModeBertPageModel.StringLoader.
                                                                        BitErrorThreshold,
                                                                    m_thresholdPresets.ThresholdPresets,
                                                                    ValidateBitErrorThreshold);
                    // The manager is attached only at creation. After that the text box keeps the
                    // same instance, and only its settings change.
                    m_expThresold.TextInputManager = m_bitErrorThresholdRateSettings;
                }
            }
            else
            {
                if (m_bitErrorThresholdCountSettings != null)
                {
                    m_bitErrorThresholdCountSettings.Settings.MinValue =
                        m_expertModeBertPageModel.BitErrorThreshold.Min;
                    m_bitErrorThresholdCountSettings.Settings.MaxValue =
                        m_expertModeBertPageModel.BitErrorThreshold.Max;
                }
                else
                {
                    // The count keyboard converts the model bounds to int when it is created,
                    // while later updates assign the model strings directly.
                    m_bitErrorThresholdCountSettings =
                        keyboardFactory.CreateIntegerTextInputManager(MaskStrings.ElevenDigitsMask,
                                                                      Convert.ToInt32(
                                                                          m_expertModeBertPageModel.BitErrorThreshold.
                                                                              Min),
                                                                      Convert.ToInt32(
                                                                          m_expertModeBertPageModel.BitErrorThreshold.
                                                                              Max),
                                                                      m_expertModeBertPageModel.StringLoader.
                                                                          BitErrorThreshold,
                                                                      ValidateBitErrorThreshold);
                    m_txtThresold.TextInputManager = m_bitErrorThresholdCountSettings;
                }
            }
        }

        /// <summary>
        /// Only the minimum is moved, because it depends on the no-traffic time. The maximum set in
        /// SetVirtualKeyboard stays.
        /// </summary>
        private void ResetSdtThresholddMixMaxRanges()
        {
            if (m_sdtThresholdSettings != null)
                m_sdtThresholdSettings.Settings.MinValue = SetSDTThresholdMinRange();
        }

        /// <summary>
        /// This does nothing until SetVirtualKeyboard has created the manager. Min is always taken
        /// in Percent and Max in the current unit.
        /// </summary>
        private void ResetTransmitRateMinMaxRanges()
        {
            if (m_transmitRateSettings != null)
            {
                m_transmitRateSettings.Settings.MinValue = m_trafficStreamPageModel.TransmitRate.GetMin(portSpeed,
                                                                                                        BandwidthRateUnit
                                                                                                            .Percent);
                m_transmitRateSettings.Settings.MaxValue = m_trafficStreamPageModel.TransmitRate.GetMax(portSpeed,
                                                                                                        m_scenarioUIElementsProvider
                                                                                                            .
                                                                                                            CurrentRateUnit);
            }
        }

        /// <summary>
        /// The threshold minimum is the larger of the no-traffic time value and the threshold's own
        /// Min, compared after dividing by 1000. With a no-traffic time of 2500 and a Min of 1000,
        /// 2.5 &gt; 1, so 2500 is formatted. With a no-traffic time of 500, 0.5 &lt;= 1, so the Min
        /// is formatted instead.
        /// </summary>
        private string SetSDTThresholdMinRange()
        {
            if (ReturnMilliSeconds(Convert.ToDouble(m_sdtConfigurationPageModel.SdtNoTrafficTime.Value)) <= ReturnMilliSeconds(Convert.ToDouble(m_sdtConfigurationPageModel.SdtThreshold.Min)))
                return ReturnSDTThreshold(Convert.ToDouble(m_sdtConfigurationPageModel.SdtThreshold.Min));
            return ReturnSDTThreshold(Convert.ToDouble(m_sdtConfigurationPageModel.SdtNoTrafficTime.Value));
        }


        /// <summary>
        /// This does nothing before SetVirtualKeyboard. Afterwards the integer keyboard takes the
        /// model's current string bounds.
        /// </summary>
        private void ResetFrameSizeMinMaxRanges()
        {
            if (m_frameSizeSettings != null)
            {
                m_frameSizeSettings.Settings.MinValue = m_trafficStreamPageModel.FrameSize.Min;
                m_frameSizeSettings.Settings.MaxValue = m_trafficStreamPageModel.FrameSize.Max;
            }
        }


        /// <summary>
        /// Models are fetched and requested before anything reads them. The services, validator and
        /// provider are set before base.OnInitializeView. Keyboards are built before
        /// UpdateTextControls so its range resets find their managers.
        /// </summary>
        protected override void OnInitializeView()
        {
            GetPageModels();
            RequestPageModels();
            m_globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
            // The cast throws InvalidCastException if PageModelProvider does not implement
            // IProtocolModelProviderProvider.
            m_scenarioUIElementsProvider =
                ((IProtocolModelProviderProvider) PageModelProvider).GetModelProvider<IBertScenarioModelProvider>().
                    ScenarioUIElementsProvider;

            base.OnInitializeView();

            SetVirtualKeyboard();

            UpdateTextControls();
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbFraming;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbTransmit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbTestTimer;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbPassFailVerdict;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbServiceDisruption;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbBer;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFraming;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameSize;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTxRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRateUnit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblUserDefinedTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblPassFail;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblNoTrafficTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSDTThreshold;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblBerThreshold;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTestPattern;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblInvert;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtFrameSize;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtTransmitRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_timeEditorDuration;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtSdtNoTrafficTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtSdtThreshold;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editUserPattern;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_expThresold;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtThresold;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbIpUdpLayer;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbRateUnit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbTestTimer;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbPassFailVerdict;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbTestPattern;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkInvert;

        /// <summary>
        /// Models are released only on an explicit dispose. m_portPageModel acts as the marker that
        /// the models were fetched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Each Release pairs with a Request in RequestPageModels, including the port model,
            // which has no ModelChanged subscription.
            if (disposing && m_portPageModel != null)
            {
                m_patternPageModel.Release();
                m_testConfigurationPageModel.Release();
                m_expertModeBertPageModel.Release();
                m_expertModePageModel.Release();
                m_portPageModel.Release();
                m_sdtConfigurationPageModel.Release();
                m_trafficStreamPageModel.Release();
                // Clearing this field makes the guard above fail on a repeated Dispose(true), so
                // the models are not released twice.
                m_portPageModel = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This builds six group boxes and their labels, text boxes and combos, sets fixed
        /// positions and sizes, and attaches the four SelectionChangeCommitted handlers and the
        /// CheckedChanged handler. Every TextInputManager starts null until SetVirtualKeyboard, and
        /// the placeholder texts are replaced by LoadStrings.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbFraming = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblFraming = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbIpUdpLayer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_gbTransmit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtTransmitRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRateUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbRateUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_gbTestTimer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblUserDefinedTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_timeEditorDuration = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbTestTimer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_gbPassFailVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_cbPassFailVerdict = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblPassFail = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbServiceDisruption = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtSdtNoTrafficTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblNoTrafficTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtSdtThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblSDTThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbBer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_chkInvert = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_editUserPattern = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_expThresold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblBerThreshold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtThresold = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTestPattern = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblInvert = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbTestPattern = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_gbFraming.SuspendLayout();
            this.m_gbTransmit.SuspendLayout();
            this.m_gbTestTimer.SuspendLayout();
            this.m_gbPassFailVerdict.SuspendLayout();
            this.m_gbServiceDisruption.SuspendLayout();
            this.m_gbBer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbFraming
            // 
            this.m_gbFraming.AvsRegistrationName = null;
            this.m_gbFraming.ControlIDString = "FramingSeparator";
            this.m_gbFraming.Controls.Add(this.m_lblFraming);
            this.m_gbFraming.Controls.Add(this.m_txtFrameSize);
            this.m_gbFraming.Controls.Add(this.m_lblFrameSize);
            this.m_gbFraming.Controls.Add(this.m_cbIpUdpLayer);
            this.m_gbFraming.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbFraming.Location = new System.Drawing.Point(5, 5);
            this.m_gbFraming.Name = "m_gbFraming";
            this.m_gbFraming.Size = new System.Drawing.Size(304, 81);
            this.m_gbFraming.TabIndex = 55;
            this.m_gbFraming.TabStop = false;
            this.m_gbFraming.Text = "Framing";
            // 
            // m_lblFraming
            // 
            this.m_lblFraming.AutoSize = true;
            this.m_lblFraming.AvsRegistrationName = null;
            this.m_lblFraming.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFraming.ControlIDString = "LabelFraming";
            this.m_lblFraming.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFraming.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFraming.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFraming.Location = new System.Drawing.Point(8, 24);
            this.m_lblFraming.Name = "m_lblFraming";
            this.m_lblFraming.Size = new System.Drawing.Size(0, 14);
            this.m_lblFraming.TabIndex = 44;
            // 
            // m_txtFrameSize
            // 
            this.m_txtFrameSize.AvsRegistrationName = null;
            this.m_txtFrameSize.ControlIDString = "FrameSize";
            this.m_txtFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFrameSize.Label = this.m_lblFrameSize;
            this.m_txtFrameSize.Location = new System.Drawing.Point(139, 51);
            this.m_txtFrameSize.Name = "m_txtFrameSize";
            this.m_txtFrameSize.Size = new System.Drawing.Size(157, 22);
            this.m_txtFrameSize.TabIndex = 47;
            this.m_txtFrameSize.TextInputManager = null;
            // 
            // m_lblFrameSize
            // 
            this.m_lblFrameSize.AutoSize = true;
            this.m_lblFrameSize.AvsRegistrationName = null;
            this.m_lblFrameSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblFrameSize.ControlIDString = "LabelFrameSize";
            this.m_lblFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameSize.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFrameSize.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblFrameSize.Location = new System.Drawing.Point(8, 55);
            this.m_lblFrameSize.Name = "m_lblFrameSize";
            this.m_lblFrameSize.Size = new System.Drawing.Size(0, 14);
            this.m_lblFrameSize.TabIndex = 45;
            // 
            // m_cbIpUdpLayer
            // 
            this.m_cbIpUdpLayer.AvsRegistrationName = null;
            this.m_cbIpUdpLayer.ControlIDString = "IpUdpLayer";
            this.m_cbIpUdpLayer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbIpUdpLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbIpUdpLayer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbIpUdpLayer.FormattingEnabled = true;
            this.m_cbIpUdpLayer.Label = this.m_lblFraming;
            this.m_cbIpUdpLayer.Location = new System.Drawing.Point(139, 20);
            this.m_cbIpUdpLayer.Name = "m_cbIpUdpLayer";
            this.m_cbIpUdpLayer.Size = new System.Drawing.Size(157, 23);
            this.m_cbIpUdpLayer.TabIndex = 46;
            this.m_cbIpUdpLayer.SelectionChangeCommitted += new System.EventHandler(this.m_cbIpUdpLayer_SelectionChangeCommitted);
            // 
            // m_gbTransmit
            // 
            this.m_gbTransmit.AvsRegistrationName = null;
            this.m_gbTransmit.ControlIDString = "TransmitSeparator";
            this.m_gbTransmit.Controls.Add(this.m_txtTransmitRate);
            this.m_gbTransmit.Controls.Add(this.m_lblRateUnit);
            this.m_gbTransmit.Controls.Add(this.m_lblTxRate);
            this.m_gbTransmit.Controls.Add(this.m_cbRateUnit);
            this.m_gbTransmit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbTransmit.Location = new System.Drawing.Point(317, 5);
            this.m_gbTransmit.Name = "m_gbTransmit";
            this.m_gbTransmit.Size = new System.Drawing.Size(300, 81);
            this.m_gbTransmit.TabIndex = 56;
            this.m_gbTransmit.TabStop = false;
            this.m_gbTransmit.Text = "Transmit";
            // 
            // m_txtTransmitRate
            // 
            this.m_txtTransmitRate.AvsRegistrationName = null;
            this.m_txtTransmitRate.ControlIDString = "TransmitRate";
            this.m_txtTransmitRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTransmitRate.Label = this.m_lblTxRate;
            this.m_txtTransmitRate.Location = new System.Drawing.Point(151, 20);
            this.m_txtTransmitRate.Name = "m_txtTransmitRate";
            this.m_txtTransmitRate.Size = new System.Drawing.Size(141, 22);
            this.m_txtTransmitRate.TabIndex = 48;
            this.m_txtTransmitRate.TextInputManager = null;
            // 
            // m_lblTxRate
            // 
            this.m_lblTxRate.AutoSize = true;
            this.m_lblTxRate.AvsRegistrationName = null;
            this.m_lblTxRate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTxRate.ControlIDString = "TxRateLabel";
            this.m_lblTxRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTxRate.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxRate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTxRate.Location = new System.Drawing.Point(8, 24);
            this.m_lblTxRate.Name = "m_lblTxRate";
            this.m_lblTxRate.Size = new System.Drawing.Size(0, 14);
            this.m_lblTxRate.TabIndex = 46;
            // 
            // m_lblRateUnit
            // 
            this.m_lblRateUnit.AutoSize = true;
            this.m_lblRateUnit.AvsRegistrationName = null;
            this.m_lblRateUnit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblRateUnit.ControlIDString = "RateUnitLabel";
            this.m_lblRateUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRateUnit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRateUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblRateUnit.Location = new System.Drawing.Point(8, 54);
            this.m_lblRateUnit.Name = "m_lblRateUnit";
            this.m_lblRateUnit.Size = new System.Drawing.Size(0, 14);
            this.m_lblRateUnit.TabIndex = 45;
            // 
            // m_cbRateUnit
            // 
            this.m_cbRateUnit.AvsRegistrationName = null;
            this.m_cbRateUnit.ControlIDString = "CbRateUnit";
            this.m_cbRateUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRateUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbRateUnit.FormattingEnabled = true;
            this.m_cbRateUnit.Label = this.m_lblRateUnit;
            this.m_cbRateUnit.Location = new System.Drawing.Point(151, 50);
            this.m_cbRateUnit.Name = "m_cbRateUnit";
            this.m_cbRateUnit.Size = new System.Drawing.Size(141, 23);
            this.m_cbRateUnit.TabIndex = 47;
            this.m_cbRateUnit.SelectionChangeCommitted += new System.EventHandler(this.m_cbRateUnit_SelectionChangeCommitted);
            // 
            // m_gbTestTimer
            // 
            this.m_gbTestTimer.AvsRegistrationName = null;
            this.m_gbTestTimer.ControlIDString = "TestTimerSeparator";
            this.m_gbTestTimer.Controls.Add(this.m_lblUserDefinedTime);
            this.m_gbTestTimer.Controls.Add(this.m_timeEditorDuration);
            this.m_gbTestTimer.Controls.Add(this.m_cbTestTimer);
            this.m_gbTestTimer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbTestTimer.Location = new System.Drawing.Point(5, 316);
            this.m_gbTestTimer.Name = "m_gbTestTimer";
            this.m_gbTestTimer.Size = new System.Drawing.Size(452, 51);
            this.m_gbTestTimer.TabIndex = 57;
            this.m_gbTestTimer.TabStop = false;
            this.m_gbTestTimer.Text = "Test Timer";
            // 
            // m_lblUserDefinedTime
            // 
            this.m_lblUserDefinedTime.AvsRegistrationName = null;
            this.m_lblUserDefinedTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblUserDefinedTime.ControlIDString = "UserDefinedTimeLabel";
            this.m_lblUserDefinedTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblUserDefinedTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblUserDefinedTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblUserDefinedTime.Location = new System.Drawing.Point(8, 25);
            this.m_lblUserDefinedTime.Name = "m_llbUserDefinedTime";
            this.m_lblUserDefinedTime.Size = new System.Drawing.Size(120, 21);
            this.m_lblUserDefinedTime.TabIndex = 57;
            this.m_lblUserDefinedTime.Text = "Duration";
            // 
            // m_timeEditorDuration
            // 
            this.m_timeEditorDuration.AvsRegistrationName = null;
            this.m_timeEditorDuration.ControlIDString = "TimeEditorDuration";
            this.m_timeEditorDuration.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_timeEditorDuration.Label = null;
            this.m_timeEditorDuration.Location = new System.Drawing.Point(303, 20);
            this.m_timeEditorDuration.Name = "m_timeEditorDuration";
            this.m_timeEditorDuration.Size = new System.Drawing.Size(141, 22);
            this.m_timeEditorDuration.TabIndex = 56;
            this.m_timeEditorDuration.TextInputManager = null;
            // 
            // m_cbTestTimer
            // 
            this.m_cbTestTimer.AvsRegistrationName = null;
            this.m_cbTestTimer.ControlIDString = "CbTestTimer";
            this.m_cbTestTimer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbTestTimer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTestTimer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTestTimer.FormattingEnabled = true;
            this.m_cbTestTimer.Label = null;
            this.m_cbTestTimer.Location = new System.Drawing.Point(139, 20);
            this.m_cbTestTimer.Name = "m_cbTestTimer";
            this.m_cbTestTimer.Size = new System.Drawing.Size(157, 23);
            this.m_cbTestTimer.TabIndex = 55;
            this.m_cbTestTimer.SelectionChangeCommitted += new System.EventHandler(this.m_cbTestTimer_SelectionChangeCommitted);
            // 
            // m_gbPassFailVerdict
            // 
            this.m_gbPassFailVerdict.AvsRegistrationName = null;
            this.m_gbPassFailVerdict.ControlIDString = "PassFailVerdictSeparator";
            this.m_gbPassFailVerdict.Controls.Add(this.m_cbPassFailVerdict);
            this.m_gbPassFailVerdict.Controls.Add(this.m_lblPassFail);
            this.m_gbPassFailVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbPassFailVerdict.Location = new System.Drawing.Point(5, 90);
            this.m_gbPassFailVerdict.Name = "m_gbPassFailVerdict";
            this.m_gbPassFailVerdict.Size = new System.Drawing.Size(304, 52);
            this.m_gbPassFailVerdict.TabIndex = 58;
            this.m_gbPassFailVerdict.TabStop = false;
            this.m_gbPassFailVerdict.Text = "Pass/Fail Verdict";
            // 
            // m_cbPassFailVerdict
            // 
            this.m_cbPassFailVerdict.AvsRegistrationName = null;
            this.m_cbPassFailVerdict.ControlIDString = "PassFailVerdict";
            this.m_cbPassFailVerdict.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbPassFailVerdict.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPassFailVerdict.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbPassFailVerdict.FormattingEnabled = true;
            this.m_cbPassFailVerdict.Label = this.m_lblPassFail;
            this.m_cbPassFailVerdict.Location = new System.Drawing.Point(139, 20);
            this.m_cbPassFailVerdict.Name = "m_cbPassFailVerdict";
            this.m_cbPassFailVerdict.Size = new System.Drawing.Size(157, 23);
            this.m_cbPassFailVerdict.TabIndex = 40;
            this.m_cbPassFailVerdict.SelectionChangeCommitted += new System.EventHandler(this.m_cbPassFailVerdict_SelectionChangeCommitted);
            // 
            // m_lblPassFail
            // 
            this.m_lblPassFail.AutoSize = true;
            this.m_lblPassFail.AvsRegistrationName = null;
            this.m_lblPassFail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPassFail.ControlIDString = "PassFailLabel";
            this.m_lblPassFail.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPassFail.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPassFail.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPassFail.Location = new System.Drawing.Point(8, 24);
            this.m_lblPassFail.Name = "m_lblPassFail";
            this.m_lblPassFail.Size = new System.Drawing.Size(0, 14);
            this.m_lblPassFail.TabIndex = 39;
            // 
            // m_gbServiceDisruption
            // 
            this.m_gbServiceDisruption.AvsRegistrationName = null;
            this.m_gbServiceDisruption.ControlIDString = "ServiceDisruptionSeparator";
            this.m_gbServiceDisruption.Controls.Add(this.m_txtSdtNoTrafficTime);
            this.m_gbServiceDisruption.Controls.Add(this.m_txtSdtThreshold);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblNoTrafficTime);
            this.m_gbServiceDisruption.Controls.Add(this.m_lblSDTThreshold);
            this.m_gbServiceDisruption.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbServiceDisruption.Location = new System.Drawing.Point(5, 146);
            this.m_gbServiceDisruption.Name = "m_gbServiceDisruption";
            this.m_gbServiceDisruption.Size = new System.Drawing.Size(304, 81);
            this.m_gbServiceDisruption.TabIndex = 59;
            this.m_gbServiceDisruption.TabStop = false;
            this.m_gbServiceDisruption.Text = "Service Disruption";
            // 
            // m_txtSdtNoTrafficTime
            // 
            this.m_txtSdtNoTrafficTime.AvsRegistrationName = null;
            this.m_txtSdtNoTrafficTime.ControlIDString = "SdtNoTrafficTimeText";
            this.m_txtSdtNoTrafficTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSdtNoTrafficTime.Label = this.m_lblNoTrafficTime;
            this.m_txtSdtNoTrafficTime.Location = new System.Drawing.Point(139, 20);
            this.m_txtSdtNoTrafficTime.Name = "m_txtSdtNoTrafficTime";
            this.m_txtSdtNoTrafficTime.Size = new System.Drawing.Size(157, 22);
            this.m_txtSdtNoTrafficTime.TabIndex = 45;
            this.m_txtSdtNoTrafficTime.TextInputManager = null;
            // 
            // m_lblNoTrafficTime
            // 
            this.m_lblNoTrafficTime.AutoSize = true;
            this.m_lblNoTrafficTime.AvsRegistrationName = null;
            this.m_lblNoTrafficTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblNoTrafficTime.ControlIDString = "NoTrafficTimeLabel";
            this.m_lblNoTrafficTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblNoTrafficTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblNoTrafficTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblNoTrafficTime.Location = new System.Drawing.Point(8, 24);
            this.m_lblNoTrafficTime.Name = "m_lblNoTrafficTime";
            this.m_lblNoTrafficTime.Size = new System.Drawing.Size(0, 14);
            this.m_lblNoTrafficTime.TabIndex = 42;
            // 
            // m_txtSdtThreshold
            // 
            this.m_txtSdtThreshold.AvsRegistrationName = null;
            this.m_txtSdtThreshold.ControlIDString = "SdtThresholdText";
            this.m_txtSdtThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtSdtThreshold.Label = this.m_lblSDTThreshold;
            this.m_txtSdtThreshold.Location = new System.Drawing.Point(139, 50);
            this.m_txtSdtThreshold.Name = "m_txtSdtThreshold";
            this.m_txtSdtThreshold.Size = new System.Drawing.Size(157, 22);
            this.m_txtSdtThreshold.TabIndex = 44;
            this.m_txtSdtThreshold.TextInputManager = null;
            // 
            // m_lblSDTThreshold
            // 
            this.m_lblSDTThreshold.AutoSize = true;
            this.m_lblSDTThreshold.AvsRegistrationName = null;
            this.m_lblSDTThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSDTThreshold.ControlIDString = "SDTThresholdLabel";
            this.m_lblSDTThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSDTThreshold.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSDTThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSDTThreshold.Location = new System.Drawing.Point(8, 54);
            this.m_lblSDTThreshold.Name = "m_lblSDTThreshold";
            this.m_lblSDTThreshold.Size = new System.Drawing.Size(0, 14);
            this.m_lblSDTThreshold.TabIndex = 43;
            // 
            // m_gbBer
            // 
            this.m_gbBer.AvsRegistrationName = null;
            this.m_gbBer.ControlIDString = "BerSeparator";
            this.m_gbBer.Controls.Add(this.m_chkInvert);
            this.m_gbBer.Controls.Add(this.m_editUserPattern);
            this.m_gbBer.Controls.Add(this.m_expThresold);
            this.m_gbBer.Controls.Add(this.m_txtThresold);
            this.m_gbBer.Controls.Add(this.m_lblTestPattern);
            this.m_gbBer.Controls.Add(this.m_lblInvert);
            this.m_gbBer.Controls.Add(this.m_cbTestPattern);
            this.m_gbBer.Controls.Add(this.m_lblBerThreshold);
            this.m_gbBer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbBer.Location = new System.Drawing.Point(5, 231);
            this.m_gbBer.Name = "m_gbBer";
            this.m_gbBer.Size = new System.Drawing.Size(612, 81);
            this.m_gbBer.TabIndex = 60;
            this.m_gbBer.TabStop = false;
            this.m_gbBer.Text = "BER";
            // 
            // m_chkInvert
            // 
            this.m_chkInvert.AvsRegistrationName = null;
            this.m_chkInvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkInvert.ControlIDString = "Invert";
            this.m_chkInvert.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkInvert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkInvert.Label = null;
            this.m_chkInvert.Location = new System.Drawing.Point(488, 19);
            this.m_chkInvert.Name = "m_chkInvert";
            this.m_chkInvert.PaintSelection = false;
            this.m_chkInvert.Size = new System.Drawing.Size(104, 24);
            this.m_chkInvert.TabIndex = 61;
            this.m_chkInvert.Text = "Invert";
            this.m_chkInvert.UseVisualStyleBackColor = true;
            this.m_chkInvert.CheckedChanged += new System.EventHandler(this.m_chkInvert_CheckedChanged);
            // 
            // m_editUserPattern
            // 
            this.m_editUserPattern.AvsRegistrationName = null;
            this.m_editUserPattern.ControlIDString = "UserPattern";
            this.m_editUserPattern.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editUserPattern.Label = null;
            this.m_editUserPattern.Location = new System.Drawing.Point(303, 20);
            this.m_editUserPattern.Name = "m_editUserPattern";
            this.m_editUserPattern.Size = new System.Drawing.Size(141, 22);
            this.m_editUserPattern.TabIndex = 59;
            this.m_editUserPattern.TextInputManager = null;
            // 
            // m_expThresold
            // 
            this.m_expThresold.AvsRegistrationName = null;
            this.m_expThresold.ControlIDString = "ExpThreshold";
            this.m_expThresold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_expThresold.Label = this.m_lblBerThreshold;
            this.m_expThresold.Location = new System.Drawing.Point(139, 51);
            this.m_expThresold.Name = "m_expThresold";
            this.m_expThresold.Size = new System.Drawing.Size(157, 22);
            this.m_expThresold.TabIndex = 58;
            this.m_expThresold.TextInputManager = null;
            // 
            // m_lblBerThreshold
            // 
            this.m_lblBerThreshold.AutoSize = true;
            this.m_lblBerThreshold.AvsRegistrationName = null;
            this.m_lblBerThreshold.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblBerThreshold.ControlIDString = "BerThresholdLabel";
            this.m_lblBerThreshold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBerThreshold.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblBerThreshold.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblBerThreshold.Location = new System.Drawing.Point(8, 55);
            this.m_lblBerThreshold.Name = "m_lblBerThreshold";
            this.m_lblBerThreshold.Size = new System.Drawing.Size(0, 14);
            this.m_lblBerThreshold.TabIndex = 55;
            // 
            // m_txtThresold
            // 
            this.m_txtThresold.AvsRegistrationName = null;
            this.m_txtThresold.ControlIDString = "ThresholdText";
            this.m_txtThresold.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtThresold.Label = this.m_lblBerThreshold;
            this.m_txtThresold.Location = new System.Drawing.Point(139, 51);
            this.m_txtThresold.Name = "m_txtThresold";
            this.m_txtThresold.Size = new System.Drawing.Size(157, 22);
            this.m_txtThresold.TabIndex = 58;
            this.m_txtThresold.TextInputManager = null;
            // 
            // m_lblTestPattern
            // 
            this.m_lblTestPattern.AutoSize = true;
            this.m_lblTestPattern.AvsRegistrationName = null;
            this.m_lblTestPattern.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTestPattern.ControlIDString = "TestPatternLabel";
            this.m_lblTestPattern.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTestPattern.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTestPattern.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTestPattern.Location = new System.Drawing.Point(8, 24);
            this.m_lblTestPattern.Name = "m_lblTestPattern";
            this.m_lblTestPattern.Size = new System.Drawing.Size(77, 14);
            this.m_lblTestPattern.TabIndex = 53;
            this.m_lblTestPattern.Text = "Test Pattern";
            // 
            // m_lblInvert
            // 
            this.m_lblInvert.AutoSize = true;
            this.m_lblInvert.AvsRegistrationName = null;
            this.m_lblInvert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblInvert.ControlIDString = "InvertLabel";
            this.m_lblInvert.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblInvert.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblInvert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblInvert.Location = new System.Drawing.Point(320, 24);
            this.m_lblInvert.Name = "m_lblInvert";
            this.m_lblInvert.Size = new System.Drawing.Size(0, 14);
            this.m_lblInvert.TabIndex = 54;
            // 
            // m_cbTestPattern
            // 
            this.m_cbTestPattern.AvsRegistrationName = null;
            this.m_cbTestPattern.ControlIDString = "CbTestPattern";
            this.m_cbTestPattern.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbTestPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTestPattern.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbTestPattern.FormattingEnabled = true;
            this.m_cbTestPattern.Label = this.m_lblTestPattern;
            this.m_cbTestPattern.Location = new System.Drawing.Point(139, 20);
            this.m_cbTestPattern.Name = "m_cbTestPattern";
            this.m_cbTestPattern.Size = new System.Drawing.Size(157, 23);
            this.m_cbTestPattern.TabIndex = 56;
            this.m_cbTestPattern.SelectionChangeCommitted += new System.EventHandler(this.m_cbTestPattern_SelectionChangeCommitted);
            // 
            // BertOverviewPage
            // 
            this.Controls.Add(this.m_gbBer);
            this.Controls.Add(this.m_gbServiceDisruption);
            this.Controls.Add(this.m_gbPassFailVerdict);
            this.Controls.Add(this.m_gbTestTimer);
            this.Controls.Add(this.m_gbTransmit);
            this.Controls.Add(this.m_gbFraming);
            this.Name = "BertOverviewPage";
            this.Size = new System.Drawing.Size(624, 408);
            this.m_gbFraming.ResumeLayout(false);
            this.m_gbFraming.PerformLayout();
            this.m_gbTransmit.ResumeLayout(false);
            this.m_gbTransmit.PerformLayout();
            this.m_gbTestTimer.ResumeLayout(false);
            this.m_gbTestTimer.PerformLayout();
            this.m_gbPassFailVerdict.ResumeLayout(false);
            this.m_gbPassFailVerdict.PerformLayout();
            this.m_gbServiceDisruption.ResumeLayout(false);
            this.m_gbServiceDisruption.PerformLayout();
            this.m_gbBer.ResumeLayout(false);
            this.m_gbBer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
