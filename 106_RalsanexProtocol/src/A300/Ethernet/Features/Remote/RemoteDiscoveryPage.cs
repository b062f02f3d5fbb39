/*
 * Presents a page for discovering remote modules on the subnet and connecting to them. It copies
 * the state of an RSC page model into its controls and sends user choices back as model values and
 * actions. OnInitializeView resolves the models and services and builds the list columns.
 * RegisterForEvents then requests the models, fills and configures the capability combo, syncs the
 * controls and subscribes to change events; UnregisterForEvents undoes this. The chosen capability
 * (smart loopback, or a dual test set for RFC2544 or SAT) decides which connect or disconnect
 * action is sent. A wait indicator shown on connect is closed by later model updates, by
 * test-injection changes or, for SAT connections, by a 120-second timeout timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.Platform;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Rsc.Presentation;
using Trace = System.Diagnostics.Trace;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;
using DialogResult = System.Windows.Forms.DialogResult;
using System.Diagnostics;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Remote
{
    /// <summary>
    /// RemoteSystemService control's remote discovery page
    /// </summary>
    [ToolboxItem(false)]
    public class RemoteDiscoveryPage : ProtocolPage
    {
        /// <summary>
        /// Page model that owns the remote-discovery values, actions and localized strings;
        /// requested in RegisterForEvents and released in UnregisterForEvents.
        /// </summary>
        private RscPageModel m_rscPageModel;
        private EthernetPortPageModel m_portPageModel;
        /// <summary>
        /// Cached from the port model's IP version index; decides whether the chosen address goes
        /// to the IPv4 or the IPv6 unicast destination.
        /// </summary>
        private EIpVersion m_ipVersion;
        private IGlobalizationServices m_globalization;
        /// <summary>
        /// Created on demand by ShowWaitMessageBox and set back to null once disposed, so a null
        /// value means no indicator is showing.
        /// </summary>
        private IUIActivityIndicator m_startWaitMessage;
        private ITestInjection m_testInjection;
        private IProtocolInstrumentBasedScenarioModelProvider m_modelProvider;
        private IRemoteSystemControlSettingsModelProvider m_rscSettingsModelProvider;
        /// <summary>
        /// Set by ConfigureRemoteDiscoveryPageOnlyOnce; while false, SetRscControls updates only
        /// the module ID box and leaves the discovery group alone.
        /// </summary>
        private bool m_isApplicableApplicationTypeMounted;

        /// <summary>
        /// Address of the last selected list row, used to select the same row again after
        /// SetRscControls rebuilds the list.
        /// </summary>
        private string m_selectedIp;
        /// <summary>
        /// Checks elapsed time once per second during a SAT connection; started in the connect
        /// handler and stopped on timeout or when synchronization finishes.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_connectionAttemptTimer;
        private DateTime m_connectionStartTime;
        /// <summary>
        /// Timeout in seconds, compared against the time elapsed since m_connectionStartTime.
        /// </summary>
        private const int DTS_CONNECTION_TIMEOUT = 120;
        private ICompatibleAppScenarioPresentationModelProvider m_scenarioModelProvider;

        /// <summary>
        /// Lets TestInjectionBaseObjectChanged marshal updateDTSSynchronisationStatus onto the main
        /// form's thread through Invoke.
        /// </summary>
        private delegate void UpdateTestInjectionDelegate(ITestInjection testInjection);

        /// <summary>
        /// Constructor.
        /// </summary>
        public RemoteDiscoveryPage()
        {
            // Builds the designer controls; model-dependent setup waits for OnInitializeView and
            // RegisterForEvents.
            InitializeComponent();

            // Interval and Tick handler are set later in RegisterForEvents, so the timer does
            // nothing until then.
            m_connectionAttemptTimer = new System.Windows.Forms.Timer();
        }
        
        /// <summary>
        /// Register for avs
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            // Exposes the interactive controls to the automation framework before the base
            // registration runs.
            RegisterControl(this.m_btnConnect);
            RegisterControl(this.m_btnDisconnect);
            RegisterControl(this.m_txtRemoteID);
            RegisterControl(this.m_ledBtnScanSubnet);

            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Register for events.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Both models must be requested before any of their values or strings are read below.
            m_rscPageModel.Request();
            m_portPageModel.Request();
            // Assumes the combo index lines up with the EIpVersion values.
            m_ipVersion = (EIpVersion) (m_portPageModel.IPVersion.SelectedIndex);
           
            // Needs the requested RSC model, because the input manager takes its caption string
            // and validation target from it.
            SetVirtualKeyboard();
          
            // Order matters: LoadRscControls adds the combo items,
            // ConfigureRemoteDiscoveryPageOnlyOnce then picks an index among them and sets
            // m_isApplicableApplicationTypeMounted, and SetRscControls depends on that flag.
            this.m_cbRemoteCapability.SuspendLayout();
            LoadRscControls();
            ConfigureRemoteDiscoveryPageOnlyOnce();
            this.SetRscControls();
            this.m_cbRemoteCapability.ResumeLayout();

            // Subscribing after the first sync keeps model events from reaching a half-built page.
            m_portPageModel.ModelChanged += new EventHandler(PortPageModelModelChanged);
            m_rscPageModel.ModelChanged += new EventHandler(RscPageModelModelChanged);
            if (m_testInjection != null)
            {
                ((BaseObject)m_testInjection).BaseObjectChanged += TestInjectionBaseObjectChanged;
            }

            // Initialize connection attempts timer
            if (m_connectionAttemptTimer != null)
            {
                // One-second ticks mean a timeout is detected at most about a second after the
                // 120-second limit.
                m_connectionAttemptTimer.Interval = 1000;
                m_connectionAttemptTimer.Tick += ConnectionAttemptTimerTick;
            }            
        }

        /// <summary>
        /// Unregister for events.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // Closes any pending indicator before the models it reports on are released.
            CloseWaitMessageBox();

            m_rscPageModel.ModelChanged -= new EventHandler(RscPageModelModelChanged);
            // Pairs with the Request call in RegisterForEvents.
            m_rscPageModel.Release();
            m_portPageModel.ModelChanged -= new EventHandler(PortPageModelModelChanged);
            m_portPageModel.Release();

            if (m_testInjection != null)
            {
                ((BaseObject)m_testInjection).BaseObjectChanged -= TestInjectionBaseObjectChanged;
            }
            if (m_connectionAttemptTimer != null)
            {
                // Removes the handler added in RegisterForEvents, so registering again does not
                // attach it twice.
                m_connectionAttemptTimer.Tick -= ConnectionAttemptTimerTick;
            }
        }
     
        /// <summary>
        /// Shows the wait message box.
        /// </summary>
        /// <param name="waitMessage">The wait message.</param>
        private void ShowWaitMessageBox(string waitMessage)
        {
            // Reuses an existing indicator, so a second show call only starts it again instead of
            // creating another one.
            if (m_startWaitMessage == null)
            {
                m_startWaitMessage = new DefaultUIActivityIndicator();
            }
            // The indicator is owned by the page's parent form.
            m_startWaitMessage.StartActivityIndicator(waitMessage, this.FindForm());
        }

        /// <summary>
        /// Closes the wait message box.
        /// </summary>
        private void CloseWaitMessageBox()
        {
            if (m_startWaitMessage != null)
            {
                // Clearing the field after disposing makes later updates no-ops and makes the next
                // show create a fresh indicator.
                m_startWaitMessage.Dispose();
                m_startWaitMessage = null;
            }
        }

        /// <summary>
        /// Updates the wait message box.
        /// </summary>
        /// <param name="message">The message.</param>
        private void UpdateWaitMessageBox(string message)
        {
            // Does nothing when no indicator is showing, so synchronization updates cannot reopen
            // a closed indicator.
            if (m_startWaitMessage != null)
            {
                m_startWaitMessage.UpdateActivity(message);
            }
        }

        /// <summary>
        /// Sets the virtual keyboard.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            var factory = new VirtualKeyboardFactory();
            // ValidateModuleId is given as the validation callback, so each value accepted from
            // the virtual keyboard is written into the model's RemoteId.
            m_txtRemoteID.TextInputManager = factory.CreateStringTextInputManager(16, m_rscPageModel.StringLoader.ModuleId, ValidateModuleId);
        }

        /// <summary>
        /// Maps the combo position to a capability value: position 0 is always smart loopback, and
        /// position 1 is whichever dual test set LoadRscControls added for the application type.
        /// </summary>
        private void m_cbRemoteCapability_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                switch (m_cbRemoteCapability.SelectedIndex)
                {
                    case 0:
                        m_rscPageModel.RemoteCapability.SelectedIndex = (int)ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack;
                        break;

                    case 1:
                        // For application types other than RFC2544 and SAT, position 1 leaves the
                        // model's capability unchanged.
                        switch (m_modelProvider.SimplifiedTestConfigurationModel.ApplicationType)
                        {
                            case EApplicationType.ApplicationTypeRFC2544:
                                m_rscPageModel.RemoteCapability.SelectedIndex = (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544;
                                break;

                            case EApplicationType.ApplicationTypeSat:
                                m_rscPageModel.RemoteCapability.SelectedIndex = (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat;
                                break;
                        }
                        break;
                }
                
                // Changing capability turns scanning off in the model while the scan LED is lit.
                if (m_ledBtnScanSubnet.LedValue)
                {
                    m_rscPageModel.ScanningStatusTyped.Value = false;
                }
               
                // Connect and disconnect labels follow the newly committed combo position.
                SetRemoteCapabilityStrings((ERemoteCapabilityType)m_cbRemoteCapability.SelectedIndex);
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_ledScanSubnet_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the LED button's state into the model's scanning status.
                m_rscPageModel.ScanningStatusTyped.Value = m_ledBtnScanSubnet.LedValue;
            }
            catch(Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // With no row selected, the click does nothing.
                if (m_dataGridRemoteResult.SelectedIndex < 0)
                {
                    return;
                }

                // The row text is the IP address; the second sub-item's text is compared against
                // the NotResponding string below.
                var xListViewItem = m_dataGridRemoteResult.SelectedItems[0];
                var status = xListViewItem.SubItems[1].Text;

                //Stop scanning prior to connecting to other platform as there will be network traffic.
                m_rscPageModel.ScanningStatusTyped.Value = false;

                // Asks for confirmation unless the remote is idle or shown as not responding. An
                // address missing from the connected-status table counts as not idle, so it is
                // also confirmed unless its row says not responding.
                if (!CheckIfRemoteIdle(xListViewItem.Text) && status != m_rscPageModel.StringLoader.NotResponding)
                {
                    switch (m_rscPageModel.RemoteCapability.SelectedIndex)
                    {
                        case (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
                            // If the user answers No, no action is sent, but the code still goes
                            // on to store the destination address below.
                            if (MessageBox.ShowWithKeypadNavigation(m_rscPageModel.StringLoader.StopTestExecution,
                                m_rscPageModel.StringLoader.ConnectModuleInUse, MessageBoxButtons.YesNo,
                                MessageBoxIcon.None) == DialogResult.Yes)
                            {
                                Trace.WriteLine("Trying to connecting RFC2544");
                                ShowWaitMessageBox(
                                    m_globalization.GetString(LanguageRsc.ID, "RSC.ConnectMessage"));
                                m_rscPageModel.ConnectAddressAction.SendAction(xListViewItem.Text);
                            }
                            break;

                        case (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat:
                            if (MessageBox.ShowWithKeypadNavigation(m_rscPageModel.StringLoader.StopTestExecution,
                                m_rscPageModel.StringLoader.RemoteModuleInUse, MessageBoxButtons.YesNo,
                                MessageBoxIcon.None) == DialogResult.Yes)
                            {
                                Trace.WriteLine("Trying to connecting EtherSAM");
                                ShowWaitMessageBox(
                                    m_globalization.GetString(LanguageRsc.ID, "RSC.ConnectMessage"));
                                m_rscPageModel.ConnectSatAddressAction.SendAction(xListViewItem.Text);
                                // Only SAT connections record a start time and start the timeout
                                // timer; RFC2544 and loop-up wait on model updates instead.
                                m_connectionStartTime = DateTime.Now;
                                m_connectionAttemptTimer.Start();
                            }
                            break;

                        case (int)ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack:
                            if (MessageBox.ShowWithKeypadNavigation(m_rscPageModel.StringLoader.StopTestExecution,
                                m_rscPageModel.StringLoader.RemoteModuleInUse, MessageBoxButtons.YesNo,
                                MessageBoxIcon.None) == DialogResult.Yes)
                            {
                                Trace.WriteLine("Trying to looping up");
                                ShowWaitMessageBox(
                                    m_globalization.GetString(LanguageRsc.ID, "RSC.LoopupMessage"));
                                m_rscPageModel.LoopUpAddressAction.SendAction(xListViewItem.Text);
                            }
                            break;
                    }
                }
                else
                {
                    // Idle or not-responding remotes get the same per-capability actions without a
                    // prompt.
                    switch (m_rscPageModel.RemoteCapability.SelectedIndex)
                    {
                        case (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
                            Trace.WriteLine("Trying to connecting RFC2544");
                            ShowWaitMessageBox(
                                m_globalization.GetString(LanguageRsc.ID, "RSC.ConnectMessage"));
                            m_rscPageModel.ConnectAddressAction.SendAction(xListViewItem.Text);
                            break;

                        case (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat:
                            Trace.WriteLine("Trying to connecting EtherSAM");
                            ShowWaitMessageBox(
                                m_globalization.GetString(LanguageRsc.ID, "RSC.ConnectMessage"));
                            m_rscPageModel.ConnectSatAddressAction.SendAction(xListViewItem.Text);
                            m_connectionStartTime = DateTime.Now;
                            m_connectionAttemptTimer.Start();
                            break;

                        case (int)ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack:
                            Trace.WriteLine("Trying to looping up");
                            ShowWaitMessageBox(
                                m_globalization.GetString(LanguageRsc.ID, "RSC.LoopupMessage"));
                            m_rscPageModel.LoopUpAddressAction.SendAction(xListViewItem.Text);
                            break;
                    }
                }

                // Stores the selected row's address in the IPv4 or IPv6 destination, depending on
                // the cached IP version.
                if (m_ipVersion == EIpVersion.IpVersionV4)
                {
                    m_rscPageModel.UnicastDestination.Value = m_dataGridRemoteResult.SelectedItems[0].Text;
                }
                else
                {
                    m_rscPageModel.UnicastDestinationIPV6.Value = m_dataGridRemoteResult.SelectedItems[0].Text;
                }
            }
            catch (Exception ex)
            {
                // Closes the indicator on failure so it is not left on screen after an error.
                ClientExceptionHandler.Handle(ex);
                CloseWaitMessageBox();
            }
        }

        private void m_btnDisconnect_Click(object sender, EventArgs e)
        {
            try
            {
                // Sends the disconnect action that matches the model's capability; any other
                // capability value sends nothing.
                switch (m_rscPageModel.RemoteCapability.SelectedIndex)
                {
                    case (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
                        m_rscPageModel.DisconnectAction.SendAction();
                        break;

                    case (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat:
                        m_rscPageModel.DisconnectSat.SendAction();
                        break;

                    case (int)ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack:
                        m_rscPageModel.LoopDown.SendAction();
                        break;
                }
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_dataGridRemoteResult_Click(object sender, EventArgs e)
        {
            try
            {
                // Selecting a row stops scanning, stores its address as the destination, enables
                // Connect and remembers the address for the next list rebuild.
                if (m_dataGridRemoteResult.SelectedIndex > -1)
                {
                    if (m_rscPageModel.ScanningStatusTyped.Value)
                    {
                        m_rscPageModel.ScanningStatusTyped.Value = false;
                    }
                    if (m_ipVersion == EIpVersion.IpVersionV4)
                    {
                        m_rscPageModel.UnicastDestination.Value = m_dataGridRemoteResult.SelectedItems[0].Text;
                    }
                    else
                    {
                        m_rscPageModel.UnicastDestinationIPV6.Value = m_dataGridRemoteResult.SelectedItems[0].Text;
                    }

                    SetConnectButtonState(DisplayState.Editable);

                    m_selectedIp = m_dataGridRemoteResult.SelectedItems[0].Text;
                }
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }            
        }

        /// <summary>
        /// Actions to take when port page changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void PortPageModelModelChanged(object sender, EventArgs e)
        {
            // Keeps the cached IP version current so connect and click handlers write to the right
            // destination property.
            m_ipVersion = (EIpVersion) (m_portPageModel.IPVersion.SelectedIndex);
        }

        /// <summary>
        /// Model changed event from Rsc model provider
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RscPageModelModelChanged(object sender, EventArgs e)
        {
            // Every RSC model change re-syncs the controls, which includes rebuilding the result
            // list.
            UpdateRscControls();
        }

        /// <summary>
        /// BaseObjectChanged even from test injection model provider
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void TestInjectionBaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // The change can arrive on a thread other than the main form's, so the update is sent
            // through Invoke when needed.
            var mainForm = this.WorkContext.Services.GetService<IMainFormService>().GetMainForm();
            // The "as" cast yields null if the changed object is not an ITestInjection.
            var testInjection = e.BaseObject as ITestInjection;
      
            if (mainForm.InvokeRequired)
            {
                mainForm.Invoke(new UpdateTestInjectionDelegate(updateDTSSynchronisationStatus), new object[] { testInjection });
            }
            else
            {
                updateDTSSynchronisationStatus(testInjection);
            }
        }

        /// <summary>
        /// Check connection attempt for timeout.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ConnectionAttemptTimerTick(object sender, EventArgs e)
        {
            var now = DateTime.Now;

            // Check if timeout
            if ((now - m_connectionStartTime).TotalSeconds >= DTS_CONNECTION_TIMEOUT)
            {
                CloseWaitMessageBox();
                m_modelProvider.RscViewConfigurationModel.DTSSynchronizationCompleted = false;
                m_connectionAttemptTimer.Stop();
            }
        }

        private void UpdateRscControls()
        {
            this.m_cbRemoteCapability.SuspendLayout();
            this.SetRscControls();
            this.m_cbRemoteCapability.ResumeLayout();
        }

        /// <summary>
        /// Updates the result of DtsSynchronization.
        /// </summary>
        private void updateDTSSynchronisationStatus(ITestInjection testInjection)
        {
            // Acts only after synchronization has been reported complete; otherwise the indicator
            // is left unchanged.
            if (m_rscSettingsModelProvider.RscViewConfigurationModel.DTSSynchronizationCompleted)
            {
                int selectedIndex = m_rscPageModel.RemoteCapability.SelectedIndex;
                // Defaults to the RFC2544 message, which any capability other than SAT keeps.
                string message = m_globalization.GetString(LanguageRsc.ID, "RSC.DTSRFC2544ConfigurationSynchronizationMessage");

                switch (selectedIndex)
                {
                    case (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
                        message = m_globalization.GetString(LanguageRsc.ID, "RSC.DTSRFC2544ConfigurationSynchronizationMessage");                        
                        break;
                    case (int)ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat:
                        message = m_globalization.GetString(LanguageRsc.ID, "RSC.DTSEtherSAMConfigurationSynchronizationMessage");                        
                        break;
                    default:
                        break;
                }

                UpdateWaitMessageBox(message);

                // When the StartEvent member becomes editable, synchronization is treated as
                // finished: the indicator closes, the flag is cleared so later changes do nothing,
                // and the SAT timer stops.
                if (testInjection.GetMemberState("StartEvent") == EObjectState.ObjectStateEditable)
                {
                    CloseWaitMessageBox();
                    m_rscSettingsModelProvider.RscViewConfigurationModel.DTSSynchronizationCompleted = false;
                    m_connectionAttemptTimer.Stop();
                }
            }
        }

        /// <summary>
        /// Called upon local module ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="textInputValidationArgs"></param>
        private void ValidateModuleId(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            try
            {
                // Any entered text is accepted once the model setter succeeds; if it throws, the
                // handler deals with the exception and IsValid is not set to true here.
                m_rscPageModel.RemoteId.Value = textInputValidationArgs.EnteredValue;
                textInputValidationArgs.IsValid = true;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Loads the RSC controls.
        /// </summary>
        private void LoadRscControls()
        {
            // The combo always gets smart loopback first, and gets a second entry only for RFC2544
            // or SAT, so it holds one or two items.
            EApplicationType eApplicationType = m_modelProvider.SimplifiedTestConfigurationModel.ApplicationType;

            IRscStringLoader rscStringLoader = m_rscPageModel.StringLoader;
            m_cbRemoteCapability.Items.Add(rscStringLoader.GetRemoteCapabilityItem(Enum.GetName(typeof(ERemoteCapabilityType), ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack)));
            
            switch (eApplicationType)
            {
                case EApplicationType.ApplicationTypeRFC2544:
                    m_cbRemoteCapability.Items.Add(rscStringLoader.GetRemoteCapabilityItem(Enum.GetName(typeof(ERemoteCapabilityType), ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544)));
                    break;
                case EApplicationType.ApplicationTypeSat:
                    m_cbRemoteCapability.Items.Add(rscStringLoader.GetRemoteCapabilityItem(Enum.GetName(typeof(ERemoteCapabilityType), ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat)));
                    break;
            }
        }

        /// <summary>
        /// Sets the state of the RSC controls based on the internal model state.
        /// </summary>
        private void SetRscControls()
        {
            // The module ID box is synced even when the discovery group is disabled.
            m_txtRemoteID.DisplayState = m_rscPageModel.RemoteId.DisplayState;
            m_txtRemoteID.Text = m_rscPageModel.RemoteId.Value;

            if (m_isApplicableApplicationTypeMounted)
            {
                m_ledBtnScanSubnet.DisplayState = m_rscPageModel.ScanningStatusTyped.DisplayState;
                m_ledBtnScanSubnet.LedValue = m_rscPageModel.ScanningStatusTyped.Value;

                m_cbRemoteCapability.DisplayState = m_rscPageModel.RemoteCapability.DisplayState;
                // Disconnect follows the model's DisconnectAction state unless the override in
                // SetDisconnectButtonState applies.
                SetDisconnectButtonState(m_rscPageModel.DisconnectAction.DisplayState);

                // Dual-test-set modes check synchronization progress; loopback closes the
                // indicator once Disconnect becomes editable, which is read as loop-up having
                // completed.
                switch ((ERemoteCapabilityType)m_rscPageModel.RemoteCapability.SelectedIndex)
                {
                    case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
                    case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat:
                        // Update display status for a case the object testInjection has been modified,
                        // BEFORE remote discovery page was opened.
                        // The case when the object has been modified WHILE the page was opened, is 
                        // handled in the event handler TestInjectionBaseObjectChanged().
                        updateDTSSynchronisationStatus(m_testInjection);
                        break;

                    case ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack:
                         if (m_btnDisconnect.DisplayState == DisplayState.Editable)
                         {
                             CloseWaitMessageBox();
                         }
                        break;
                }

                // The list is rebuilt from the remotes table on every call; the previous selection
                // is restored by matching m_selectedIp.
                m_dataGridRemoteResult.Items.Clear();
                var remoteStatusSystemControlList = m_rscPageModel.RemotesTable.Rows;
                int counter = 0;
                if (remoteStatusSystemControlList.Count > 0)
                {
                    foreach (var remoteStatus in remoteStatusSystemControlList)
                    {
                        var item = new XListViewItem(remoteStatus["IpAddress"])
                        {
                            SubItems =
                        {
                            new XListViewSubItem(remoteStatus["RemoteId"]),
                            new XListViewSubItem(remoteStatus["Status"])
                        }
                        };
                        m_dataGridRemoteResult.Items.Add(item);
                        // The counter is the row index of the item just added; for example, a
                        // match on the third row selects index 2.
                        if (m_selectedIp == remoteStatus["IpAddress"])
                        {
                            m_dataGridRemoteResult.SelectedIndex = counter;
                            SetConnectButtonState(DisplayState.Editable);
                        }
                        counter++;
                    }

                    // With no match, the first row is selected and its address becomes the
                    // remembered one.
                    if (m_dataGridRemoteResult.Items.Count > 0 && m_dataGridRemoteResult.SelectedIndex == -1)
                    {                        
                        m_dataGridRemoteResult.SelectedIndex = 0;
                        SetConnectButtonState(DisplayState.Editable);
                        m_selectedIp = m_dataGridRemoteResult.SelectedItems[0].Text;
                    }
                }
                else
                {
                    // An empty table leaves Connect read-only.
                    SetConnectButtonState(DisplayState.ReadOnly);
                }

                // While connected, or while the model makes either destination read-only, the list
                // is disabled and Connect is read-only.
                if (m_rscPageModel.ConnectionStatusTyped.Value || m_rscPageModel.UnicastDestination.DisplayState ==  DisplayState.ReadOnly || m_rscPageModel.UnicastDestinationIPV6.DisplayState == DisplayState.ReadOnly)
                {
                    m_dataGridRemoteResult.Enabled = false;
                    SetConnectButtonState(DisplayState.ReadOnly);
                }
                else
                    m_dataGridRemoteResult.Enabled = true;

                // A selected row that reads not responding ends any pending wait, since no reply
                // is expected.
                if ((m_dataGridRemoteResult.Items.Count > 0) && (m_dataGridRemoteResult.SelectedItems[0].SubItems[1].Text == m_rscPageModel.StringLoader.NotResponding))
                {
                    CloseWaitMessageBox();
                }
            }
        }

        /// <summary>
        /// Check if remote module is idle
        /// </summary>
        /// <param name="selectedAddress"></param>
        /// <returns></returns>
        private bool CheckIfRemoteIdle(string selectedAddress)
        {
            // Looks at the status reported by the instrument for connected remotes, not at the
            // discovery results table.
            var remoteStatusSystemControlList = m_rscPageModel.ConnectedRemoteStatusFromInstrument.Rows;
            bool remoteModuleStatus = false;
            foreach (var status in remoteStatusSystemControlList)
            {
                // The first row with a matching address decides; true only when its ModuleStatus
                // starts with "Idle-". No match returns false.
                if (status["IpAddress"].Equals(selectedAddress))
                {
                    string moduleStatus = status["ModuleStatus"];
                    if (moduleStatus.StartsWith("Idle-"))
                        remoteModuleStatus = true;
                    else
                        remoteModuleStatus = false;
                    break;
                }
            }

            return remoteModuleStatus;
        }

        /// <summary>
        /// Set Connect button state
        /// </summary>
        /// <param name="displayState"></param>
        private void SetConnectButtonState(DisplayState displayState)
        {
            // A request to make Connect editable is ignored when no row is selected, leaving the
            // button as it was.
            if ((displayState == DisplayState.Editable) && m_dataGridRemoteResult.SelectedItems.Count <= 0)
                return;

            // When DTS status, remote status and connection status are all true, Connect copies
            // the combo's display state instead of the requested one.
            if (m_rscSettingsModelProvider.RscViewConfigurationModel.DTSStatus && m_rscSettingsModelProvider.RscViewConfigurationModel.RemoteStatus && m_rscPageModel.ConnectionStatusTyped.Value)
            {
                m_btnConnect.DisplayState = m_cbRemoteCapability.DisplayState;
            }
            else
                m_btnConnect.DisplayState = displayState;
        }

        /// <summary>
        /// Set Disconnect button state
        /// </summary>
        /// <param name="displayState"></param>
        private void SetDisconnectButtonState(DisplayState displayState)
        {
            // Same rule as SetConnectButtonState: with all three statuses true, Disconnect copies
            // the combo's display state.
            if (m_rscSettingsModelProvider.RscViewConfigurationModel.DTSStatus && m_rscSettingsModelProvider.RscViewConfigurationModel.RemoteStatus && m_rscPageModel.ConnectionStatusTyped.Value)
            {
                m_btnDisconnect.DisplayState = m_cbRemoteCapability.DisplayState;
            }
            else
                m_btnDisconnect.DisplayState = displayState;
        }

        /// <summary>
        /// Sets ConnectButton and DisconnectButton strings according to capability type.
        /// </summary>
        /// <param name="capabilityType"></param>
        private void SetRemoteCapabilityStrings(ERemoteCapabilityType capabilityType)
        {
            // Loopback takes its labels from the loop actions; both dual test set modes use the
            // generic Connect and Disconnect strings.
            switch (capabilityType)
            {
                case ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack:
                    m_btnDisconnect.Text = m_rscPageModel.LoopDown.Label;
                    m_btnConnect.Text = m_rscPageModel.LoopUpAddressAction.Label;
                    break;

                case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
                case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat:
                    m_btnDisconnect.Text = m_rscPageModel.StringLoader.Disconnect;
                    m_btnConnect.Text = m_rscPageModel.StringLoader.Connect;
                    break;
            }
        }

        /// <summary>
        /// Load the string 
        /// </summary>
        protected override void LoadStrings()
        {
            // Remote Module Discovery Group   
            m_gbRemoteModuleDiscovery.Text = m_rscPageModel.StringLoader.RemoteModulesDiscovery;
            // The scan LED shows the same text whether it is on or off.
            m_cbRemoteCapability.LabelText = m_rscPageModel.StringLoader.RemoteCapability;
            m_txtRemoteID.LabelText = m_rscPageModel.StringLoader.ModuleId;
            m_ledBtnScanSubnet.Text = m_rscPageModel.StringLoader.ScanSubnet;
            m_ledBtnScanSubnet.LedOnText = m_rscPageModel.StringLoader.ScanSubnet;
            m_ledBtnScanSubnet.LedOffText = m_rscPageModel.StringLoader.ScanSubnet;
            
            // Local Module Identification Group
            m_gbLocalModuleIdentification.Text = m_rscPageModel.StringLoader.LocalModuleIdentification;
        }

        /// <summary>
        /// Init the List view
        /// </summary>
        private void InitializeListView()
        {
            // Column order (address, remote ID, status) matches the items built in SetRscControls.
            XColumnHeader ipAddressColumn = new XColumnHeader(m_rscPageModel.StringLoader.IpAddress)
            {
                Width = 270
            };
            XColumnHeader remoteIdColumn = new XColumnHeader(m_rscPageModel.StringLoader.RemoteId)
            {
                Width = 130
            };
            XColumnHeader statusColumn = new XColumnHeader(m_rscPageModel.StringLoader.Status)
            {
                Width = 190
            };

            m_dataGridRemoteResult.Columns.Add(ipAddressColumn);
            m_dataGridRemoteResult.Columns.Add(remoteIdColumn);
            m_dataGridRemoteResult.Columns.Add(statusColumn);

            // Turns on selection, which the designer leaves off, so rows can be clicked for
            // Connect.
            m_dataGridRemoteResult.Selectable = true;
            m_dataGridRemoteResult.ItemHeight = 20;
            m_dataGridRemoteResult.ScrollerControl = m_scrollerControl;
            m_dataGridRemoteResult.Columns[0].Font = new Font("Tahoma", (float)9.25);
            m_dataGridRemoteResult.Columns[1].Font = new Font("Tahoma", (float)9.25);
            m_dataGridRemoteResult.Columns[2].Font = new Font("Tahoma", (float)9.25);
        }

        /// <summary>
        /// Configures the remote discovery page only for the first time.
        /// </summary>
        private void ConfigureRemoteDiscoveryPageOnlyOnce()
        {
            // Decides whether the discovery group is usable and picks the initial combo position
            // from the model's stored capability.
            EApplicationType eApplicationType = m_modelProvider.SimplifiedTestConfigurationModel.ApplicationType;
            var remoteDiscoveryCapability = m_scenarioModelProvider.ModuleCapabilities.GetCapabilities<IRemoteSystemControlCapabilities>();
            // Throws when the module has no remote system control capabilities.
            Guard.ThrowIfParamNull(remoteDiscoveryCapability, "remoteDiscoveryCapability");

            // The group is disabled when the loop-up feature is off or the application is one of
            // the three listed initiator types.
            if (remoteDiscoveryCapability.RemoteLoopUpFeatureEnabled == false
                || eApplicationType == EApplicationType.ApplicationTypeEsaInitiator
                || eApplicationType == EApplicationType.ApplicationTypeLbmInitiator
                || eApplicationType == EApplicationType.ApplicationTypeIpIsuInitiatorClose)
            {
                // Chained assignment sets the group's Enabled state and the applicability flag to
                // the same value.
                m_gbRemoteModuleDiscovery.Enabled = m_isApplicableApplicationTypeMounted = false;
            }
            else
            {
                m_gbRemoteModuleDiscovery.Enabled = m_isApplicableApplicationTypeMounted = true;

                switch (eApplicationType)
                {
                    case EApplicationType.ApplicationTypeRFC2544:
                    case EApplicationType.ApplicationTypeSat:
                        // For RFC2544 or SAT, a model index of 1 or 2 maps to combo position 1;
                        // for example, a stored index of 2 under SAT selects position 1. Other
                        // indexes leave the combo unchanged.
                        switch (m_rscPageModel.RemoteCapability.SelectedIndex)
                    {
                        case 0:
                            m_cbRemoteCapability.SelectedIndex = 0;
                            break;

                            case 1:
                            case 2:
                            m_cbRemoteCapability.SelectedIndex = 1;
                            break;
                        }

                        break;
                    default:
                        // Other application types have only the loopback item, so position 0 is
                        // the only choice.
                        m_cbRemoteCapability.SelectedIndex = 0;
                        break;
                }
                SetRemoteCapabilityStrings((ERemoteCapabilityType)m_cbRemoteCapability.SelectedIndex);
            }
        }

        protected override void OnInitializeView()
        {
            base.OnInitializeView();
            
            // RegisterForEvents reads these fields, so they have to be resolved here first.
            m_modelProvider = this.PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>();
            m_scenarioModelProvider = this.PageModelProvider.GetModelProvider<ICompatibleAppScenarioPresentationModelProvider>();
            m_testInjection = m_modelProvider.TestInjectionModel;
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(RscPageModel), 1));
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            m_rscSettingsModelProvider = this.PageModelProvider.GetModelProvider<IRemoteSystemControlSettingsModelProvider>();
            m_globalization = this.WorkContext.Services.GetService<IGlobalizationServices>();

            // Runs after the RSC model is resolved, because the column headers come from its
            // string loader.
            InitializeListView();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer is created in the constructor rather than by the designer, so it is
            // disposed here separately from components.
            if (disposing && m_connectionAttemptTimer != null)
            {
                m_connectionAttemptTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbRemoteModuleDiscovery = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_dataGridRemoteResult = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView();
            this.m_scrollerControl = new Ralsanex.Kernos.Windows.Controls.ScrollerControl();
            this.m_btnConnect = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_ledBtnScanSubnet = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILedButton();
            this.m_btnDisconnect = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_cbRemoteCapability = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblRemoteCapability = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbLocalModuleIdentification = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtRemoteID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblModuleId = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbRemoteModuleDiscovery.SuspendLayout();
            this.m_gbLocalModuleIdentification.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbRemoteModuleDiscovery
            // 
            this.m_gbRemoteModuleDiscovery.AvsRegistrationName = null;
            this.m_gbRemoteModuleDiscovery.ControlIDString = "RemoteModuleDiscoveryGroup";
            this.m_gbRemoteModuleDiscovery.Controls.Add(this.m_scrollerControl);
            this.m_gbRemoteModuleDiscovery.Controls.Add(this.m_dataGridRemoteResult);
            this.m_gbRemoteModuleDiscovery.Controls.Add(this.m_btnConnect);
            this.m_gbRemoteModuleDiscovery.Controls.Add(this.m_ledBtnScanSubnet);
            this.m_gbRemoteModuleDiscovery.Controls.Add(this.m_btnDisconnect);
            this.m_gbRemoteModuleDiscovery.Controls.Add(this.m_cbRemoteCapability);
            this.m_gbRemoteModuleDiscovery.Controls.Add(this.m_lblRemoteCapability);
            this.m_gbRemoteModuleDiscovery.Controls.Add(this.m_scrollerControl);
            this.m_gbRemoteModuleDiscovery.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbRemoteModuleDiscovery.Location = new System.Drawing.Point(5, 5);
            this.m_gbRemoteModuleDiscovery.Name = "m_gbRemoteModuleDiscovery";
            this.m_gbRemoteModuleDiscovery.Size = new System.Drawing.Size(615, 259);
            this.m_gbRemoteModuleDiscovery.TabIndex = 46;
            this.m_gbRemoteModuleDiscovery.TabStop = false;
            // 
            // m_dataGridRemoteResult
            // 
            this.m_dataGridRemoteResult.AlignmentHeader = System.Drawing.StringAlignment.Near;
            this.m_dataGridRemoteResult.AlignmentItems = System.Drawing.StringAlignment.Near;
            this.m_dataGridRemoteResult.AutoAlternateRowsBackColor = false;
            this.m_dataGridRemoteResult.ColumnHeadersHeight = 30;
            this.m_dataGridRemoteResult.DrawEditionArrow = true;
            this.m_dataGridRemoteResult.ItemHeight = 20;
            this.m_dataGridRemoteResult.Location = new System.Drawing.Point(4, 60);
            this.m_dataGridRemoteResult.MultiSelectable = false;
            this.m_dataGridRemoteResult.Name = "m_dataGridRemoteResult";
            this.m_dataGridRemoteResult.ScrollerControl = this.m_scrollerControl;
            this.m_dataGridRemoteResult.Selectable = false;
            this.m_dataGridRemoteResult.SelectItemOnMouseMove = false;
            this.m_dataGridRemoteResult.ShowColumnHeaders = true;
            this.m_dataGridRemoteResult.Size = new System.Drawing.Size(555, 150);
            this.m_dataGridRemoteResult.TabIndex = 73;
            this.m_dataGridRemoteResult.Text = "xSortableDetailedListView1";
            this.m_dataGridRemoteResult.TimedUpdates = false;
            this.m_dataGridRemoteResult.UpdatesInterval = 1000;
            this.m_dataGridRemoteResult.AllowKeypadNavigation = true;
            this.m_dataGridRemoteResult.CursorNavigation = true;
            this.m_dataGridRemoteResult.Click += new System.EventHandler(this.m_dataGridRemoteResult_Click);
            // 
            // m_scrollerControl
            // 
            this.m_scrollerControl.AvsRegistrationName = null;
            this.m_scrollerControl.LineScrolling = true;
            this.m_scrollerControl.Location = new System.Drawing.Point(559, 60);
            this.m_scrollerControl.MaxPosition = 0;
            this.m_scrollerControl.Name = "m_scrollerControl";
            this.m_scrollerControl.Size = new System.Drawing.Size(50, 150);
            this.m_scrollerControl.TabIndex = 74;
            this.m_scrollerControl.TabStop = false;
            // 
            // m_btnConnect
            // 
            this.m_btnConnect.AvsRegistrationName = null;
            this.m_btnConnect.ControlIDString = "LoopUp";
            this.m_btnConnect.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_btnConnect.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnConnect.Label = null;
            this.m_btnConnect.Location = new System.Drawing.Point(358, 219);
            this.m_btnConnect.Name = "m_btnConnect";
            this.m_btnConnect.Size = new System.Drawing.Size(121, 32);
            this.m_btnConnect.TabIndex = 23;
            this.m_btnConnect.Text = "Connect";
            this.m_btnConnect.UseVisualStyleBackColor = true;
            this.m_btnConnect.Click += new System.EventHandler(this.m_btnConnect_Click);
            // 
            // m_ledBtnScanSubnet
            // 
            this.m_ledBtnScanSubnet.AvsRegistrationName = null;
            this.m_ledBtnScanSubnet.ControlIDString = "ButtonScanSubnet";
            this.m_ledBtnScanSubnet.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_ledBtnScanSubnet.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_ledBtnScanSubnet.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_ledBtnScanSubnet.LedAutoOnOff = true;
            this.m_ledBtnScanSubnet.LedMargins = new System.Drawing.Printing.Margins(5, 5, 5, 5);
            this.m_ledBtnScanSubnet.LedOffText = null;
            this.m_ledBtnScanSubnet.LedOnText = null;
            this.m_ledBtnScanSubnet.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
            this.m_ledBtnScanSubnet.LedSize = new System.Drawing.Size(16, 16);
            this.m_ledBtnScanSubnet.Location = new System.Drawing.Point(4, 21);
            this.m_ledBtnScanSubnet.Name = "m_ledBtnScanSubnet";
            this.m_ledBtnScanSubnet.Size = new System.Drawing.Size(121, 32);
            this.m_ledBtnScanSubnet.TabIndex = 47;
            this.m_ledBtnScanSubnet.Text = "Scan Subnet";
            this.m_ledBtnScanSubnet.UseVisualStyleBackColor = true;
            this.m_ledBtnScanSubnet.Click += new System.EventHandler(this.m_ledScanSubnet_Click);
            // 
            // m_btnDisconnect
            // 
            this.m_btnDisconnect.AvsRegistrationName = null;
            this.m_btnDisconnect.ControlIDString = "LoopDown";
            this.m_btnDisconnect.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.ReadOnly;
            this.m_btnDisconnect.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnDisconnect.Label = null;
            this.m_btnDisconnect.Location = new System.Drawing.Point(487, 219);
            this.m_btnDisconnect.Name = "m_btnDisconnect";
            this.m_btnDisconnect.Size = new System.Drawing.Size(122, 32);
            this.m_btnDisconnect.TabIndex = 22;
            this.m_btnDisconnect.Text = "Disconnect";
            this.m_btnDisconnect.UseVisualStyleBackColor = true;
            this.m_btnDisconnect.Click += new System.EventHandler(this.m_btnDisconnect_Click);
            // 
            // m_cbRemoteCapability
            // 
            this.m_cbRemoteCapability.AvsRegistrationName = null;
            this.m_cbRemoteCapability.ControlIDString = "RemoteCapability";
            this.m_cbRemoteCapability.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbRemoteCapability.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRemoteCapability.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRemoteCapability.Label = this.m_lblRemoteCapability;
            this.m_cbRemoteCapability.Location = new System.Drawing.Point(463, 30);
            this.m_cbRemoteCapability.Name = "m_cbRemoteCapability";
            this.m_cbRemoteCapability.Size = new System.Drawing.Size(146, 23);
            this.m_cbRemoteCapability.TabIndex = 20;
            this.m_cbRemoteCapability.SelectionChangeCommitted += new System.EventHandler(this.m_cbRemoteCapability_SelectionChangeCommitted);
            // 
            // m_lblRemoteCapability
            // 
            this.m_lblRemoteCapability.AutoSize = true;
            this.m_lblRemoteCapability.AvsRegistrationName = null;
            this.m_lblRemoteCapability.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblRemoteCapability.ControlIDString = "RemoteCapabilityLabel";
            this.m_lblRemoteCapability.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblRemoteCapability.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblRemoteCapability.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblRemoteCapability.Location = new System.Drawing.Point(347, 33);
            this.m_lblRemoteCapability.Name = "m_lblRemoteCapability";
            this.m_lblRemoteCapability.Size = new System.Drawing.Size(111, 16);
            this.m_lblRemoteCapability.TabIndex = 19;
            this.m_lblRemoteCapability.Text = "Remote Capability";
            // 
            // m_gbLocalModuleIdentification
            // 
            this.m_gbLocalModuleIdentification.AvsRegistrationName = null;
            this.m_gbLocalModuleIdentification.ControlIDString = "LocalModuleIdentificationGroup";
            this.m_gbLocalModuleIdentification.Controls.Add(this.m_txtRemoteID);
            this.m_gbLocalModuleIdentification.Controls.Add(this.m_lblModuleId);
            this.m_gbLocalModuleIdentification.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbLocalModuleIdentification.Location = new System.Drawing.Point(5, 270);
            this.m_gbLocalModuleIdentification.Name = "m_gbLocalModuleIdentification";
            this.m_gbLocalModuleIdentification.Size = new System.Drawing.Size(285, 56);
            this.m_gbLocalModuleIdentification.TabIndex = 47;
            this.m_gbLocalModuleIdentification.TabStop = false;
            this.m_gbLocalModuleIdentification.Text = "Local Module Identification";
            // 
            // m_txtRemoteID
            // 
            this.m_txtRemoteID.AvsRegistrationName = null;
            this.m_txtRemoteID.ControlIDString = "RemoteId";
            this.m_txtRemoteID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtRemoteID.Label = this.m_lblModuleId;
            this.m_txtRemoteID.Location = new System.Drawing.Point(106, 21);
            this.m_txtRemoteID.Name = "m_txtRemoteID";
            this.m_txtRemoteID.Size = new System.Drawing.Size(171, 22);
            this.m_txtRemoteID.TabIndex = 74;
            this.m_txtRemoteID.TextInputManager = null;
            // 
            // m_lblModuleId
            // 
            this.m_lblModuleId.AutoSize = true;
            this.m_lblModuleId.AvsRegistrationName = null;
            this.m_lblModuleId.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblModuleId.ControlIDString = "ModuleIdLabel";
            this.m_lblModuleId.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblModuleId.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblModuleId.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblModuleId.Location = new System.Drawing.Point(6, 24);
            this.m_lblModuleId.Name = "m_lblModuleId";
            this.m_lblModuleId.Size = new System.Drawing.Size(0, 16);
            this.m_lblModuleId.TabIndex = 46;
            // 
            // RemoteDiscoveryPage
            // 
            this.Controls.Add(this.m_gbLocalModuleIdentification);
            this.Controls.Add(this.m_gbRemoteModuleDiscovery);
            this.Name = "RemoteDiscoveryPage";
            this.Size = new System.Drawing.Size(626, 365);
            this.m_gbRemoteModuleDiscovery.ResumeLayout(false);
            this.m_gbRemoteModuleDiscovery.PerformLayout();
            this.m_gbLocalModuleIdentification.ResumeLayout(false);
            this.m_gbLocalModuleIdentification.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbRemoteModuleDiscovery;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnConnect;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILedButton m_ledBtnScanSubnet;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnDisconnect;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbRemoteCapability;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblRemoteCapability;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbLocalModuleIdentification;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtRemoteID;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblModuleId;
        /// <summary>
        /// Each row's text is the remote's IP address, followed by sub-items for remote ID and
        /// status.
        /// </summary>
        private Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView m_dataGridRemoteResult;
        private Ralsanex.Kernos.Windows.Controls.ScrollerControl m_scrollerControl;
    }
}
