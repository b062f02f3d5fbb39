/*
 * Binds a traffic-generator stream settings page to three page models: per-stream transmission,
 * framing, frame size, payload and TX rate, plus global shaping, profile and rate-unit values.
 * OnInitializeView fetches and requests the models, reads whether multiple streams are supported,
 * gets the scenario UI elements provider, builds the virtual keyboards and fills every control
 * through UpdateTextControls. Model, speed and rate-unit events lead back to methods that re-read
 * the models for SelectedStream and reset the keyboard ranges. Committed combo-box and button
 * actions write back to the models, and their exceptions go to the client exception handler. The
 * cached port speed, the selected stream and the keyboard settings objects are shared by all of
 * these, so speed must be refreshed before rates are shown or ranges computed.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using static Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.TestCaseHandler.Presentation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{
    /// <summary>
    /// Hidden from the designer toolbox; the page builds its own controls in InitializeComponent
    /// and gets its data only after OnInitializeView has run.
    /// </summary>
    [ToolboxItem(false)]
    public class TrafficGenBackConfigTransmissionPage : ProtocolPage
    {
        #region Attributes

        /// <summary>
        /// Shared per-stream model; nearly every read and write on this page goes through it,
        /// indexed by SelectedStream or by its own Stream.SelectedIndex.
        /// </summary>
        private TrafficGenMultiStreamConfigPageModel m_multiStreamPageModel;
        /// <summary>
        /// Port model; its IPVersion selection decides whether the framing combo reads and writes
        /// the IPv6 or the IPv4 layer status.
        /// </summary>
        private EthernetPortPageModel m_portPageModel;

        /// <summary>
        /// Port speed cached from the scenario provider by updatePortSpeed; every TX-rate
        /// conversion and range on this page uses it, so it must be refreshed before rates are
        /// displayed.
        /// </summary>
        private PortSpeed speed;

        /// <summary>
        /// Set once in OnInitializeView from the frame analyzer capabilities; when false,
        /// SelectedStream stays on the first stream and the stream-button logic returns early.
        /// </summary>
        private bool m_isBackgroundStreamSupported;

        /// <summary>
        /// Created in OnInitializeView; the Validate callbacks handed to the keyboard managers
        /// route every typed value through it.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator;

        private TestStatisticsPageModel m_testStatisticsPageModel;
        /// <summary>
        /// Assigned in OnInitializeView; event registration and UpdateTextControls check it for
        /// null before using it.
        /// </summary>
        private IScenarioUIElementsProvider m_scenarioUIElementsProvider;

        /// <summary>
        /// Settings used when displaying keyboard.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_FrameSizeSettings = null;
        /// <summary>
        /// Each settings object stays null until setVirtualKeyboard or setTxRateVirtualKeyboard
        /// creates it, which is why the range-update methods test each one for null.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_TransmitRateSettings = null;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_PayloadSettings = null;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_BurstDutyCycleSettings = null;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_RampNbOfStepsSettings = null;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_StepTimeSettings = null;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_MaxTransmitRateSettings = null;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_PeriodSettings = null;
        /// <summary>
        /// Written only by setSelectedStream, and only when background streams are supported; read
        /// through SelectedStream.
        /// </summary>
        private ETrafficStreamIdentifier m_selectedStream;
        /// <summary>
        /// Holds the framing group's position while HideProfile has moved it, and is null
        /// otherwise; for example, a group at Y 36 is saved, moved to the transmit group's Y, then
        /// put back by ShowProfile.
        /// </summary>
        private Point? m_FramingGroupLocation;
        #endregion

        /// <summary>
        /// Only the controls are built here; models, providers and keyboards are not available
        /// until OnInitializeView.
        /// </summary>
        public TrafficGenBackConfigTransmissionPage()
        {
            InitializeComponent();
        }

        #region Main Callback functions

        /// <summary>
        /// Registers the input controls for automation before the base registration; labels and
        /// group boxes are not registered.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_cbFrameTransmission);
            RegisterControl(m_cbIpUdpLayer);
            RegisterControl(m_txtFrameSize);
            RegisterControl(m_txtPayload);
            RegisterControl(m_txtTransmitRate);
            RegisterControl(m_txtTotalTransmitRate);
            RegisterControl(m_btnCopyMainToAllBackgrounds);

            // Traffic Shaping section
            RegisterControl(m_cbShaping);
            RegisterControl(m_txtBurstDutyCycle);
            RegisterControl(m_txtTime);
            RegisterControl(m_txtRampNbOfSteps);
            RegisterControl(m_txtStepTime);
            RegisterControl(m_txtMaxTransmitRate);

            // Rate Unit
            RegisterControl(m_cbRateUnit);

            // Profile
            RegisterControl(m_cbProfile);

            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // Invalidate followed by Update repaints the page at once, before any handler is
            // attached.
            Invalidate();
            Update();

            // Stream buttons are subscribed only when several streams are supported, since
            // otherwise the selector is hidden and disabled.
            if (m_isBackgroundStreamSupported)
            {
                // Only the PushDownButton children of the stream panel are subscribed, because
                // other controls in the panel do not select streams. UnregisterForEvents
                // unsubscribes them.
                foreach (Control uiControl in m_streamSelector.StreamPanel.Controls)
                {
                    if (uiControl is PushDownButton)
                    {
                        (uiControl as PushDownButton).CheckedChangeCommitted +=
                            new EventHandler(m_streamButtons_CheckedChangeCommitted);
                    }
                }
            }

            // The provider can be null, so its speed and rate-unit events are attached only when
            // it exists.
            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged += new EventHandler(m_scenarioUIElementsProvider_SpeedElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementChanged += new EventHandler(m_scenarioUIElementsProvider_RateUnitElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged += new EventHandler(m_scenarioUIElementsProvider_RateUnitElementCollectionChanged);
            }

            // Both models are dereferenced without a check, so GetPageModels must have run before
            // registration.
            m_multiStreamPageModel.ModelChanged += new EventHandler(m_trafficGenMultiStreamConfigPageModel_ModelChanged);
            m_testStatisticsPageModel.ModelChanged += new EventHandler(m_testStatisticsPageModel_ModelChanged);
        }

        /// <summary>
        /// Each removal builds a new delegate; it still detaches the earlier one because delegates
        /// compare equal by target and method, and removing a handler that was never added does
        /// nothing.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            foreach (Control uiControl in m_streamSelector.StreamPanel.Controls)
            {
                if (uiControl is PushDownButton)
                {
                    (uiControl as PushDownButton).CheckedChangeCommitted -=
                        new EventHandler(m_streamButtons_CheckedChangeCommitted);
                }
            }

            if (m_scenarioUIElementsProvider != null)
            {
                m_scenarioUIElementsProvider.SpeedElementChanged -= new EventHandler(m_scenarioUIElementsProvider_SpeedElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementChanged -= new EventHandler(m_scenarioUIElementsProvider_RateUnitElementChanged);
                m_scenarioUIElementsProvider.RateUnitElementCollectionChanged -= new EventHandler(m_scenarioUIElementsProvider_RateUnitElementCollectionChanged);
            }

            m_multiStreamPageModel.ModelChanged -= new EventHandler(m_trafficGenMultiStreamConfigPageModel_ModelChanged);
            m_testStatisticsPageModel.ModelChanged -= new EventHandler(m_testStatisticsPageModel_ModelChanged);
        }

        //Get filtered Object list for m_multiStreamPageModel.
        public void GetMultiStreamPageModelFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            var insturments = new List<IBaseObject>();
            for (var i = ETrafficStreamIdentifier.TrafficStreamIdentifier1; (int)i < m_multiStreamPageModel.InterfaceLoader.NumberOfStream; i++)
            {
                // The first stream uses the main injection instance instead of the indexed one;
                // every other identifier is looked up by index.
                if (i == ETrafficStreamIdentifier.TrafficStreamIdentifier1)
                {
                    insturments.Add((IBaseObject) m_multiStreamPageModel.
                        InterfaceLoader.TrafficStreamInjectionMainInstance);
                }
                else
                {
                    insturments.Add((IBaseObject)m_multiStreamPageModel.
                        InterfaceLoader.TrafficStreamInjectionInstance(i));
                }

                insturments.Add((IBaseObject)m_multiStreamPageModel.
                    InterfaceLoader.TrafficStreamPayloadInjectionInstance(i));
            }

            // These three instances are not per stream, so they are added once after the loop.
            insturments.Add((IBaseObject)m_multiStreamPageModel.InterfaceLoader.StreamThresholdInjectionInstance);
            insturments.Add((IBaseObject)m_multiStreamPageModel.InterfaceLoader.StreamControllerStatisticTxInstance);
            insturments.Add((IBaseObject)m_multiStreamPageModel.InterfaceLoader.TrafficStreamStatisticTxInstance);

            filterObjectList = insturments;
        }

        //Get filtered Object list for m_portPageModel.
        public void GetPortPageModelFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            var insturments = new List<IBaseObject>();

            insturments.Add((IBaseObject)m_portPageModel.InterfaceLoader.EthernetPortStatisticInstance);
            insturments.Add((IBaseObject)m_portPageModel.InterfaceLoader.SimplifiedTestConfigurationInstance);
            insturments.Add((IBaseObject)m_portPageModel.InterfaceLoader.NetworkConfigurationInstance);
            insturments.Add((IBaseObject)m_portPageModel.InterfaceLoader.EthernetPortConfigurationInstance);

            filterObjectList = insturments;
        }

        //Get filtered Object list for m_testStatisticsPageModel.
        public void GetTestStatisticsPageModelFilteredObjectList<IBaseObject>(out IEnumerable<IBaseObject> filterObjectList)
        {
            var insturments = new List<IBaseObject>();

            insturments.Add((IBaseObject)m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance);

            filterObjectList = insturments;
        }

        #endregion

        #region Events

        /// <summary>
        /// The list of available rate units changed, so the combo is rebuilt and reselected from
        /// the provider.
        /// </summary>
        private void m_scenarioUIElementsProvider_RateUnitElementCollectionChanged(object sender, EventArgs e)
        {
            FillRateUnit();
        }

        /// <summary>
        /// Maps the shared rate unit onto the throughput verdict unit: Mbps and Gbps use the
        /// bit-per-second threshold unit, Percent uses the percent unit, and any other unit leaves
        /// the verdict unit unchanged. UpdateTextControls applies the same mapping at start-up.
        /// </summary>
        private void m_scenarioUIElementsProvider_RateUnitElementChanged(object sender, EventArgs e)
        {
            switch (m_scenarioUIElementsProvider.CurrentRateUnit)
            {
                case BandwidthRateUnit.Mbps:
                case BandwidthRateUnit.Gbps:
                    {
                        m_multiStreamPageModel.ThroughputPassFailVerdictUnit.Value = TrafficGenThresholdUnit.ThresholdUnitBps;
                        break;
                    }
                case BandwidthRateUnit.Percent:
                    {
                        m_multiStreamPageModel.ThroughputPassFailVerdictUnit.Value = TrafficGenThresholdUnit.ThresholdUnitPercent;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            UpdateDependentControls();
        }

        /// <summary>
        /// The speed cache is refreshed first because the labels, keyboard ranges and displayed
        /// rates that follow are all computed from it.
        /// </summary>
        private void m_scenarioUIElementsProvider_SpeedElementChanged(object sender, EventArgs e)
        {
            updatePortSpeed();
            UpdateDependentControls();
        }

        /// <summary>
        /// Refreshes what depends on speed and rate unit: labels first, then keyboard ranges, then
        /// control values, which also rebuilds the TX-rate keyboard.
        /// </summary>
        private void UpdateDependentControls()
        {          
            setTransmitRateUnitLabel();
            UpdateKeyboardMinMaxRanges();
            updateTrafficGenBackgroundConfigControls();
        }

        /// <summary>
        /// With no stream selector shown, the sub-panel moves up into its place and the copy button
        /// is hidden because there are no background streams to copy to; nothing is moved back when
        /// the selector becomes visible.
        /// </summary>
        private void m_streamSelector_VisibleChanged(object sender, EventArgs e)
        {
            if (!m_streamSelector.Visible)
            {
                this.m_pnlSubControls.Location = this.m_streamSelector.Location;
                this.m_btnCopyMainToAllBackgrounds.Visible = false;
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, and that is ignored; otherwise the index
        /// is written to the provider, which holds the rate unit for all streams.
        /// </summary>
        private void m_cbRateUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int index = m_cbRateUnit.SelectedIndex;

            if (index < 0)
            {
                return;
            }

            m_scenarioUIElementsProvider.RateUnitIndex = index;
        }

        /// <summary>
        /// The combo holds only the element's max and min values, so the selected string is written
        /// for the current stream. If the model rejects it with ArgumentOutOfRangeException, the
        /// stream's minimum is written instead; any other exception goes to the handler.
        /// </summary>
        private void m_cbFrameTransmission_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_multiStreamPageModel.FrameTransmission.SetValue(SelectedStream,
                                                                  (string)m_cbFrameTransmission.SelectedItem);
            }
            catch (ArgumentOutOfRangeException)
            {
                m_multiStreamPageModel.FrameTransmission.SetValue(SelectedStream,
                                                                  m_multiStreamPageModel.FrameTransmission.GetMin(SelectedStream));
            }
            catch (Exception e1)
            {
                ClientExceptionHandler.Handle(e1);
            }
        }

        /// <summary>
        /// Shows a localized wait indicator while the copy action is sent; the using block closes
        /// the indicator even when SendAction throws, and the exception then reaches the handler.
        /// </summary>
        private void m_btnCopyMainToAllBackgrounds_Click(object sender, EventArgs e)
        {
            try
            {
                var globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
                string displayText = globalizationServices.GetString(LanguageStream.ID,
                                                                     "Stream.WaitMsg.CopyMaintoAllBackgrounds");
                using (Ralsanex.Protocol.Application.UIActivityIndicator.DefaultUIActivityIndicator
                    .ScopeIndication(displayText, FindForm()))
                {
                    m_multiStreamPageModel.CopyMainToAllBackgroundsAction.SendAction();
                }
            }
            catch (Exception ex)
            {
                this.ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_cbIpUdpLayer_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The same IP-version test is used when the combo is filled, so the selected
                // string is written to the same layer-status element it came from.
                if (m_portPageModel.IPVersion.SelectedIndex == (int)EIpVersion.IpVersionV6)
                {
                    m_multiStreamPageModel.IpV6LayerStatus.SetValue(SelectedStream,
                                                                    (string)m_cbIpUdpLayer.SelectedItem);
                }
                else
                {
                    m_multiStreamPageModel.IpLayerStatus.SetValue(SelectedStream,
                                                                  (string)m_cbIpUdpLayer.SelectedItem);
                }
            }
            catch (Exception ex)
            {
                this.ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Committed clicks on a stream button switch the page to that stream.
        /// </summary>
        private void m_streamButtons_CheckedChangeCommitted(object sender, EventArgs e)
        {
            this.UpdateStreamControls(sender);
        }

        private void m_cbShaping_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The combo is filled from ShapingMode.Items, so its index is written straight
                // into the model.
                m_multiStreamPageModel.ShapingMode.SelectedIndex = m_cbShaping.SelectedIndex;
            }
            catch (Exception ex)
            {
                this.ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Moves the copy button to follow the shaping group. With the designer values (group Y
        /// 145, height 110, bottom margin 2, button top margin 4), a visible group puts the button
        /// at Y 261 and a hidden group puts it at Y 151, taking the group's place.
        /// </summary>
        private void m_gpShaping_VisibleChanged(object sender, EventArgs e)
        {
            if (!m_gpShaping.Visible)
            {
                var location = m_gpShaping.Location;
                var yPos = location.Y + m_gpShaping.Margin.Top +
                           m_btnCopyMainToAllBackgrounds.Margin.Top;
                this.m_btnCopyMainToAllBackgrounds.Location = new Point(
                    m_btnCopyMainToAllBackgrounds.Location.X, yPos);
            }
            else
            {
                var location = m_gpShaping.Location;
                var yPos = location.Y + m_gpShaping.Height + m_gpShaping.Margin.Bottom +
                           m_btnCopyMainToAllBackgrounds.Margin.Top;
                this.m_btnCopyMainToAllBackgrounds.Location = new Point(
                    m_btnCopyMainToAllBackgrounds.Location.X, yPos);
            }
        }

        private void m_cbProfile_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The profile combo is filled from JitterPacket.Items in loadProfileList, so
                // indexes match.
                m_multiStreamPageModel.JitterPacket.SelectedIndex = m_cbProfile.SelectedIndex;
            }
            catch (Exception ex)
            {
                this.ClientExceptionHandler.Handle(ex);
            }
        }

        #endregion

        #region Work Methods

        /// <summary>
        /// Without background-stream support, the first stream is always returned, whatever
        /// m_selectedStream holds.
        /// </summary>
        public ETrafficStreamIdentifier SelectedStream
        {
            get
            {
                if (!m_isBackgroundStreamSupported)
                {
                    return ETrafficStreamIdentifier.TrafficStreamIdentifier1;
                }

                return m_selectedStream;
            }
        }

        /// <summary>
        /// Any change in the multi-stream model reloads the profile list, every control value and
        /// the TX-rate keyboard.
        /// </summary>
        private void m_trafficGenMultiStreamConfigPageModel_ModelChanged(object sender, EventArgs e)
        {
            updateTrafficGenBackgroundConfigControls();
        }

        private void m_testStatisticsPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateCopyMainToAllBackgroundsDisplayState();
        }

        /// <summary>
        /// The copy button becomes read-only once the test condition reports completed and editable
        /// otherwise; without background-stream support its state is not touched.
        /// </summary>
        private void UpdateCopyMainToAllBackgroundsDisplayState()
        {
            if (m_isBackgroundStreamSupported)
            {
                m_btnCopyMainToAllBackgrounds.DisplayState =
                    m_testStatisticsPageModel.InterfaceLoader.TestConditionStatisticInstance.TestCondition ==
                    ETestCondition.TestConditionCompleted
                        ? DisplayState.ReadOnly
                        : DisplayState.Editable;
            }
        }

        /// <summary>
        /// Turns a stream button's text into a zero-based stream index. The localized first-stream
        /// label gives 1, and any other text is parsed as a number, so button text "4" gives 3
        /// after the decrement. A failed parse leaves 0, giving -1. Only indexes 0 to 9 are written
        /// to the model, but the cast value is still passed to setSelectedStream.
        /// </summary>
        private void UpdateStreamControls(object sender)
        {
            var buttonText = ((PushDownButton)sender).Text;
            ((PushDownButton)sender).Invalidate();

            // Buttons with no text are skipped before any model or selection change.
            if (String.IsNullOrEmpty(buttonText))
            {
                return;
            }

            var globalizationServices = WorkContext.Services
                .GetService<IGlobalizationServices>();
            int result = 1;
            if (buttonText != globalizationServices
                .GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1"))
            {
                Int32.TryParse(((PushDownButton)sender).Text, out result);
            }

            result = result - 1;

            if (result >= 0 && result <= 9)
            {
                m_multiStreamPageModel.Stream.SelectedIndex = result;
            }

            setSelectedStream((ETrafficStreamIdentifier)result);
            // Layout is suspended while the shaping group's visibility changes, and ResumeLayout
            // in finally runs even if that assignment throws; shaping is shown only for the first
            // stream.
            try
            {
                this.SuspendLayout();
                m_gpShaping.Visible = SelectedStream == ETrafficStreamIdentifier.TrafficStreamIdentifier1;
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        private void updatePortSpeed()
        {
            // Converts the provider's current speed into the conversion PortSpeed type, naming
            // that type in full.
            speed = (global::Ralsanex.Protocol.Design.Presentation.Ethernet.SuiConversionEthernet.PortSpeed)(m_scenarioUIElementsProvider.CurrentSpeed);
        }

        private void updateTrafficGenBackgroundConfigControls()
        {
            // The profile list is filled before setTrafficGenBackgroundConfigControls sets its
            // SelectedIndex, so the index refers to the new items.
            loadProfileList();
            setTrafficGenBackgroundConfigControls();
            setTxRateVirtualKeyboard(this.m_multiStreamPageModel.Stream.SelectedIndex);
        }

        private void loadProfileList()
        {
            // Rebuilds the profile combo from the model's jitter packet items on every refresh.
            m_cbProfile.FillFromList(m_multiStreamPageModel.JitterPacket.Items);
        }

        /// <summary>
        /// Fills the two-entry combos for the current stream: frame transmission and framing each
        /// get the element's max value, then its min value. Framing reads the IPv6 or the IPv4
        /// layer status, following the port's IP version. Shaping modes come from the model's item
        /// list.
        /// </summary>
        private void loadTrafficGenBackgroundConfigControls()
        {
            m_cbFrameTransmission.Items.Clear();

            m_cbFrameTransmission.Items.Add(m_multiStreamPageModel.FrameTransmission.GetMax(SelectedStream));
            m_cbFrameTransmission.Items.Add(m_multiStreamPageModel.FrameTransmission.GetMin(SelectedStream));

            m_cbIpUdpLayer.Items.Clear();

            if (m_portPageModel.IPVersion.SelectedIndex == (int)EIpVersion.IpVersionV6)
            {
                m_cbIpUdpLayer.Items.Add(m_multiStreamPageModel.IpV6LayerStatus.GetMax(SelectedStream));
                m_cbIpUdpLayer.Items.Add(m_multiStreamPageModel.IpV6LayerStatus.GetMin(SelectedStream));
            }
            else
            {
                m_cbIpUdpLayer.Items.Add(m_multiStreamPageModel.IpLayerStatus.GetMax(SelectedStream));
                m_cbIpUdpLayer.Items.Add(m_multiStreamPageModel.IpLayerStatus.GetMin(SelectedStream));
            }

            m_cbShaping.FillFromList(m_multiStreamPageModel.ShapingMode.Items);
        }

        /// <summary>
        /// Highlights each of the ten stream buttons whose frame transmission value is true, then
        /// shows the shaping group only when the first stream is selected.
        /// </summary>
        private void setSelectedStreamButton()
        {
            if (!m_isBackgroundStreamSupported)
            {
                return;
            }

            for (var index = ETrafficStreamIdentifier.TrafficStreamIdentifier1;
                 index <= ETrafficStreamIdentifier.TrafficStreamIdentifier10;
                 index++)
            {
                // FrameTransmission is read through its boolean interface here, while the rest of
                // the page uses its string values.
                bool isHighlighted = ((IMultiStreamValueModelElement<bool>)m_multiStreamPageModel.FrameTransmission).GetValue(index);
                switch (index)
                {
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                        {
                            m_streamSelector.StreamButton1.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                        {
                            m_streamSelector.StreamButton2.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                        {
                            m_streamSelector.StreamButton3.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                        {
                            m_streamSelector.StreamButton4.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                        {
                            m_streamSelector.StreamButton5.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                        {
                            m_streamSelector.StreamButton6.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                        {
                            m_streamSelector.StreamButton7.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                        {
                            m_streamSelector.StreamButton8.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                        {
                            m_streamSelector.StreamButton9.Highlighted = isHighlighted;
                            break;
                        }
                    case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                        {
                            m_streamSelector.StreamButton10.Highlighted = isHighlighted;
                            break;
                        }
                }
            }

            try
            {
                this.SuspendLayout();
                m_gpShaping.Visible = SelectedStream == ETrafficStreamIdentifier.TrafficStreamIdentifier1;
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Records the stream and checks its button; every stream except the first hides the
        /// profile row. Without background-stream support nothing is stored or changed.
        /// </summary>
        private void setSelectedStream(ETrafficStreamIdentifier streamIdentifier)
        {
            if (!m_isBackgroundStreamSupported)
            {
                return;
            }

            m_selectedStream = streamIdentifier;

            switch (streamIdentifier)
            {
                case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
                    {
                        m_streamSelector.StreamButton1.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
                    {
                        m_streamSelector.StreamButton2.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
                    {
                        m_streamSelector.StreamButton3.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
                    {
                        m_streamSelector.StreamButton4.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
                    {
                        m_streamSelector.StreamButton5.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
                    {
                        m_streamSelector.StreamButton6.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
                    {
                        m_streamSelector.StreamButton7.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
                    {
                        m_streamSelector.StreamButton8.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
                    {
                        m_streamSelector.StreamButton9.Checked = true;
                        break;
                    }
                case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
                    {
                        m_streamSelector.StreamButton10.Checked = true;
                        break;
                    }
            }

            if (streamIdentifier != ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                this.HideProfile();
            }
            else
            {
                this.ShowProfile();
            }
        }

        private void HideProfile()
        {
            // The original location is saved only on the first hide, so repeated hides never
            // overwrite it with the moved position.
            if (!m_FramingGroupLocation.HasValue)
            {
                m_FramingGroupLocation = m_gpFraming.Location;
            }

            // Moves the framing group up to the transmit group's row, where it lies over the
            // profile combo; the framing group was added to the panel before the combo, so it is
            // in front of it.
            m_gpFraming.Location = new Point(
                m_gpFraming.Location.X, 
                m_gpTransmit.Location.Y);
        }

        private void ShowProfile()
        {
            // Restores the saved position and clears it, so the next HideProfile saves afresh;
            // does nothing if the group was never moved.
            if (m_FramingGroupLocation.HasValue)
            {
                m_gpFraming.Location = m_FramingGroupLocation.Value;
                m_FramingGroupLocation = null;
            }
        }

        /// <summary>
        /// Copies every model value and display state into the controls for SelectedStream.
        /// Stream-indexed elements (transmission, payload, framing, frame size, TX rate) follow the
        /// selected stream, while shaping, burst, ramp, step and total rate come from single model
        /// values shared by all streams.
        /// </summary>
        private void setTrafficGenBackgroundConfigControls()
        {
            setSelectedStreamButton();
            // The profile is editable only on the first stream; every background stream sees it
            // read-only, whatever the model's display state says.
            if (SelectedStream != ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                m_cbProfile.DisplayState = DisplayState.ReadOnly;
            }
            else
            {
                m_cbProfile.DisplayState = m_multiStreamPageModel.JitterPacket.DisplayState;
            }
            m_cbProfile.SelectedIndex = m_multiStreamPageModel.JitterPacket.SelectedIndex;
            m_cbFrameTransmission.SafeSelectedItem =
                        m_multiStreamPageModel.FrameTransmission.GetValue(SelectedStream);
            m_cbFrameTransmission.DisplayState =
                m_multiStreamPageModel.FrameTransmission.GetDisplayState(SelectedStream);

            //Payload

            m_txtPayload.DisplayState = m_multiStreamPageModel.Payload.GetDisplayState(SelectedStream);
            m_txtPayload.Text = m_multiStreamPageModel.Payload.GetValue(SelectedStream);

            //Framing

            if (m_portPageModel.IPVersion.SelectedIndex == (int)EIpVersion.IpVersionV6)
            {
                m_cbIpUdpLayer.SafeSelectedItem = m_multiStreamPageModel.IpV6LayerStatus.
                    GetValue(SelectedStream);
                m_cbIpUdpLayer.DisplayState = m_multiStreamPageModel.IpV6LayerStatus.
                    GetDisplayState(SelectedStream);
            }
            else
            {
                m_cbIpUdpLayer.SafeSelectedItem = m_multiStreamPageModel.IpLayerStatus.
                    GetValue(SelectedStream);
                m_cbIpUdpLayer.DisplayState = m_multiStreamPageModel.IpLayerStatus.
                    GetDisplayState(SelectedStream);
            }

            //set Frame size
            m_txtFrameSize.DisplayState = m_multiStreamPageModel.FrameSize.GetDisplayState(SelectedStream);
            m_txtFrameSize.Text = m_multiStreamPageModel.FrameSize.
                                                  GetValue(SelectedStream);
            // Frame size bounds differ per stream, so the keyboard range is refreshed right after
            // the value.
            UpdateFrameSizeMinMaxRanges();

            // Transmit TX Rate
            m_txtTransmitRate.DisplayState = m_multiStreamPageModel.TransmitRate.
                                                      GetDisplayState(SelectedStream);
            // The rate string is converted with the cached speed and the current rate unit, so
            // both must be current before this runs.
            m_txtTransmitRate.Text = m_multiStreamPageModel.TransmitRate.
                                                  GetValue(SelectedStream, speed,
                                                           m_scenarioUIElementsProvider.CurrentRateUnit);

            // Transmit Total TX Rate
            m_txtTotalTransmitRate.DisplayState = m_multiStreamPageModel.TotalTransmitRate.DisplayState;
            m_txtTotalTransmitRate.Text = m_multiStreamPageModel.TotalTransmitRate.
                                                       GetValue(speed,
                                                                m_scenarioUIElementsProvider.CurrentRateUnit);

            // Set Max Transmit Rate

            if (m_multiStreamPageModel.ShapingMode.SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeContinuous)
            {
                // In continuous mode the max TX rate is read-only and its text is left as it was;
                // any other mode shows the model's value in the current unit.
                m_txtMaxTransmitRate.DisplayState = DisplayState.ReadOnly;
            }
            else
            {
                m_txtMaxTransmitRate.DisplayState = m_multiStreamPageModel.MaxTransmitRate.DisplayState;
                m_txtMaxTransmitRate.Text = m_multiStreamPageModel.MaxTransmitRate.
                                                           GetValue(speed,
                                                                    m_scenarioUIElementsProvider.CurrentRateUnit);
            }

            //Traffic Shaping mode
            m_cbShaping.DisplayState = m_multiStreamPageModel.ShapingMode.DisplayState;
            m_cbShaping.SelectedIndex = m_multiStreamPageModel.ShapingMode.SelectedIndex;

            //Burst Duty Cycle
            m_txtBurstDutyCycle.DisplayState = m_multiStreamPageModel.BurstDutyCycle.DisplayState;
            m_txtBurstDutyCycle.Text = m_multiStreamPageModel.BurstDutyCycle.Value;

            //Period
            m_txtTime.DisplayState = m_multiStreamPageModel.BurstTime.DisplayState;
            m_txtTime.Text = m_multiStreamPageModel.BurstTime.Value;
            //Ramp nb of steps
            m_txtRampNbOfSteps.DisplayState = m_multiStreamPageModel.RampNbOfSteps.DisplayState;
            m_txtRampNbOfSteps.Text = m_multiStreamPageModel.RampNbOfSteps.Value;
            //Step time
            m_txtStepTime.DisplayState = m_multiStreamPageModel.StepTime.DisplayState;
            m_txtStepTime.Text = m_multiStreamPageModel.StepTime.Value;
        }

        private void UpdateFrameSizeMinMaxRanges()
        {
            // The settings stay null until setVirtualKeyboard has run; before that, nothing is
            // updated.
            if (this.m_FrameSizeSettings != null)
            {
                this.m_FrameSizeSettings.Settings.MinValue =
                    m_multiStreamPageModel.FrameSize.GetMin(SelectedStream);
                this.m_FrameSizeSettings.Settings.MaxValue =
                    m_multiStreamPageModel.FrameSize.GetMax(SelectedStream);
            }
        }

        protected override void LoadStrings()
        {
            var globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();


            #region Stream Settings Control

            // Background Streams
            this.m_streamSelector.StreamLabel.Text = globalizationServices.GetString(
                LanguageStream.ID, "Stream.TitleStream");

            // UpdateStreamControls compares button text against this first-stream string and
            // parses every other button's text as a number, so these resource strings decide which
            // stream a click selects.
            this.m_streamSelector.StreamButton1.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1");
            this.m_streamSelector.StreamButton2.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier2");
            this.m_streamSelector.StreamButton3.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier3"); ;
            this.m_streamSelector.StreamButton4.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier4");
            this.m_streamSelector.StreamButton5.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier5"); ;
            this.m_streamSelector.StreamButton6.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier6");
            this.m_streamSelector.StreamButton7.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier7");
            this.m_streamSelector.StreamButton8.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier8"); ;
            this.m_streamSelector.StreamButton9.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier9");
            this.m_streamSelector.StreamButton10.Text = globalizationServices.
                GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier10");
            
            #endregion
            
            #region Main Control Strings

            // Frame Transmission ComboBox
            m_cbFrameTransmission.LabelText = m_multiStreamPageModel.StringLoader.FrameTransmission;

            // Framing ComboBox
            m_cbIpUdpLayer.LabelText = m_multiStreamPageModel.StringLoader.Framing;

            // Frame Size TextBox
            m_txtFrameSize.LabelText = m_multiStreamPageModel.StringLoader.FrameSize;

            // Payload TextBox
            m_txtPayload.LabelText = m_multiStreamPageModel.StringLoader.Payload;

            // Copy Main to All Backgrounds Button
            m_btnCopyMainToAllBackgrounds.Text = m_multiStreamPageModel.CopyMainToAllBackgroundsAction.Label;

            // Shaping Group
            m_gpShaping.Text = m_multiStreamPageModel.StringLoader.Shaping;

            // Framing Group
            m_gpFraming.Text = m_multiStreamPageModel.StringLoader.Framing;

            // Shaping ComboBox
            m_cbShaping.LabelText = m_multiStreamPageModel.ShapingMode.Label;

            // Burst Duty Cycle TextBox
            m_txtBurstDutyCycle.LabelText = m_multiStreamPageModel.BurstDutyCycle.Label;

            // Period TextBox
            m_txtTime.LabelText = m_multiStreamPageModel.BurstTime.Label;

            // Ramp Nb of Steps TextBox
            m_txtRampNbOfSteps.LabelText = m_multiStreamPageModel.RampNbOfSteps.Label;

            // Step time TextBox
            m_txtStepTime.LabelText = m_multiStreamPageModel.StepTime.Label;

            // Transmit ComboBox
            m_cbRateUnit.LabelText = globalizationServices.GetString(LanguageStream.ID,
                                                                     "Stream.TrafficGen.RateUnitAllStream");
            // Profile ComboBox
            this.m_cbProfile.LabelText = m_multiStreamPageModel.StringLoader.Profile;

            // Transmit group
            this.m_gpTransmit.Text =
                globalizationServices.GetString(LanguageStream.ID,
                                                "Stream.Title.Stream.Abbreviate.Transmission");
            
            #endregion
        }

        /// <summary>
        /// Adds the unit to three rate labels: a TXRate string X and unit string Y give "X (Y)".
        /// LoadStrings does not set these labels, so this method supplies them.
        /// </summary>
        private void setTransmitRateUnitLabel()
        {

            var rateUnitString =
                m_multiStreamPageModel.StringLoader.GetBandwidthUnitItem(
                    m_scenarioUIElementsProvider.CurrentRateUnit);

            // TX Rate
            m_txtTransmitRate.LabelText = String.Format("{0} ({1})",
                                                        m_multiStreamPageModel.StringLoader.TXRate,
                                                        rateUnitString);

            // Total TX Rate
            m_txtTotalTransmitRate.LabelText = String.Format("{0} ({1})",
                                                             m_multiStreamPageModel.StringLoader.TotalTXRate,
                                                             rateUnitString);

            // Max. TX Rate
            m_txtMaxTransmitRate.LabelText = String.Format("{0} ({1})",
                                                           m_multiStreamPageModel.MaxTransmitRate.Label,
                                                           rateUnitString);
        }

        private void FillRateUnit()
        {
            // The list is filled before the provider's index is selected, so that index exists
            // among the items.
            m_cbRateUnit.FillFromList(m_scenarioUIElementsProvider.GetAvailableRateUnit());
            m_cbRateUnit.SelectedIndex = m_scenarioUIElementsProvider.RateUnitIndex;
        }

        /// <summary>
        /// Get Page Models.
        /// </summary>
        private void GetPageModels()
        {

            // All three models use instance 1 of their type; a direct cast throws
            // InvalidCastException if the provider returns another type.
            m_portPageModel = (EthernetPortPageModel)
                              this.PageModelProvider.GetPageModel(new PageModelID(
                                                                      typeof(EthernetPortPageModel), 1));
            m_multiStreamPageModel = (TrafficGenMultiStreamConfigPageModel)
                              this.PageModelProvider.
                              GetPageModel(new PageModelID(
                                               typeof(TrafficGenMultiStreamConfigPageModel), 1));
            m_testStatisticsPageModel = (TestStatisticsPageModel)
                                       this.PageModelProvider.
                                       GetPageModel(new PageModelID(
                                                        typeof(TestStatisticsPageModel),
                                                        1));
        }

        /// <summary>
        /// Request Page Models.
        /// </summary>
        private void RequestPageModels()
        {
            // Each model receives a filter method that lists the instances it should load.
            m_portPageModel.Request(GetPortPageModelFilteredObjectList);
            m_testStatisticsPageModel.Request(GetTestStatisticsPageModelFilteredObjectList);
        }

        private void UpdateTextControls()
        {
            if (m_isBackgroundStreamSupported)
            {
                // Each stream button is run through the selection logic in panel order, which
                // writes each button's index into the model's stream selection. The stored index
                // is saved first and put back after the loop, then the stored stream is selected.
                int storedStreamIndex = m_multiStreamPageModel.Stream.SelectedIndex;
                foreach (Control uiControl in m_streamSelector.StreamPanel.Controls)
                {
                    if (uiControl is PushDownButton)
                    {
                        this.UpdateStreamControls(uiControl);
                    }
                }

                m_multiStreamPageModel.Stream.SelectedIndex = storedStreamIndex;
                setSelectedStream(m_multiStreamPageModel.
                    Stream.SelectedValue);
            }

            // Everything below depends on the provider, so without it the page keeps its designer
            // values.
            if (m_scenarioUIElementsProvider != null)
            {
                // Order matters: speed first, then the dependent controls, the verdict unit for
                // the current rate unit, dependent controls again, the rate-unit combo, the combo
                // item lists, all control values, and last the copy button state.
                updatePortSpeed();
                UpdateDependentControls();

                switch (m_scenarioUIElementsProvider.CurrentRateUnit)
                {
                    case BandwidthRateUnit.Mbps:
                    case BandwidthRateUnit.Gbps:
                        {
                            m_multiStreamPageModel.ThroughputPassFailVerdictUnit.Value = TrafficGenThresholdUnit.ThresholdUnitBps;
                            break;
                        }
                    case BandwidthRateUnit.Percent:
                        {
                            m_multiStreamPageModel.ThroughputPassFailVerdictUnit.Value = TrafficGenThresholdUnit.ThresholdUnitPercent;
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }

                UpdateDependentControls();
                FillRateUnit();
                // The combo lists are loaded before the values are set, so the selections have
                // items to match.
                loadTrafficGenBackgroundConfigControls();
                updateTrafficGenBackgroundConfigControls();
                UpdateCopyMainToAllBackgroundsDisplayState();
            }
        }

        /// <summary>
        /// Validate Frame Size text input with the value.
        /// </summary>
        private void ValidateFrameSize(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Frame size bounds differ per stream, so validation uses the stream selected at the
            // moment of input, not the one the keyboard was built for.
            this.m_virtualKbValidator.ValidateInputValue(this.SelectedStream, m_multiStreamPageModel.
                    FrameSize, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validate Payload text input with the value.
        /// </summary>
        private void ValidatePayload(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            this.m_virtualKbValidator.ValidateInputValue(this.SelectedStream, m_multiStreamPageModel.
                    Payload, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validate BurstDutyCycle text input with the value.
        /// </summary>
        private void ValidateBurstDutyCycle(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Burst duty cycle is a single value shared by all streams, so no stream is passed.
            this.m_virtualKbValidator.ValidateInputValue(m_multiStreamPageModel.BurstDutyCycle,
                ref textInputValidationArgs);
        }

        /// <summary>
        /// Validate Ramp Nb of Steps text input with the value.
        /// </summary>
        private void ValidateRampNbOfSteps(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            this.m_virtualKbValidator.ValidateInputValue(m_multiStreamPageModel.RampNbOfSteps,
                ref textInputValidationArgs);
        }

        /// <summary>
        /// Validate Step time text input with the value.
        /// </summary>
        private void ValidateStepTime(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            this.m_virtualKbValidator.ValidateInputValue(m_multiStreamPageModel.StepTime,
                ref textInputValidationArgs);
        }

        /// <summary>
        /// Validate Max TX Rate text input with the value.
        /// </summary>
        private void ValidateMaxTransmitRate(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The typed value is checked with the cached speed and the current rate unit, the same
            // ones used to display it.
            this.m_virtualKbValidator.ValidateInputValue(m_multiStreamPageModel.MaxTransmitRate,
                ref textInputValidationArgs, speed, m_scenarioUIElementsProvider.CurrentRateUnit);
        }

        /// <summary>
        /// Validate TX Rate text input with the value.
        /// </summary>
        private void ValidateTransmitRate(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // TX rate is both per stream and rate based, so stream, speed and unit are all passed.
            this.m_virtualKbValidator.ValidateInputValue(this.SelectedStream, m_multiStreamPageModel.
                          TransmitRate, ref textInputValidationArgs, speed,
                          m_scenarioUIElementsProvider.CurrentRateUnit);
        }

        /// <summary>
        /// Validate Period text input with the value.
        /// </summary>
        private void ValidatePeriod(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            this.m_virtualKbValidator.ValidateInputValue(m_multiStreamPageModel.BurstTime,
                ref textInputValidationArgs);
        }

        /// <summary>
        /// Set Virtual keyboard
        /// </summary>
        private void setVirtualKeyboard()
        {
            // Frame size uses SelectedStream, while payload and TX rate use the model's
            // Stream.SelectedIndex cast to a stream identifier.
            int selectedStreamIndex = m_multiStreamPageModel.Stream.SelectedIndex;
            VirtualKeyboardFactory virtualKeyBoard = new VirtualKeyboardFactory();

            // Frame size
            int minFrameSize = Convert.ToInt32(m_multiStreamPageModel.FrameSize.GetMin(SelectedStream));
            int maxFrameSize = Convert.ToInt32(m_multiStreamPageModel.FrameSize.GetMax(SelectedStream));

            // Integer keyboard with a four-digit mask, bounded by the stream's frame size min and
            // max and checked again by ValidateFrameSize.
            m_FrameSizeSettings = virtualKeyBoard.CreateIntegerTextInputManager(
                MaskStrings.FourDigitsMask,
                minFrameSize,
                maxFrameSize,
                m_txtFrameSize.LabelText,
                this.ValidateFrameSize);

            m_txtFrameSize.TextInputManager = this.m_FrameSizeSettings;
            
            // TX Rate
            this.setTxRateVirtualKeyboard(selectedStreamIndex);

            // Payload
            string minPayload = m_multiStreamPageModel.Payload.GetMin(
                (ETrafficStreamIdentifier) selectedStreamIndex);
            string maxPayload = m_multiStreamPageModel.Payload.GetMax(
                (ETrafficStreamIdentifier) selectedStreamIndex);

            // Payload bounds are kept as strings and given to a hexadecimal keyboard with a
            // two-character mask.
            m_PayloadSettings = virtualKeyBoard.CreateHexadecimalTextInputManager(
                MaskStrings.Hexadecimal2,
                minPayload,
                maxPayload,
                m_txtPayload.LabelText,
                this.ValidatePayload);

            m_txtPayload.TextInputManager = this.m_PayloadSettings;

            // Burst Duty Cycle (Percent)
            int minBurstDutyCycle = Convert.ToInt32(m_multiStreamPageModel.BurstDutyCycle.Min);
            int maxBurstDutyCycle = Convert.ToInt32(m_multiStreamPageModel.BurstDutyCycle.Max);

            // Burst duty cycle, ramp steps, step time and period are shared values, so their
            // bounds do not depend on the stream.
            m_BurstDutyCycleSettings = virtualKeyBoard.CreateIntegerTextInputManager(
                MaskStrings.ThreeDigitsMask,
                minBurstDutyCycle,
                maxBurstDutyCycle,
                m_txtBurstDutyCycle.LabelText,
                this.ValidateBurstDutyCycle);
            m_txtBurstDutyCycle.TextInputManager = this.m_BurstDutyCycleSettings;

            // Ramp nb of Steps 
            int minRampNbOfSteps = Convert.ToInt32(m_multiStreamPageModel.RampNbOfSteps.Min);
            int maxRampNbOfSteps = Convert.ToInt32(m_multiStreamPageModel.RampNbOfSteps.Max);

            m_RampNbOfStepsSettings = virtualKeyBoard.CreateIntegerTextInputManager(
                MaskStrings.ThreeDigitsMask,
                minRampNbOfSteps,
                maxRampNbOfSteps,
                m_txtRampNbOfSteps.LabelText,
                this.ValidateRampNbOfSteps);
            m_txtRampNbOfSteps.TextInputManager = this.m_RampNbOfStepsSettings;

            // Step Time
            int minStepTime = Convert.ToInt32(m_multiStreamPageModel.StepTime.Min);
            int maxStepTime = Convert.ToInt32(m_multiStreamPageModel.StepTime.Max);

            m_StepTimeSettings = virtualKeyBoard.CreateIntegerTextInputManager(
                MaskStrings.FourDigitsMask,
                minStepTime,
                maxStepTime,
                m_txtStepTime.LabelText,
                this.ValidateStepTime);
            m_txtStepTime.TextInputManager = this.m_StepTimeSettings;

            // Max TX Rate
            float minTxRate = Convert.ToSingle(m_multiStreamPageModel.MaxTransmitRate.
                GetMin(speed, BandwidthRateUnit.Percent));
            float maxTxRate = Convert.ToSingle(m_multiStreamPageModel.MaxTransmitRate.
                GetMax(speed, m_scenarioUIElementsProvider.
                    CurrentRateUnit));
            m_MaxTransmitRateSettings = virtualKeyBoard.CreateFloatTextInputManager(
                MaskStrings.FloatMask3Decimal,
                minTxRate,
                maxTxRate,
                m_multiStreamPageModel.MaxTransmitRate.Label,
                this.ValidateMaxTransmitRate);
            m_txtMaxTransmitRate.TextInputManager = this.m_MaxTransmitRateSettings;

            // Time (Period)
            int minPeriod = Convert.ToInt32(m_multiStreamPageModel.BurstTime.Min);
            int maxPeriod = Convert.ToInt32(m_multiStreamPageModel.BurstTime.Max);

            m_PeriodSettings = virtualKeyBoard.CreateIntegerTextInputManager(
                MaskStrings.FourDigitsMask,
                minPeriod,
                maxPeriod,
                m_txtTime.LabelText,
                this.ValidatePeriod);
            m_txtTime.TextInputManager = this.m_PeriodSettings;
        }

        /// <summary>
        /// Builds the TX-rate keyboard in two cases: continuous shaping with the given index on the
        /// first stream, or the model's selected stream not being the first. The first stream with
        /// burst or ramp shaping keeps its current manager. A new factory is created on each call.
        /// </summary>
        private void setTxRateVirtualKeyboard(int selectedStreamIndex)
        {
            VirtualKeyboardFactory virtualKeyBoard = new VirtualKeyboardFactory();

            //If Traffic shaping mode of Main Stream is set to constant and the selected stream is main stream then
            //set the Transmit rate keyboard for the main stream.
            if (m_multiStreamPageModel.ShapingMode.SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeContinuous &&
                selectedStreamIndex == (int)ETrafficStreamIdentifier.TrafficStreamIdentifier1)
            {
                // As in setVirtualKeyboard, the minimum is taken in percent and the maximum in the
                // current rate unit.
                string minTxRate = m_multiStreamPageModel.
                    TransmitRate.GetMin((ETrafficStreamIdentifier)selectedStreamIndex, speed, BandwidthRateUnit.Percent);
                string maxTxRate = m_multiStreamPageModel.TransmitRate.
                    GetMax((ETrafficStreamIdentifier)selectedStreamIndex,
                           speed,
                           m_scenarioUIElementsProvider.
                               CurrentRateUnit);
                m_TransmitRateSettings = virtualKeyBoard.CreateFloatTextInputManager(
                    MaskStrings.FloatMask3Decimal,
                    minTxRate,
                    maxTxRate,
                    m_multiStreamPageModel.StringLoader.TXRate,
                    this.ValidateTransmitRate);
                m_txtTransmitRate.TextInputManager = m_TransmitRateSettings;
            }
            else
            {
                if (m_multiStreamPageModel.Stream.SelectedIndex !=
                        (int)ETrafficStreamIdentifier.TrafficStreamIdentifier1)
                {
                    string minTxRate = m_multiStreamPageModel.
                        TransmitRate.GetMin((ETrafficStreamIdentifier)selectedStreamIndex, speed, BandwidthRateUnit.Percent);
                    string maxTxRate = m_multiStreamPageModel.TransmitRate.
                        GetMax((ETrafficStreamIdentifier)selectedStreamIndex,
                               speed,
                               m_scenarioUIElementsProvider.
                                   CurrentRateUnit);
                    m_TransmitRateSettings = virtualKeyBoard.CreateFloatTextInputManager(
                        MaskStrings.FloatMask3Decimal,
                        minTxRate,
                        maxTxRate,
                        m_multiStreamPageModel.StringLoader.TXRate,
                        this.ValidateTransmitRate);
                    m_txtTransmitRate.TextInputManager = m_TransmitRateSettings;
                }
            }
        }

        /// <summary>
        /// Refreshes the bounds of existing keyboards after speed, unit or stream changes, but only
        /// for the current shaping mode: TX rate in continuous mode, duty cycle, period and max
        /// rate in burst mode, steps, step time and max rate in ramp mode. Payload bounds are
        /// refreshed in every mode.
        /// </summary>
        private void UpdateKeyboardMinMaxRanges()
        {
            if (this.m_multiStreamPageModel != null)
            {
                if (this.m_multiStreamPageModel.ShapingMode.
                        SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeContinuous)
                {
                    if (this.m_TransmitRateSettings != null)
                    {
                        this.m_TransmitRateSettings.Settings.MinValue =
                            this.m_multiStreamPageModel.TransmitRate.GetMin(
                                this.SelectedStream, this.speed, BandwidthRateUnit.Percent);
                        this.m_TransmitRateSettings.Settings.MaxValue =
                            this.m_multiStreamPageModel.TransmitRate.GetMax(
                                this.SelectedStream, this.speed,
                                this.m_scenarioUIElementsProvider.CurrentRateUnit);
                    }
                }
                else if (this.m_multiStreamPageModel.ShapingMode.
                    SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeBurst)
                {
                    if (this.m_BurstDutyCycleSettings != null)
                    {
                        this.m_BurstDutyCycleSettings.Settings.MinValue =
                            this.m_multiStreamPageModel.BurstDutyCycle.Min;
                        this.m_BurstDutyCycleSettings.Settings.MaxValue =
                            this.m_multiStreamPageModel.BurstDutyCycle.Max;
                    }

                    if (this.m_PeriodSettings != null)
                    {
                        this.m_PeriodSettings.Settings.MinValue =
                            this.m_multiStreamPageModel.BurstTime.Min;
                        this.m_PeriodSettings.Settings.MaxValue =
                            this.m_multiStreamPageModel.BurstTime.Max;
                    }

                    if (this.m_MaxTransmitRateSettings != null)
                    {
                        this.m_MaxTransmitRateSettings.Settings.MinValue =
                            this.m_multiStreamPageModel.MaxTransmitRate.GetMin(
                                this.speed, BandwidthRateUnit.Percent);
                        this.m_MaxTransmitRateSettings.Settings.MaxValue =
                            this.m_multiStreamPageModel.MaxTransmitRate.GetMax(
                                this.speed, this.m_scenarioUIElementsProvider.CurrentRateUnit);
                    }
                }
                else if (this.m_multiStreamPageModel.ShapingMode.
                    SelectedIndex == (int)ETrafficStreamShapingMode.TrafficStreamShapingModeRamp)
                {
                    if (this.m_RampNbOfStepsSettings != null)
                    {
                        this.m_RampNbOfStepsSettings.Settings.MinValue =
                            this.m_multiStreamPageModel.RampNbOfSteps.Min;
                        this.m_RampNbOfStepsSettings.Settings.MaxValue =
                            this.m_multiStreamPageModel.RampNbOfSteps.Max;
                    }

                    if (this.m_StepTimeSettings != null)
                    {
                        this.m_StepTimeSettings.Settings.MinValue =
                            this.m_multiStreamPageModel.StepTime.Min;
                        this.m_StepTimeSettings.Settings.MaxValue =
                            this.m_multiStreamPageModel.StepTime.Max;
                    }

                    if (this.m_MaxTransmitRateSettings != null)
                    {
                        this.m_MaxTransmitRateSettings.Settings.MinValue =
                            this.m_multiStreamPageModel.MaxTransmitRate.GetMin(
                                this.speed, BandwidthRateUnit.Percent);
                        this.m_MaxTransmitRateSettings.Settings.MaxValue =
                            this.m_multiStreamPageModel.MaxTransmitRate.GetMax(
                                this.speed, this.m_scenarioUIElementsProvider.CurrentRateUnit);
                    }
                }

                if (this.m_PayloadSettings != null)
                {
                    this.m_PayloadSettings.Settings.MinValue =
                        this.m_multiStreamPageModel.Payload.GetMin(SelectedStream);
                    this.m_PayloadSettings.Settings.MaxValue =
                        this.m_multiStreamPageModel.Payload.GetMax(SelectedStream);
                }
            }
        }


        /// <summary>
        /// Initial the view.
        /// </summary>
        protected override void OnInitializeView()
        {
            // The models must be fetched and requested first, because the capability check,
            // keyboards and UpdateTextControls all read them.
            GetPageModels();
            RequestPageModels();

            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);

            var compatiblePresentationModelProvider = ((IProtocolModelProviderProvider)this.PageModelProvider).
                                                         GetModelProvider
                <ICompatibleAppScenarioPresentationModelProvider>();

            var frameAnalyzerCapabilites =
                compatiblePresentationModelProvider.ModuleCapabilities.
                GetCapabilities<Ralsanex.Product86x.Instrument.ProductManager.IFrameAnalyzerCapabilities>();

            // Throws if the module reports no frame analyzer capabilities, before the multi-stream
            // flag is read.
            Guard.ThrowIfParamNull(frameAnalyzerCapabilites, "capabilities");

            m_isBackgroundStreamSupported = frameAnalyzerCapabilites.MultipleStreamsEnabled;

            // With one stream, the selector is disabled and hidden, which can trigger
            // m_streamSelector_VisibleChanged to move the sub-panel up; the first button is
            // checked so it matches SelectedStream.
            if (!m_isBackgroundStreamSupported)
            {
                this.m_streamSelector.Enabled = false;
                this.m_streamSelector.Visible = false;
                this.m_streamSelector.StreamButton1.Checked = true;
            }

            // The provider is read before setVirtualKeyboard, which uses its current rate unit
            // without a null check.
            this.m_scenarioUIElementsProvider = ((IProtocolModelProviderProvider)this.PageModelProvider).
                                                      GetModelProvider<IFrameAnalyzerScenarioModelProvider>()
                                                      .ScenarioUIElementsProvider;

            base.OnInitializeView();

            // Keyboards are built before UpdateTextControls so that its range updates find
            // settings objects to adjust rather than nulls.
            setVirtualKeyboard();
            UpdateTextControls();
        }
        #endregion

        #region View Designer Generated Code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Stream selector exposing the label, the panel of push-down buttons and StreamButton1 to
        /// StreamButton10 that the page drives.
        /// </summary>
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI.StreamSelector m_streamSelector;
        /// <summary>
        /// Holds the shaping, framing and transmit groups, the profile row and the copy button;
        /// moved to the selector's location when the selector is hidden.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XPanel m_pnlSubControls;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpShaping;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtMaxTransmitRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMaxTxRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtStepTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblStepTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtRampNbOfSteps;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRamp;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtTime;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblPeriod;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtBurstDutyCycle;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblBurstDutyCycle;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbShaping;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblShaping;
        /// <summary>
        /// Framing group moved by HideProfile and ShowProfile to hide or show the profile row.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpFraming;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtPayload;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblPayload;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtFrameSize;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameSize;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbIpUdpLayer;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblIpUdpLayer;
        /// <summary>
        /// Copy button: repositioned when the shaping group shows or hides, hidden with the
        /// selector, and read-only once the test condition is completed.
        /// </summary>
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnCopyMainToAllBackgrounds;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpTransmit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtTransmitRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTransmitRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtTotalTransmitRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTotalTransmitRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbRateUnit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbFrameTransmission;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameTransmission;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRateUnit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbProfile;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblProfile;

        /// <summary>
        /// Releases the port and test statistics models only while m_portPageModel is set, then
        /// clears it, so a second Dispose call does not release them again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Release
            if (disposing && m_portPageModel != null)
            {
                m_portPageModel.Release();
                m_testStatisticsPageModel.Release();
                m_portPageModel = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree: the stream selector above a sub-panel holding the shaping,
        /// framing and transmit groups, the profile row and the copy button. Each input is linked
        /// to its label and its VisibleChanged, SelectionChangeCommitted and Click handlers are
        /// wired. Keyboard managers stay null until setVirtualKeyboard, and LoadStrings later sets
        /// the label texts from the models and resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_streamSelector = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI.StreamSelector();
            this.m_pnlSubControls = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_gpShaping = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtMaxTransmitRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblMaxTxRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtStepTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblStepTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtRampNbOfSteps = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblRamp = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtTime = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblPeriod = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtBurstDutyCycle = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblBurstDutyCycle = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbShaping = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblShaping = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpFraming = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtPayload = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblPayload = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbIpUdpLayer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblIpUdpLayer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_btnCopyMainToAllBackgrounds = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_gpTransmit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtTransmitRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTransmitRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtTotalTransmitRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTotalTransmitRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbRateUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbFrameTransmission = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblFrameTransmission = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblRateUnit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblProfile = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbProfile = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_pnlSubControls.SuspendLayout();
            this.m_gpShaping.SuspendLayout();
            this.m_gpFraming.SuspendLayout();
            this.m_gpTransmit.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_streamSelector
            // 
            this.m_streamSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_streamSelector.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_streamSelector.Location = new System.Drawing.Point(5, 5);
            this.m_streamSelector.Margin = new System.Windows.Forms.Padding(2);
            this.m_streamSelector.MaximumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.MinimumSize = new System.Drawing.Size(648, 50);
            this.m_streamSelector.Name = "m_streamSelector";
            this.m_streamSelector.Size = new System.Drawing.Size(648, 50);
            this.m_streamSelector.TabIndex = 6;
            this.m_streamSelector.TabStop = false;
            this.m_streamSelector.VisibleChanged += new System.EventHandler(this.m_streamSelector_VisibleChanged);
            // 
            // m_pnlSubControls
            // 
            this.m_pnlSubControls.Controls.Add(this.m_gpShaping);
            this.m_pnlSubControls.Controls.Add(m_gpFraming);
            this.m_pnlSubControls.Controls.Add(this.m_cbProfile);
            this.m_pnlSubControls.Controls.Add(this.m_btnCopyMainToAllBackgrounds);
            this.m_pnlSubControls.Controls.Add(this.m_lblProfile);
            this.m_pnlSubControls.Controls.Add(this.m_gpTransmit);
            this.m_pnlSubControls.Location = new System.Drawing.Point(5, 57);
            this.m_pnlSubControls.Margin = new System.Windows.Forms.Padding(2);
            this.m_pnlSubControls.Name = "m_pnlSubControls";
            this.m_pnlSubControls.Size = new System.Drawing.Size(650, 304);
            this.m_pnlSubControls.TabIndex = 9;
            // 
            // m_gpShaping
            // 
            this.m_gpShaping.AvsRegistrationName = null;
            this.m_gpShaping.ControlIDString = "Shaping";
            this.m_gpShaping.Controls.Add(this.m_txtMaxTransmitRate);
            this.m_gpShaping.Controls.Add(this.m_txtStepTime);
            this.m_gpShaping.Controls.Add(this.m_txtRampNbOfSteps);
            this.m_gpShaping.Controls.Add(this.m_txtTime);
            this.m_gpShaping.Controls.Add(this.m_txtBurstDutyCycle);
            this.m_gpShaping.Controls.Add(this.m_cbShaping);
            this.m_gpShaping.Controls.Add(this.m_lblMaxTxRate);
            this.m_gpShaping.Controls.Add(this.m_lblStepTime);
            this.m_gpShaping.Controls.Add(this.m_lblRamp);
            this.m_gpShaping.Controls.Add(this.m_lblPeriod);
            this.m_gpShaping.Controls.Add(this.m_lblBurstDutyCycle);
            this.m_gpShaping.Controls.Add(this.m_lblShaping);
            this.m_gpShaping.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpShaping.Location = new System.Drawing.Point(3, 145);
            this.m_gpShaping.Margin = new System.Windows.Forms.Padding(2);
            this.m_gpShaping.Name = "m_gpShaping";
            this.m_gpShaping.Padding = new System.Windows.Forms.Padding(4);
            this.m_gpShaping.Size = new System.Drawing.Size(645, 110);
            this.m_gpShaping.TabIndex = 12;
            this.m_gpShaping.TabStop = false;
            this.m_gpShaping.Text = "Shaping";
            this.m_gpShaping.VisibleChanged += new System.EventHandler(this.m_gpShaping_VisibleChanged);
            // 
            // m_txtMaxTransmitRate
            // 
            this.m_txtMaxTransmitRate.AvsRegistrationName = null;
            this.m_txtMaxTransmitRate.ControlIDString = "MaxTransmitRate";
            this.m_txtMaxTransmitRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtMaxTransmitRate.Label = this.m_lblMaxTxRate;
            this.m_txtMaxTransmitRate.Location = new System.Drawing.Point(473, 78);
            this.m_txtMaxTransmitRate.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtMaxTransmitRate.Name = "m_txtMaxTransmitRate";
            this.m_txtMaxTransmitRate.Size = new System.Drawing.Size(165, 23);
            this.m_txtMaxTransmitRate.TabIndex = 11;
            this.m_txtMaxTransmitRate.TextInputManager = null;
            // 
            // m_lblMaxTxRate
            // 
            this.m_lblMaxTxRate.AutoSize = true;
            this.m_lblMaxTxRate.AvsRegistrationName = null;
            this.m_lblMaxTxRate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMaxTxRate.ControlIDString = "m_lblMaxTxRate";
            this.m_lblMaxTxRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMaxTxRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMaxTxRate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMaxTxRate.Location = new System.Drawing.Point(327, 80);
            this.m_lblMaxTxRate.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblMaxTxRate.Name = "m_lblMaxTxRate";
            this.m_lblMaxTxRate.Size = new System.Drawing.Size(81, 16);
            this.m_lblMaxTxRate.TabIndex = 10;
            this.m_lblMaxTxRate.Text = "Max TX Rate";
            this.m_lblMaxTxRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtStepTime
            // 
            this.m_txtStepTime.AvsRegistrationName = null;
            this.m_txtStepTime.ControlIDString = "StepTime";
            this.m_txtStepTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtStepTime.Label = this.m_lblStepTime;
            this.m_txtStepTime.Location = new System.Drawing.Point(473, 47);
            this.m_txtStepTime.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtStepTime.Name = "m_txtStepTime";
            this.m_txtStepTime.Size = new System.Drawing.Size(165, 23);
            this.m_txtStepTime.TabIndex = 9;
            this.m_txtStepTime.TextInputManager = null;
            // 
            // m_lblStepTime
            // 
            this.m_lblStepTime.AutoSize = true;
            this.m_lblStepTime.AvsRegistrationName = null;
            this.m_lblStepTime.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblStepTime.ControlIDString = "m_lblStepTime";
            this.m_lblStepTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblStepTime.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblStepTime.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblStepTime.Location = new System.Drawing.Point(327, 49);
            this.m_lblStepTime.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblStepTime.Name = "m_lblStepTime";
            this.m_lblStepTime.Size = new System.Drawing.Size(67, 16);
            this.m_lblStepTime.TabIndex = 8;
            this.m_lblStepTime.Text = "Step Time";
            this.m_lblStepTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtRampNbOfSteps
            // 
            this.m_txtRampNbOfSteps.AvsRegistrationName = null;
            this.m_txtRampNbOfSteps.ControlIDString = "RampNbOfSteps";
            this.m_txtRampNbOfSteps.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtRampNbOfSteps.Label = this.m_lblRamp;
            this.m_txtRampNbOfSteps.Location = new System.Drawing.Point(473, 16);
            this.m_txtRampNbOfSteps.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtRampNbOfSteps.Name = "m_txtRampNbOfSteps";
            this.m_txtRampNbOfSteps.Size = new System.Drawing.Size(165, 23);
            this.m_txtRampNbOfSteps.TabIndex = 7;
            this.m_txtRampNbOfSteps.TextInputManager = null;
            // 
            // m_lblRamp
            // 
            this.m_lblRamp.AutoSize = true;
            this.m_lblRamp.AvsRegistrationName = null;
            this.m_lblRamp.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblRamp.ControlIDString = "m_lblRamp";
            this.m_lblRamp.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRamp.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRamp.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblRamp.Location = new System.Drawing.Point(327, 18);
            this.m_lblRamp.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblRamp.Name = "m_lblRamp";
            this.m_lblRamp.Size = new System.Drawing.Size(115, 16);
            this.m_lblRamp.TabIndex = 6;
            this.m_lblRamp.Text = "Ramp Nb. of Steps";
            this.m_lblRamp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtTime
            // 
            this.m_txtTime.AvsRegistrationName = null;
            this.m_txtTime.ControlIDString = "Time";
            this.m_txtTime.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTime.Label = this.m_lblPeriod;
            this.m_txtTime.Location = new System.Drawing.Point(142, 78);
            this.m_txtTime.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtTime.Name = "m_txtTime";
            this.m_txtTime.Size = new System.Drawing.Size(165, 23);
            this.m_txtTime.TabIndex = 5;
            this.m_txtTime.TextInputManager = null;
            // 
            // m_lblPeriod
            // 
            this.m_lblPeriod.AutoSize = true;
            this.m_lblPeriod.AvsRegistrationName = null;
            this.m_lblPeriod.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPeriod.ControlIDString = "m_lblPeriod";
            this.m_lblPeriod.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPeriod.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPeriod.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPeriod.Location = new System.Drawing.Point(8, 80);
            this.m_lblPeriod.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblPeriod.Name = "m_lblPeriod";
            this.m_lblPeriod.Size = new System.Drawing.Size(44, 16);
            this.m_lblPeriod.TabIndex = 4;
            this.m_lblPeriod.Text = "Period";
            this.m_lblPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtBurstDutyCycle
            // 
            this.m_txtBurstDutyCycle.AvsRegistrationName = null;
            this.m_txtBurstDutyCycle.ControlIDString = "BurstDutyCycle";
            this.m_txtBurstDutyCycle.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtBurstDutyCycle.Label = this.m_lblBurstDutyCycle;
            this.m_txtBurstDutyCycle.Location = new System.Drawing.Point(142, 47);
            this.m_txtBurstDutyCycle.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtBurstDutyCycle.Name = "m_txtBurstDutyCycle";
            this.m_txtBurstDutyCycle.Size = new System.Drawing.Size(165, 23);
            this.m_txtBurstDutyCycle.TabIndex = 3;
            this.m_txtBurstDutyCycle.TextInputManager = null;
            // 
            // m_lblBurstDutyCycle
            // 
            this.m_lblBurstDutyCycle.AutoSize = true;
            this.m_lblBurstDutyCycle.AvsRegistrationName = null;
            this.m_lblBurstDutyCycle.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblBurstDutyCycle.ControlIDString = "m_lblBurstDutyCycle";
            this.m_lblBurstDutyCycle.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblBurstDutyCycle.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblBurstDutyCycle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblBurstDutyCycle.Location = new System.Drawing.Point(8, 49);
            this.m_lblBurstDutyCycle.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblBurstDutyCycle.Name = "m_lblBurstDutyCycle";
            this.m_lblBurstDutyCycle.Size = new System.Drawing.Size(104, 16);
            this.m_lblBurstDutyCycle.TabIndex = 2;
            this.m_lblBurstDutyCycle.Text = "Burst Duty Cycle ";
            this.m_lblBurstDutyCycle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbShaping
            // 
            this.m_cbShaping.AvsRegistrationName = null;
            this.m_cbShaping.ControlIDString = "Shaping";
            this.m_cbShaping.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbShaping.DropDownHeight = 243;
            this.m_cbShaping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbShaping.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbShaping.FormattingEnabled = true;
            this.m_cbShaping.Label = this.m_lblShaping;
            this.m_cbShaping.Location = new System.Drawing.Point(142, 16);
            this.m_cbShaping.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbShaping.Name = "m_cbShaping";
            this.m_cbShaping.Size = new System.Drawing.Size(165, 23);
            this.m_cbShaping.TabIndex = 1;
            this.m_cbShaping.SelectionChangeCommitted += new System.EventHandler(this.m_cbShaping_SelectionChangeCommitted);
            // 
            // m_lblShaping
            // 
            this.m_lblShaping.AutoSize = true;
            this.m_lblShaping.AvsRegistrationName = null;
            this.m_lblShaping.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblShaping.ControlIDString = "m_lblShaping";
            this.m_lblShaping.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblShaping.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblShaping.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblShaping.Location = new System.Drawing.Point(8, 18);
            this.m_lblShaping.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblShaping.Name = "m_lblShaping";
            this.m_lblShaping.Size = new System.Drawing.Size(54, 16);
            this.m_lblShaping.TabIndex = 0;
            this.m_lblShaping.Text = "Shaping";
            this.m_lblShaping.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gpFraming
            // 
            this.m_gpFraming.AvsRegistrationName = null;
            this.m_gpFraming.ControlIDString = "a200CompUIGroupBox2";
            this.m_gpFraming.Controls.Add(this.m_txtPayload);
            this.m_gpFraming.Controls.Add(this.m_txtFrameSize);
            this.m_gpFraming.Controls.Add(this.m_cbIpUdpLayer);
            this.m_gpFraming.Controls.Add(this.m_lblPayload);
            this.m_gpFraming.Controls.Add(this.m_lblFrameSize);
            this.m_gpFraming.Controls.Add(this.m_lblIpUdpLayer);
            this.m_gpFraming.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpFraming.Location = new System.Drawing.Point(3, 36);
            this.m_gpFraming.Margin = new System.Windows.Forms.Padding(2);
            this.m_gpFraming.Name = "m_gpFraming";
            this.m_gpFraming.Padding = new System.Windows.Forms.Padding(4);
            this.m_gpFraming.Size = new System.Drawing.Size(315, 109);
            this.m_gpFraming.TabIndex = 9;
            this.m_gpFraming.TabStop = false;
            this.m_gpFraming.Text = "Framing";
            // 
            // m_txtPayload
            // 
            this.m_txtPayload.AvsRegistrationName = null;
            this.m_txtPayload.ControlIDString = "m_txtPayload";
            this.m_txtPayload.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtPayload.Label = this.m_lblPayload;
            this.m_txtPayload.Location = new System.Drawing.Point(142, 78);
            this.m_txtPayload.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtPayload.Name = "m_txtPayload";
            this.m_txtPayload.Size = new System.Drawing.Size(165, 23);
            this.m_txtPayload.TabIndex = 5;
            this.m_txtPayload.TextInputManager = null;
            // 
            // m_lblPayload
            // 
            this.m_lblPayload.AutoSize = true;
            this.m_lblPayload.AvsRegistrationName = null;
            this.m_lblPayload.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPayload.ControlIDString = "m_lblPayload";
            this.m_lblPayload.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPayload.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPayload.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPayload.Location = new System.Drawing.Point(8, 81);
            this.m_lblPayload.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblPayload.Name = "m_lblPayload";
            this.m_lblPayload.Size = new System.Drawing.Size(52, 16);
            this.m_lblPayload.TabIndex = 4;
            this.m_lblPayload.Text = "Payload";
            // 
            // m_txtFrameSize
            // 
            this.m_txtFrameSize.AvsRegistrationName = null;
            this.m_txtFrameSize.ControlIDString = "m_txtFrameSize";
            this.m_txtFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFrameSize.Label = this.m_lblFrameSize;
            this.m_txtFrameSize.Location = new System.Drawing.Point(142, 47);
            this.m_txtFrameSize.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtFrameSize.Name = "m_txtFrameSize";
            this.m_txtFrameSize.Size = new System.Drawing.Size(165, 23);
            this.m_txtFrameSize.TabIndex = 3;
            this.m_txtFrameSize.TextInputManager = null;
            // 
            // m_lblFrameSize
            // 
            this.m_lblFrameSize.AutoSize = true;
            this.m_lblFrameSize.AvsRegistrationName = null;
            this.m_lblFrameSize.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameSize.ControlIDString = "m_lblFrameSize";
            this.m_lblFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameSize.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameSize.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameSize.Location = new System.Drawing.Point(8, 50);
            this.m_lblFrameSize.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblFrameSize.Name = "m_lblFrameSize";
            this.m_lblFrameSize.Size = new System.Drawing.Size(73, 16);
            this.m_lblFrameSize.TabIndex = 2;
            this.m_lblFrameSize.Text = "Frame Size";
            // 
            // m_cbIpUdpLayer
            // 
            this.m_cbIpUdpLayer.AvsRegistrationName = null;
            this.m_cbIpUdpLayer.ControlIDString = "m_cbIpUdpLayer";
            this.m_cbIpUdpLayer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbIpUdpLayer.DropDownHeight = 243;
            this.m_cbIpUdpLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbIpUdpLayer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbIpUdpLayer.FormattingEnabled = true;
            this.m_cbIpUdpLayer.Label = this.m_lblIpUdpLayer;
            this.m_cbIpUdpLayer.Location = new System.Drawing.Point(142, 16);
            this.m_cbIpUdpLayer.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbIpUdpLayer.Name = "m_cbIpUdpLayer";
            this.m_cbIpUdpLayer.Size = new System.Drawing.Size(165, 23);
            this.m_cbIpUdpLayer.TabIndex = 1;
            this.m_cbIpUdpLayer.SelectionChangeCommitted += new System.EventHandler(this.m_cbIpUdpLayer_SelectionChangeCommitted);
            // 
            // m_lblIpUdpLayer
            // 
            this.m_lblIpUdpLayer.AutoSize = true;
            this.m_lblIpUdpLayer.AvsRegistrationName = null;
            this.m_lblIpUdpLayer.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblIpUdpLayer.ControlIDString = "m_lblIpUdpLayer";
            this.m_lblIpUdpLayer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblIpUdpLayer.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblIpUdpLayer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblIpUdpLayer.Location = new System.Drawing.Point(8, 19);
            this.m_lblIpUdpLayer.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblIpUdpLayer.Name = "m_lblIpUdpLayer";
            this.m_lblIpUdpLayer.Size = new System.Drawing.Size(55, 16);
            this.m_lblIpUdpLayer.TabIndex = 0;
            this.m_lblIpUdpLayer.Text = "Framing";
            // 
            // m_btnCopyMainToAllBackgrounds
            // 
            this.m_btnCopyMainToAllBackgrounds.AvsRegistrationName = null;
            this.m_btnCopyMainToAllBackgrounds.ControlIDString = "m_btnCopyMainToAllBackgrounds";
            this.m_btnCopyMainToAllBackgrounds.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnCopyMainToAllBackgrounds.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnCopyMainToAllBackgrounds.Label = null;
            this.m_btnCopyMainToAllBackgrounds.Location = new System.Drawing.Point(347, 262);
            this.m_btnCopyMainToAllBackgrounds.Margin = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.m_btnCopyMainToAllBackgrounds.Name = "m_btnCopyMainToAllBackgrounds";
            this.m_btnCopyMainToAllBackgrounds.Size = new System.Drawing.Size(301, 32);
            this.m_btnCopyMainToAllBackgrounds.TabIndex = 11;
            this.m_btnCopyMainToAllBackgrounds.Text = "Copy Main Sreatm to All Backgrounds";
            this.m_btnCopyMainToAllBackgrounds.UseVisualStyleBackColor = true;
            this.m_btnCopyMainToAllBackgrounds.Click += new System.EventHandler(this.m_btnCopyMainToAllBackgrounds_Click);
            // 
            // m_gpTransmit
            // 
            this.m_gpTransmit.AvsRegistrationName = null;
            this.m_gpTransmit.ControlIDString = "a200CompUIGroupBox1";
            this.m_gpTransmit.Controls.Add(this.m_txtTransmitRate);
            this.m_gpTransmit.Controls.Add(this.m_txtTotalTransmitRate);
            this.m_gpTransmit.Controls.Add(this.m_cbRateUnit);
            this.m_gpTransmit.Controls.Add(this.m_cbFrameTransmission);
            this.m_gpTransmit.Controls.Add(this.m_lblRateUnit);
            this.m_gpTransmit.Controls.Add(this.m_lblFrameTransmission);
            this.m_gpTransmit.Controls.Add(this.m_lblTotalTransmitRate);
            this.m_gpTransmit.Controls.Add(this.m_lblTransmitRate);
            this.m_gpTransmit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpTransmit.Location = new System.Drawing.Point(322, 5);
            this.m_gpTransmit.Margin = new System.Windows.Forms.Padding(2);
            this.m_gpTransmit.Name = "m_gpTransmit";
            this.m_gpTransmit.Padding = new System.Windows.Forms.Padding(4);
            this.m_gpTransmit.Size = new System.Drawing.Size(326, 140);
            this.m_gpTransmit.TabIndex = 10;
            this.m_gpTransmit.TabStop = false;
            this.m_gpTransmit.Text = "Transmit";
            // 
            // m_txtTransmitRate
            // 
            this.m_txtTransmitRate.AvsRegistrationName = null;
            this.m_txtTransmitRate.ControlIDString = "m_txtTransmitRate";
            this.m_txtTransmitRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTransmitRate.Label = this.m_lblTransmitRate;
            this.m_txtTransmitRate.Location = new System.Drawing.Point(154, 47);
            this.m_txtTransmitRate.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtTransmitRate.Name = "m_txtTransmitRate";
            this.m_txtTransmitRate.Size = new System.Drawing.Size(165, 23);
            this.m_txtTransmitRate.TabIndex = 3;
            this.m_txtTransmitRate.TextInputManager = null;
            // 
            // m_lblTransmitRate
            // 
            this.m_lblTransmitRate.AutoSize = true;
            this.m_lblTransmitRate.AvsRegistrationName = null;
            this.m_lblTransmitRate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTransmitRate.ControlIDString = "m_lblTransmitRate";
            this.m_lblTransmitRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTransmitRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTransmitRate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTransmitRate.Location = new System.Drawing.Point(8, 50);
            this.m_lblTransmitRate.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblTransmitRate.Name = "m_lblTransmitRate";
            this.m_lblTransmitRate.Size = new System.Drawing.Size(89, 16);
            this.m_lblTransmitRate.TabIndex = 2;
            this.m_lblTransmitRate.Text = "TX Rate (unit)";
            // 
            // m_txtTotalTransmitRate
            // 
            this.m_txtTotalTransmitRate.AvsRegistrationName = null;
            this.m_txtTotalTransmitRate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtTotalTransmitRate.ControlIDString = "m_txtTotalTransmitRate";
            this.m_txtTotalTransmitRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTotalTransmitRate.Label = this.m_lblTotalTransmitRate;
            this.m_txtTotalTransmitRate.Location = new System.Drawing.Point(154, 109);
            this.m_txtTotalTransmitRate.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtTotalTransmitRate.Name = "m_txtTotalTransmitRate";
            this.m_txtTotalTransmitRate.ReadOnly = true;
            this.m_txtTotalTransmitRate.Size = new System.Drawing.Size(165, 23);
            this.m_txtTotalTransmitRate.TabIndex = 7;
            this.m_txtTotalTransmitRate.TextInputManager = null;
            // 
            // m_lblTotalTransmitRate
            // 
            this.m_lblTotalTransmitRate.AutoSize = true;
            this.m_lblTotalTransmitRate.AvsRegistrationName = null;
            this.m_lblTotalTransmitRate.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTotalTransmitRate.ControlIDString = "m_lblTotalTransmitRate";
            this.m_lblTotalTransmitRate.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTotalTransmitRate.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTotalTransmitRate.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTotalTransmitRate.Location = new System.Drawing.Point(8, 112);
            this.m_lblTotalTransmitRate.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblTotalTransmitRate.Name = "m_lblTotalTransmitRate";
            this.m_lblTotalTransmitRate.Size = new System.Drawing.Size(122, 16);
            this.m_lblTotalTransmitRate.TabIndex = 6;
            this.m_lblTotalTransmitRate.Text = "Total TX Rate (unit)";
            // 
            // m_cbRateUnit
            // 
            this.m_cbRateUnit.AvsRegistrationName = null;
            this.m_cbRateUnit.ControlIDString = "m_cbRateUnit";
            this.m_cbRateUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbRateUnit.DropDownHeight = 243;
            this.m_cbRateUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRateUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRateUnit.FormattingEnabled = true;
            this.m_cbRateUnit.Label = this.m_lblRateUnit;
            this.m_cbRateUnit.Location = new System.Drawing.Point(154, 78);
            this.m_cbRateUnit.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbRateUnit.Name = "m_cbRateUnit";
            this.m_cbRateUnit.Size = new System.Drawing.Size(165, 23);
            this.m_cbRateUnit.TabIndex = 5;
            this.m_cbRateUnit.SelectionChangeCommitted += new System.EventHandler(this.m_cbRateUnit_SelectionChangeCommitted);
            // 
            // m_cbFrameTransmission
            // 
            this.m_cbFrameTransmission.AvsRegistrationName = null;
            this.m_cbFrameTransmission.ControlIDString = "m_cbFrameTransmission";
            this.m_cbFrameTransmission.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbFrameTransmission.DropDownHeight = 243;
            this.m_cbFrameTransmission.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbFrameTransmission.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbFrameTransmission.FormattingEnabled = true;
            this.m_cbFrameTransmission.Label = this.m_lblFrameTransmission;
            this.m_cbFrameTransmission.Location = new System.Drawing.Point(154, 16);
            this.m_cbFrameTransmission.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbFrameTransmission.Name = "m_cbFrameTransmission";
            this.m_cbFrameTransmission.Size = new System.Drawing.Size(165, 23);
            this.m_cbFrameTransmission.TabIndex = 1;
            this.m_cbFrameTransmission.SelectionChangeCommitted += new System.EventHandler(this.m_cbFrameTransmission_SelectionChangeCommitted);
            // 
            // m_lblFrameTransmission
            // 
            this.m_lblFrameTransmission.AutoSize = true;
            this.m_lblFrameTransmission.AvsRegistrationName = null;
            this.m_lblFrameTransmission.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameTransmission.ControlIDString = "m_lblFrameTransmission";
            this.m_lblFrameTransmission.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameTransmission.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameTransmission.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameTransmission.Location = new System.Drawing.Point(8, 19);
            this.m_lblFrameTransmission.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblFrameTransmission.Name = "m_lblFrameTransmission";
            this.m_lblFrameTransmission.Size = new System.Drawing.Size(24, 16);
            this.m_lblFrameTransmission.TabIndex = 0;
            this.m_lblFrameTransmission.Text = "TX";
            // 
            // m_lblRateUnit
            // 
            this.m_lblRateUnit.AutoSize = true;
            this.m_lblRateUnit.AvsRegistrationName = null;
            this.m_lblRateUnit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblRateUnit.ControlIDString = "m_lblRateUnit";
            this.m_lblRateUnit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRateUnit.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRateUnit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblRateUnit.Location = new System.Drawing.Point(8, 81);
            this.m_lblRateUnit.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblRateUnit.Name = "m_lblRateUnit";
            this.m_lblRateUnit.Size = new System.Drawing.Size(140, 16);
            this.m_lblRateUnit.TabIndex = 4;
            this.m_lblRateUnit.Text = "Rate Unit (All Streams)";
            // 
            // m_lblProfile
            // 
            this.m_lblProfile.AutoSize = true;
            this.m_lblProfile.AvsRegistrationName = null;
            this.m_lblProfile.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblProfile.ControlIDString = "m_lblProfile";
            this.m_lblProfile.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblProfile.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblProfile.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblProfile.Location = new System.Drawing.Point(11, 15);
            this.m_lblProfile.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblProfile.Name = "m_lblProfile";
            this.m_lblProfile.Size = new System.Drawing.Size(44, 16);
            this.m_lblProfile.TabIndex = 4;
            this.m_lblProfile.Text = "Profile";
            // 
            // m_cbProfile
            // 
            this.m_cbProfile.AvsRegistrationName = null;
            this.m_cbProfile.ControlIDString = "m_cbProfile";
            this.m_cbProfile.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbProfile.DropDownHeight = 243;
            this.m_cbProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbProfile.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbProfile.FormattingEnabled = true;
            this.m_cbProfile.Label = this.m_lblProfile;
            this.m_cbProfile.Location = new System.Drawing.Point(145, 12);
            this.m_cbProfile.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbProfile.Name = "m_cbProfile";
            this.m_cbProfile.Size = new System.Drawing.Size(165, 23);
            this.m_cbProfile.TabIndex = 1;
            this.m_cbProfile.SelectionChangeCommitted += new System.EventHandler(this.m_cbProfile_SelectionChangeCommitted);
            // 
            // TrafficGenBackConfigTransmissionPage
            // 
            this.Controls.Add(this.m_streamSelector);
            this.Controls.Add(this.m_pnlSubControls);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TrafficGenBackConfigTransmissionPage";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(660, 365);
            this.m_pnlSubControls.ResumeLayout(false);
            this.m_pnlSubControls.PerformLayout();
            this.m_gpShaping.ResumeLayout(false);
            this.m_gpShaping.PerformLayout();
            this.m_gpFraming.ResumeLayout(false);
            this.m_gpFraming.PerformLayout();
            this.m_gpTransmit.ResumeLayout(false);
            this.m_gpTransmit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
