/*
 * Lets the user pick a remote module by IP address and choose a remote capability: smart loopback,
 * or a dual-test-set connection when the application type is RFC 2544 or SAT. It then sends
 * loop-up/connect or loop-down/disconnect actions through the RSC page model. OnInitializeView
 * fetches and requests the RSC and Ethernet port page models and the model providers.
 * RegisterForEvents then fills the capability combo, decides whether the feature applies, and
 * subscribes to model, quick-ping and test-injection changes. Each model change goes through
 * SetRscControls, which copies model states into the controls, looks the typed address up in the
 * remotes table and locks controls while a test runs. One shared wait indicator is closed when
 * synchronization ends, when the remote reports not responding, or when the connection timer
 * reaches 120 seconds.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using XGroupBox = Ralsanex.Selnerix.Windows.Controls.XGroupBox;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UIActivityIndicator;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Product86x.Instrument.ProductManager;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Rsc.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rsc
{
  [ToolboxItem(false)]
  public partial class RemoteLoopbackPage : ProtocolPage
  {
    private const int DTS_CONNECTION_TIMEOUT = 120;
    private RscPageModel m_rscPageModel;
    private EthernetPortPageModel m_portPageModel;
    /// <summary>
    /// Copied from the port page model's IPVersion index in SetRscControls; it decides whether the
    /// ping and loop-up buttons read the IPv4 or the IPv6 address field.
    /// </summary>
    private EIpVersion m_ipVersion;
    private IGlobalizationServices m_globalization;
    /// <summary>
    /// Created on demand by ShowWaitMessageBox and set back to null when closed, so null means no
    /// indicator is open and the update and close helpers do nothing.
    /// </summary>
    private IUIActivityIndicator m_startWaitMessage;
    private XGroupBox m_gbRemoteModuleSelection;
    private IPresetSettings m_presetSettings;
    private VirtualKBValidator m_virtualKbValidator;
    private A200CompUIReadOnlyTextBox m_txtStatus;
    private A200CompUIReadOnlyTextBox m_txtRemoteId;
    private A200CompUILabel m_lblIpAddress;
    private A200CompUILabel m_lblStatus;
    private A200CompUILabel m_lblRemoteID;
    private A200CompUIButton m_btnLoopDown;
    private A200CompUIButton m_btnLoopUp;
    private A200CompUIButton m_btnQuickPing;
    private A200CompUILabel m_lblRemoteCapability;
    private A200CompUITextBox m_editIpv6Address;
    private IQuickPingService m_quickPing;
    private XGroupBox m_gbLocalModuleIdentification;
    private A200CompUITextBox m_txtModuleIdentificationNumber;
    private A200CompUILabel m_lblModuleId;
    private IProtocolInstrumentBasedScenarioModelProvider m_modelProvider;
    private IRemoteSystemControlSettingsModelProvider m_rscSettingsModelProvider;
    /// <summary>
    /// Set by ConfigureRemoteDiscoveryPageOnlyOnce; while false, SetRscControls refreshes only the
    /// local module ID and leaves every remote-selection control untouched.
    /// </summary>
    private bool m_isApplicableApplicationTypeMounted;
    private ICompatibleAppScenarioPresentationModelProvider m_scenarioModelProvider;
    private A200CompUILedButton m_btnRefreshStatus;
    private ITestInjection m_testInjection;
    /// <summary>
    /// Created in the constructor and given a 1000 ms interval in RegisterForEvents, so the
    /// 120-second limit is checked about once a second.
    /// </summary>
    private readonly Timer m_connectionAttemptTimer;
    /// <summary>
    /// Reference time for ConnectionAttemptTimerTick, which measures elapsed seconds from it.
    /// </summary>
    private DateTime m_connectionStartTime;
    private IContainer components;
    private A200CompUIComboBox m_cbRemoteCapability;
    private XPanel m_pnlIPV6;
    private XPanel m_pnlIPV4;
    private A200CompUITextBox m_editIPAddress;

    /// <summary>
    /// The timer is not a designer component, so Dispose disposes it separately from the components
    /// container.
    /// </summary>
    public RemoteLoopbackPage()
    {
      this.InitializeComponent();
      this.m_connectionAttemptTimer = new Timer();
    }

    protected override void RegisterControlsForAutomation()
    {
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_editIPAddress);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_btnQuickPing);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_txtStatus);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_btnRefreshStatus);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_txtRemoteId);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_btnLoopUp);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_btnLoopDown);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_editIpv6Address);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_lblIpAddress);
      this.RegisterControl((IAvsControlRegistrationEntry) this.m_cbRemoteCapability);
      base.RegisterControlsForAutomation();
    }

    /// <summary>
    /// Order matters. LoadRscControls must add the combo items before
    /// ConfigureRemoteDiscoveryPageOnlyOnce sets SelectedIndex to 0 or 1, which would fail on an
    /// empty combo. SetRscControls must run after that method has set
    /// m_isApplicableApplicationTypeMounted. Model subscriptions come after the first fill, so no
    /// notification can arrive before the controls are loaded.
    /// </summary>
    protected override void RegisterForEvents()
    {
      this.Invalidate();
      this.Update();
      if (this.m_quickPing != null)
        this.m_quickPing.QuickPingStateChanged += new EventHandler(this.QuickPingQuickPingStateChanged);
      this.m_cbRemoteCapability.SuspendLayout();
      this.LoadRscControls();
      this.ConfigureRemoteDiscoveryPageOnlyOnce();
      this.SetRscControls();
      this.m_cbRemoteCapability.ResumeLayout();
      this.m_portPageModel.ModelChanged += new EventHandler(this.PortPageModelChanged);
      this.m_rscPageModel.ModelChanged += new EventHandler(this.RscPageModelChanged);
      if (this.m_testInjection != null)
        ((BaseObject) this.m_testInjection).BaseObjectChanged += new NotifyObjectChangedEventHandler(this.TestInjectionBaseObjectChanged);
      if (this.m_connectionAttemptTimer == null)
        return;
      this.m_connectionAttemptTimer.Interval = 1000;
      this.m_connectionAttemptTimer.Tick += new EventHandler(this.ConnectionAttemptTimerTick);
    }

    /// <summary>
    /// Also sets m_quickPing to null, so the ping click and ping-state updates do nothing until
    /// GetPageModels assigns it again.
    /// </summary>
    protected override void UnregisterForEvents()
    {
      // The wait indicator is closed first, so it does not outlive the page's subscriptions.
      this.CloseWaitMessageBox();
      this.m_portPageModel.ModelChanged -= new EventHandler(this.PortPageModelChanged);
      this.m_rscPageModel.ModelChanged -= new EventHandler(this.RscPageModelChanged);
      if (this.m_quickPing != null)
      {
        this.m_quickPing.QuickPingStateChanged -= new EventHandler(this.QuickPingQuickPingStateChanged);
        this.m_quickPing = (IQuickPingService) null;
      }
      if (this.m_testInjection != null)
        ((BaseObject) this.m_testInjection).BaseObjectChanged -= new NotifyObjectChangedEventHandler(this.TestInjectionBaseObjectChanged);
      if (this.m_connectionAttemptTimer == null)
        return;
      this.m_connectionAttemptTimer.Tick -= new EventHandler(this.ConnectionAttemptTimerTick);
    }

    /// <summary>
    /// Reuses an open indicator instead of creating a second one, and parents it to the form that
    /// hosts the page.
    /// </summary>
    private void ShowWaitMessageBox(string waitMessage)
    {
      if (this.m_startWaitMessage == null)
        this.m_startWaitMessage = (IUIActivityIndicator) new DefaultUIActivityIndicator();
      this.m_startWaitMessage.StartActivityIndicator(waitMessage, (IWin32Window) this.FindForm());
    }

    private void CloseWaitMessageBox()
    {
      if (this.m_startWaitMessage == null)
        return;
      this.m_startWaitMessage.Dispose();
      this.m_startWaitMessage = (IUIActivityIndicator) null;
    }

    /// <summary>
    /// Only changes the text of an indicator that is already open; it never opens one.
    /// </summary>
    private void UpdateWaitMessageBox(string message)
    {
      if (this.m_startWaitMessage == null)
        return;
      this.m_startWaitMessage.UpdateActivity(message);
    }

    /// <summary>
    /// Pings the address in the field that matches m_ipVersion and does nothing when no quick-ping
    /// service is available; any exception goes to the client exception handler.
    /// </summary>
    private void m_btnQuickPing_Click(object sender, EventArgs e)
    {
      try
      {
        if (this.m_ipVersion == EIpVersion.IpVersionV4)
        {
          if (this.m_quickPing == null)
            return;
          this.m_quickPing.QuickPingUsingInterface(this.m_editIPAddress.Text, this.FindForm());
        }
        else
        {
          if (this.m_quickPing == null)
            return;
          this.m_quickPing.QuickPingUsingInterface(this.m_editIpv6Address.Text, this.FindForm());
        }
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_btnRefreshStatus_Click(object sender, EventArgs e)
    {
      try
      {
        // Copies the button's current LED state into the model's scanning status; the model's
        // change event then refreshes the page.
        this.m_rscPageModel.ScanningStatusTyped.Value = this.m_btnRefreshStatus.LedValue;
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    /// <summary>
    /// SelectionChangeCommitted fires only on a user choice, not when
    /// ConfigureRemoteDiscoveryPageOnlyOnce sets SelectedIndex in code. So this is the only place
    /// where a combo choice is written back to the model.
    /// </summary>
    private void m_cbRemoteCapability_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        // The combo holds at most two items, while the model index has three values (0 loopback, 1
        // RFC 2544, 2 SAT). Combo index 1 is therefore translated by application type: in a SAT
        // test, combo 1 becomes model 2. For any other application type, index 1 writes nothing.
        switch (this.m_cbRemoteCapability.SelectedIndex)
        {
          case 0:
            this.m_rscPageModel.RemoteCapability.SelectedIndex = 0;
            break;
          case 1:
            switch (this.m_modelProvider.SimplifiedTestConfigurationModel.ApplicationType)
            {
              case EApplicationType.ApplicationTypeRFC2544:
                this.m_rscPageModel.RemoteCapability.SelectedIndex = 1;
                break;
              case EApplicationType.ApplicationTypeSat:
                this.m_rscPageModel.RemoteCapability.SelectedIndex = 2;
                break;
            }
            break;
        }
        // The button texts follow the combo index, not the translated model index.
        this.SetRemoteCapabilityStrings((ERemoteCapabilityType) this.m_cbRemoteCapability.SelectedIndex);
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_btnLoopDown_Click(object sender, EventArgs e)
    {
      try
      {
        // The model index picks the action: 0 loop-down, 1 RFC 2544 disconnect, 2 SAT disconnect;
        // any other value sends nothing.
        switch (this.m_rscPageModel.RemoteCapability.SelectedIndex)
        {
          case 0:
            this.m_rscPageModel.LoopDown.SendAction();
            break;
          case 1:
            this.m_rscPageModel.DisconnectAction.SendAction();
            break;
          case 2:
            this.m_rscPageModel.DisconnectSat.SendAction();
            break;
        }
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_btnLoopUp_Click(object sender, EventArgs e)
    {
      try
      {
        // The counterpart of m_btnLoopDown_Click, on the address typed for the IP version in use (as the
        // quick ping reads it): loop-up, RFC 2544 or EtherSAM connection by the capability index.
        string address = this.m_ipVersion == EIpVersion.IpVersionV4 ? this.m_editIPAddress.Text : this.m_editIpv6Address.Text;
        switch (this.m_rscPageModel.RemoteCapability.SelectedIndex)
        {
          case 0:
            this.m_rscPageModel.LoopUpAddressAction.SendAction(address);
            break;
          case 1:
            this.m_rscPageModel.ConnectAddressAction.SendAction(address);
            break;
          case 2:
            this.m_rscPageModel.ConnectSatAddressAction.SendAction(address);
            break;
        }
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    /// <summary>
    /// Refreshes only the quick-ping button, using the address parameter of the IP version in use.
    /// </summary>
    private void QuickPingQuickPingStateChanged(object sender, EventArgs e)
    {
      if (this.m_ipVersion == EIpVersion.IpVersionV4)
        this.SetPingIpv4Controls();
      else
        this.SetPingIpv6Controls();
    }

    /// <summary>
    /// Both model change events lead to the same full refresh through UpdateRscControls.
    /// </summary>
    private void RscPageModelChanged(object sender, EventArgs e)
    {
      this.UpdateRscControls();
    }

    private void PortPageModelChanged(object sender, EventArgs e)
    {
      this.UpdateRscControls();
    }

    /// <summary>
    /// The test-injection change can arrive off the UI thread, so it is marshalled through the main
    /// form's Invoke, which blocks until the update has run. The "as" cast yields null when the
    /// changed object is not an ITestInjection.
    /// </summary>
    private void TestInjectionBaseObjectChanged(object sender, NotifyObjectChangedEventArgs e)
    {
      Form mainForm1 = this.WorkContext.Services.GetService<IMainFormService>().GetMainForm();
      ITestInjection testInjection = e.BaseObject as ITestInjection;
      if (mainForm1.InvokeRequired)
        mainForm1.Invoke((Delegate) new RemoteLoopbackPage.UpdateTestInjectionDelegate(this.updateDTSSynchronisationStatus), (object) testInjection);
      else
        this.updateDTSSynchronisationStatus(testInjection);
    }

    /// <summary>
    /// Returns until 120 seconds have passed since m_connectionStartTime: at 119.5 s elapsed it
    /// returns, at 120.4 s it closes the indicator, clears the synchronization flag and stops the
    /// timer.
    /// </summary>
    private void ConnectionAttemptTimerTick(object sender, EventArgs e)
    {
      if ((DateTime.Now - this.m_connectionStartTime).TotalSeconds < 120.0)
        return;
      this.CloseWaitMessageBox();
      this.m_rscSettingsModelProvider.RscViewConfigurationModel.DTSSynchronizationCompleted = false;
      this.m_connectionAttemptTimer.Stop();
    }

    /// <summary>
    /// Suspends the combo's layout while all controls are refreshed, as RegisterForEvents does for
    /// the first fill.
    /// </summary>
    private void UpdateRscControls()
    {
      this.m_cbRemoteCapability.SuspendLayout();
      this.SetRscControls();
      this.m_cbRemoteCapability.ResumeLayout();
    }

    /// <summary>
    /// Always adds the smart loopback item first, then adds one dual-test-set item only for RFC
    /// 2544 or SAT, so combo index 1 always means the dual-test-set mode of the current application
    /// type. Items are added without clearing the list first.
    /// </summary>
    private void LoadRscControls()
    {
      EApplicationType applicationType = this.m_modelProvider.SimplifiedTestConfigurationModel.ApplicationType;
      IRscStringLoader stringLoader = this.m_rscPageModel.StringLoader;
      this.m_cbRemoteCapability.Items.Add((object) stringLoader.GetRemoteCapabilityItem(Enum.GetName(typeof (ERemoteCapabilityType), (object) ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack)));
      switch (applicationType)
      {
        case EApplicationType.ApplicationTypeRFC2544:
          this.m_cbRemoteCapability.Items.Add((object) stringLoader.GetRemoteCapabilityItem(Enum.GetName(typeof (ERemoteCapabilityType), (object) ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544)));
          break;
        case EApplicationType.ApplicationTypeSat:
          this.m_cbRemoteCapability.Items.Add((object) stringLoader.GetRemoteCapabilityItem(Enum.GetName(typeof (ERemoteCapabilityType), (object) ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat)));
          break;
      }
    }

    /// <summary>
    /// Copies model values and display states into the controls; everything past the module ID is
    /// skipped when the feature does not apply.
    /// </summary>
    private void SetRscControls()
    {
      this.m_txtModuleIdentificationNumber.DisplayState = this.m_rscPageModel.RemoteId.DisplayState;
      this.m_txtModuleIdentificationNumber.Text = this.m_rscPageModel.RemoteId.Value;
      if (!this.m_isApplicableApplicationTypeMounted)
        return;
      this.m_btnRefreshStatus.DisplayState = this.m_rscPageModel.ScanningStatusTyped.DisplayState;
      this.m_btnRefreshStatus.LedValue = this.m_rscPageModel.ScanningStatusTyped.Value;
      this.m_cbRemoteCapability.DisplayState = this.m_rscPageModel.RemoteCapability.DisplayState;
      this.m_ipVersion = (EIpVersion) this.m_portPageModel.IPVersion.SelectedIndex;
      this.ShowIPAddressControl(this.m_ipVersion == EIpVersion.IpVersionV4);
      bool remoteFound = false;
      ReadOnlyCollection<TableRowModelelement> rows = this.m_rscPageModel.RemotesTable.Rows;
      // Finds the remote whose IpAddress string equals the typed address exactly, so the same
      // address written in another text form does not match. The loop does not stop at a match, so
      // the last matching row wins.
      if (this.m_ipVersion == EIpVersion.IpVersionV6)
      {
        this.m_editIpv6Address.DisplayState = this.m_rscPageModel.UnicastDestinationIPV6.DisplayState;
        this.m_editIpv6Address.Text = this.m_rscPageModel.UnicastDestinationIPV6.Value;
        this.m_editIPAddress.DisplayState = this.m_rscPageModel.UnicastDestination.DisplayState;
        foreach (TableRowModelelement rowModelelement in rows)
        {
          if (rowModelelement["IpAddress"] == this.m_rscPageModel.UnicastDestinationIPV6.Value)
          {
            this.m_txtRemoteId.DisplayState = DisplayState.ReadOnly;
            this.m_txtRemoteId.Text = rowModelelement["RemoteId"];
            this.m_txtStatus.DisplayState = DisplayState.ReadOnly;
            this.m_txtStatus.Text = rowModelelement["Status"];
            remoteFound = true;
          }
        }
        // A read-only destination makes loop-up unapplicable; when no test is running, the state
        // is set again further down from the connection status.
        if (this.m_rscPageModel.UnicastDestinationIPV6.DisplayState == DisplayState.ReadOnly)
          this.m_btnLoopUp.DisplayState = DisplayState.Unapplicable;
        this.SetPingIpv6Controls();
      }
      else
      {
        this.m_editIPAddress.DisplayState = this.m_rscPageModel.UnicastDestination.DisplayState;
        this.m_editIPAddress.Text = this.m_rscPageModel.UnicastDestination.Value;
        this.m_editIpv6Address.DisplayState = this.m_rscPageModel.UnicastDestinationIPV6.DisplayState;
        foreach (TableRowModelelement rowModelelement in rows)
        {
          if (rowModelelement["IpAddress"] == this.m_rscPageModel.UnicastDestination.Value)
          {
            this.m_txtRemoteId.DisplayState = DisplayState.ReadOnly;
            this.m_txtRemoteId.Text = rowModelelement["RemoteId"];
            this.m_txtStatus.DisplayState = DisplayState.ReadOnly;
            this.m_txtStatus.Text = rowModelelement["Status"];
            remoteFound = true;
          }
        }
        if (this.m_rscPageModel.UnicastDestination.DisplayState == DisplayState.ReadOnly)
          this.m_btnLoopUp.DisplayState = DisplayState.Unapplicable;
        this.SetPingIpv4Controls();
      }
      // With no matching row, both fields are shown as Unsupported and keep the text of the last
      // match.
      if (!remoteFound)
      {
        this.m_txtRemoteId.DisplayState = DisplayState.Unsupported;
        this.m_txtStatus.DisplayState = DisplayState.Unsupported;
      }
      // While a test runs, every action is blocked and the address and capability fields become
      // read-only; the refresh LED is also turned off.
      if (this.m_testInjection.RunningStatus)
      {
        this.m_btnRefreshStatus.LedValue = false;
        this.m_btnLoopDown.DisplayState = DisplayState.Unapplicable;
        this.m_btnLoopUp.DisplayState = DisplayState.Unapplicable;
        this.m_btnRefreshStatus.DisplayState = DisplayState.Unapplicable;
        this.m_editIPAddress.DisplayState = DisplayState.ReadOnly;
        this.m_editIpv6Address.DisplayState = DisplayState.ReadOnly;
        this.m_cbRemoteCapability.DisplayState = DisplayState.ReadOnly;
      }
      else
      {
        // Sets the loop-down state before the switch below, because the smart loopback case reads
        // it to decide whether to close the indicator.
        this.SetDisconnectButtonState(this.m_rscPageModel.DisconnectAction.DisplayState);
        // Dual-test-set modes check whether configuration synchronization has finished; smart
        // loopback closes the indicator once loop-down is editable.
        switch ((ERemoteCapabilityType) this.m_rscPageModel.RemoteCapability.SelectedIndex)
        {
          case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
          case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat:
            this.updateDTSSynchronisationStatus(this.m_testInjection);
            break;
          case ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack:
            if (this.m_btnLoopDown.DisplayState == DisplayState.Editable)
            {
              this.CloseWaitMessageBox();
              break;
            }
            break;
        }
        // Loop-up stays disabled while the model reports a connection, so the user cannot connect
        // twice.
        this.m_btnLoopUp.DisplayState = this.m_rscPageModel.ConnectionStatusTyped.Value ? DisplayState.Unapplicable : DisplayState.Editable;
      }
      // A status equal to the loader's NotResponding text also closes the wait indicator, whatever
      // the mode.
      if (!(this.m_txtStatus.Text == this.m_rscPageModel.StringLoader.NotResponding))
        return;
      this.CloseWaitMessageBox();
    }

    /// <summary>
    /// Acts only while the synchronization-completed flag is set. It picks the message by model
    /// index (2 gives the EtherSAM text, otherwise the RFC 2544 text) and updates the open
    /// indicator. Once the injection's StartEvent member becomes editable, it closes the indicator,
    /// clears the flag and stops the timer.
    /// </summary>
    private void updateDTSSynchronisationStatus(ITestInjection testInjection)
    {
      if (this.m_rscSettingsModelProvider.RscViewConfigurationModel.DTSSynchronizationCompleted)
      {
        int selectedIndex = this.m_rscPageModel.RemoteCapability.SelectedIndex;
        string waitMessage = this.m_globalization.GetString(LanguageRsc.ID, "RSC.DTSRFC2544ConfigurationSynchronizationMessage");
        if (selectedIndex == 1)
          waitMessage = this.m_globalization.GetString(LanguageRsc.ID, "RSC.DTSRFC2544ConfigurationSynchronizationMessage");
        else if (selectedIndex == 2)
          waitMessage = this.m_globalization.GetString(LanguageRsc.ID, "RSC.DTSEtherSAMConfigurationSynchronizationMessage");
        this.UpdateWaitMessageBox(waitMessage);
        if (testInjection.GetMemberState("StartEvent") == EObjectState.ObjectStateEditable)
        {
          this.CloseWaitMessageBox();
          this.m_rscSettingsModelProvider.RscViewConfigurationModel.DTSSynchronizationCompleted = false;
          this.m_connectionAttemptTimer.Stop();
        }
      }
    }

    /// <summary>
    /// Only when DTS status, remote status and the connection flag are all true does loop-down
    /// mirror the combo's display state; otherwise it takes the state passed in.
    /// </summary>
    private void SetDisconnectButtonState(DisplayState displayState)
    {
      if (this.m_rscSettingsModelProvider.RscViewConfigurationModel.DTSStatus && this.m_rscSettingsModelProvider.RscViewConfigurationModel.RemoteStatus && this.m_rscPageModel.ConnectionStatusTyped.Value)
        this.m_btnLoopDown.DisplayState = this.m_cbRemoteCapability.DisplayState;
      else
        this.m_btnLoopDown.DisplayState = displayState;
    }

    /// <summary>
    /// Stops at the first row whose IpAddress equals the address. It returns true only if that
    /// row's ModuleStatus starts with "Idle-"; a missing row or any other status gives false.
    /// </summary>
    private bool CheckIfRemoteIdle(string selectedAddress)
    {
      ReadOnlyCollection<TableRowModelelement> rows = this.m_rscPageModel.ConnectedRemoteStatusFromInstrument.Rows;
      bool isIdle = false;
      foreach (TableRowModelelement rowModelelement in rows)
      {
        if (rowModelelement["IpAddress"].Equals(selectedAddress))
        {
          if (rowModelelement["ModuleStatus"].StartsWith("Idle-"))
          {
            isIdle = true;
            break;
          }
          break;
        }
      }
      return isIdle;
    }

    /// <summary>
    /// Smart loopback takes its labels from the model actions, and both dual-test-set modes use
    /// Connect/Disconnect; any other value leaves the texts unchanged.
    /// </summary>
    private void SetRemoteCapabilityStrings(ERemoteCapabilityType capabilityType)
    {
      switch (capabilityType)
      {
        case ERemoteCapabilityType.ERemoteCapabilityTypeSmartLoopBack:
          this.m_btnLoopDown.Text = this.m_rscPageModel.LoopDown.Label;
          this.m_btnLoopUp.Text = this.m_rscPageModel.LoopUpAddressAction.Label;
          break;
        case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetRFC2544:
        case ERemoteCapabilityType.ERemoteCapabilityTypeDualTestSetSat:
          this.m_btnLoopDown.Text = this.m_rscPageModel.StringLoader.Disconnect;
          this.m_btnLoopUp.Text = this.m_rscPageModel.StringLoader.Connect;
          break;
      }
    }

    /// <summary>
    /// The IPv4 panel is never hidden; the IPv6 panel is shown over it. The IPv6 panel is a child
    /// of the page, placed at (748,139), outside the 616-pixel-wide page. Here it moves to page
    /// (135,20), while the IPv4 panel sits at (135,20) inside the group box at (5,5), that is page
    /// (140,25). Because it was added to the page before the group box, it is drawn on top.
    /// </summary>
    private void ShowIPAddressControl(bool ipv4Selected)
    {
      this.m_pnlIPV6.Visible = !ipv4Selected;
      if (ipv4Selected)
        return;
      this.m_pnlIPV6.Location = new System.Drawing.Point(135, 20);
    }

    /// <summary>
    /// The IPv4 and IPv6 keyboards take their limits and label from the model parameters and their
    /// presets from the preset settings; each has a validator that writes to the model.
    /// </summary>
    private void SetVirtualKeyboard()
    {
      VirtualKeyboardFactory keyboardFactory = new VirtualKeyboardFactory();
      this.m_editIPAddress.TextInputManager = (ITextInputManager) keyboardFactory.CreateIpAddressTextInputManager(this.m_rscPageModel.UnicastDestination.Min, this.m_rscPageModel.UnicastDestination.Max, this.m_rscPageModel.UnicastDestination.Label, this.m_presetSettings.Ipv4AddressPresets, new TextInputValidationMethod(this.ValidateIpAddress));
      this.m_editIpv6Address.TextInputManager = (ITextInputManager) keyboardFactory.CreateIpv6AddressTextInputManager(this.m_rscPageModel.UnicastDestinationIPV6.Min, this.m_rscPageModel.UnicastDestinationIPV6.Max, this.m_rscPageModel.UnicastDestinationIPV6.Label, this.m_presetSettings.Ipv6AddressPresets, new TextInputValidationMethod(this.ValidateIpv6Address));
      this.m_txtModuleIdentificationNumber.TextInputManager = (ITextInputManager) keyboardFactory.CreateStringTextInputManager((ushort) 16, this.m_rscPageModel.StringLoader.ModuleId, new TextInputValidationMethod(this.ValidateModuleID));
    }

    /// <summary>
    /// Validates against the model's IPv6 destination parameter, then sets scanning to true
    /// whatever the result, so a refresh scan starts after each entry.
    /// </summary>
    private void ValidateIpv6Address(object sender, TextInputValidationArgs textInputValidationArgs)
    {
      ITextInputPresets inputPresets = this.m_presetSettings.Ipv6AddressPresets;
      this.m_virtualKbValidator.ValidateInputValue(this.m_rscPageModel.UnicastDestinationIPV6, ref textInputValidationArgs, ref inputPresets);
      this.m_rscPageModel.ScanningStatusTyped.Value = true;
    }

    /// <summary>
    /// The IPv4 counterpart of ValidateIpv6Address, also starting a scan after each entry.
    /// </summary>
    private void ValidateIpAddress(object sender, TextInputValidationArgs textInputValidationArgs)
    {
      ITextInputPresets inputPresets = this.m_presetSettings.Ipv4AddressPresets;
      this.m_virtualKbValidator.ValidateInputValue(this.m_rscPageModel.UnicastDestination, ref textInputValidationArgs, ref inputPresets);
      this.m_rscPageModel.ScanningStatusTyped.Value = true;
    }

    /// <summary>
    /// Writes the entry into the model's RemoteId before marking it valid; if the setter throws,
    /// the exception is handled and IsValid is not set.
    /// </summary>
    private void ValidateModuleID(object sender, TextInputValidationArgs textInputValidationArgs)
    {
      try
      {
        this.m_rscPageModel.RemoteId.Value = textInputValidationArgs.EnteredValue;
        textInputValidationArgs.IsValid = true;
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    /// <summary>
    /// The refresh button shows the same text whether its LED is on or off.
    /// </summary>
    protected override void LoadStrings()
    {
      this.m_txtRemoteId.LabelText = this.m_rscPageModel.StringLoader.RemoteId;
      this.m_txtStatus.LabelText = this.m_rscPageModel.StringLoader.Status;
      this.m_editIPAddress.LabelText = this.m_rscPageModel.UnicastDestination.Label;
      this.m_lblIpAddress.Text = this.m_rscPageModel.UnicastDestination.Label;
      this.m_gbRemoteModuleSelection.Text = this.m_rscPageModel.StringLoader.RemoteModulesManualSelection;
      this.m_txtModuleIdentificationNumber.LabelText = this.m_rscPageModel.StringLoader.ModuleId;
      this.m_btnRefreshStatus.LedOnText = this.m_rscPageModel.StringLoader.RefreshStatus;
      this.m_btnRefreshStatus.LedOffText = this.m_rscPageModel.StringLoader.RefreshStatus;
      this.m_cbRemoteCapability.LabelText = this.m_rscPageModel.StringLoader.RemoteCapability;
      this.m_btnQuickPing.Text = this.m_rscPageModel.StringLoader.QuickPing;
      this.m_gbLocalModuleIdentification.Text = this.m_rscPageModel.StringLoader.LocalModuleIdentification;
    }

    /// <summary>
    /// While a test runs the ping button is read-only. Otherwise it copies a non-editable
    /// destination's state, and only an editable destination lets the quick-ping service's state
    /// decide.
    /// </summary>
    private void SetPingIpv4Controls()
    {
      if (this.m_testInjection.RunningStatus)
      {
        this.m_btnQuickPing.DisplayState = DisplayState.ReadOnly;
      }
      else
      {
        if (this.m_quickPing == null)
          return;
        this.m_btnQuickPing.DisplayState = this.m_rscPageModel.UnicastDestination.DisplayState != DisplayState.Editable ? this.m_rscPageModel.UnicastDestination.DisplayState : this.m_quickPing.QuickPingState;
      }
    }

    private void SetPingIpv6Controls()
    {
      if (this.m_testInjection.RunningStatus)
      {
        this.m_btnQuickPing.DisplayState = DisplayState.ReadOnly;
      }
      else
      {
        if (this.m_quickPing == null)
          return;
        this.m_btnQuickPing.DisplayState = this.m_rscPageModel.UnicastDestinationIPV6.DisplayState != DisplayState.Editable ? this.m_rscPageModel.UnicastDestinationIPV6.DisplayState : this.m_quickPing.QuickPingState;
      }
    }

    /// <summary>
    /// Both page models are fetched as instance 1; the quick-ping service comes from its own model
    /// provider.
    /// </summary>
    private void GetPageModels()
    {
      this.m_rscPageModel = (RscPageModel) this.PageModelProvider.GetPageModel(new PageModelID(typeof (RscPageModel), (ushort) 1));
      this.m_portPageModel = (EthernetPortPageModel) this.PageModelProvider.GetPageModel(new PageModelID(typeof (EthernetPortPageModel), (ushort) 1));
      this.m_quickPing = this.PageModelProvider.GetModelProvider<IQuickPingServiceModelProvider>().QuickPingModel;
    }

    /// <summary>
    /// Each Request is matched by a Release in Dispose.
    /// </summary>
    private void RequestPageModels()
    {
      this.m_portPageModel.Request();
      this.m_rscPageModel.Request();
    }

    /// <summary>
    /// Called once when the view is initialized; it skips the work when no quick-ping service was
    /// found.
    /// </summary>
    private void UpdateTextControls()
    {
      if (this.m_quickPing == null)
        return;
      if (this.m_ipVersion == EIpVersion.IpVersionV4)
        this.SetPingIpv4Controls();
      else
        this.SetPingIpv6Controls();
    }

    /// <summary>
    /// Throws through the guard if the module has no RSC capabilities. The remote selection group
    /// is disabled when loop-up is not enabled or the application type is optical cut-through, MPLS
    /// ping or MPLS on top. For RFC 2544 and SAT, the model's index is turned into a combo index (0
    /// to 0, 1 or 2 to 1); other types start on smart loopback.
    /// </summary>
    private void ConfigureRemoteDiscoveryPageOnlyOnce()
    {
      EApplicationType applicationType = this.m_modelProvider.SimplifiedTestConfigurationModel.ApplicationType;
      IRemoteSystemControlCapabilities capabilities = this.m_scenarioModelProvider.ModuleCapabilities.GetCapabilities<IRemoteSystemControlCapabilities>();
      Guard.ThrowIfParamNull((object) capabilities, "remoteDiscoveryCapability");
      if (!capabilities.RemoteLoopUpFeatureEnabled || applicationType == EApplicationType.ApplicationTypeOpticalCutThrough || (applicationType == EApplicationType.ApplicationTypeMplsPing || applicationType == EApplicationType.ApplicationTypeMplsOnTop))
      {
        this.m_gbRemoteModuleSelection.Enabled = this.m_isApplicableApplicationTypeMounted = false;
      }
      else
      {
        this.m_gbRemoteModuleSelection.Enabled = this.m_isApplicableApplicationTypeMounted = true;
        switch (applicationType)
        {
          case EApplicationType.ApplicationTypeRFC2544:
          case EApplicationType.ApplicationTypeSat:
            switch (this.m_rscPageModel.RemoteCapability.SelectedIndex)
            {
              case 0:
                this.m_cbRemoteCapability.SelectedIndex = 0;
                break;
              case 1:
              case 2:
                this.m_cbRemoteCapability.SelectedIndex = 1;
                break;
            }
            break;
          default:
            this.m_cbRemoteCapability.SelectedIndex = 0;
            break;
        }
        this.SetRemoteCapabilityStrings((ERemoteCapabilityType) this.m_cbRemoteCapability.SelectedIndex);
      }
    }

    /// <summary>
    /// The page models and providers must be set before SetVirtualKeyboard, which reads the RSC
    /// model parameters and the preset settings.
    /// </summary>
    protected override void OnInitializeView()
    {
      this.GetPageModels();
      this.RequestPageModels();
      this.m_modelProvider = this.PageModelProvider.GetModelProvider<IProtocolInstrumentBasedScenarioModelProvider>();
      this.m_rscSettingsModelProvider = this.PageModelProvider.GetModelProvider<IRemoteSystemControlSettingsModelProvider>();
      this.m_scenarioModelProvider = this.PageModelProvider.GetModelProvider<ICompatibleAppScenarioPresentationModelProvider>();
      this.m_testInjection = this.m_modelProvider.TestInjectionModel;
      this.m_virtualKbValidator = new VirtualKBValidator(this.ClientExceptionHandler);
      this.m_presetSettings = this.WorkContext.Services.GetService<IPresetSettings>();
      this.m_globalization = this.WorkContext.Services.GetService<IGlobalizationServices>();
      base.OnInitializeView();
      this.SetVirtualKeyboard();
      this.UpdateTextControls();
    }

    /// <summary>
    /// Releases both page models only when the port model is set, and clears it so a second dispose
    /// skips the release.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      if (disposing && this.m_connectionAttemptTimer != null)
        this.m_connectionAttemptTimer.Dispose();
      if (disposing && this.m_portPageModel != null)
      {
        this.m_portPageModel.Release();
        this.m_rscPageModel.Release();
        this.m_portPageModel = null;
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The IPv6 panel is added to the page rather than the group box, and the combo uses
    /// DropDownList, so only listed capabilities can be chosen.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_gbRemoteModuleSelection = new XGroupBox();
      this.m_pnlIPV4 = new XPanel();
      this.m_editIPAddress = new A200CompUITextBox();
      this.m_cbRemoteCapability = new A200CompUIComboBox();
      this.m_btnRefreshStatus = new A200CompUILedButton();
      this.m_txtStatus = new A200CompUIReadOnlyTextBox();
      this.m_txtRemoteId = new A200CompUIReadOnlyTextBox();
      this.m_lblIpAddress = new A200CompUILabel();
      this.m_lblStatus = new A200CompUILabel();
      this.m_lblRemoteID = new A200CompUILabel();
      this.m_btnLoopDown = new A200CompUIButton();
      this.m_btnLoopUp = new A200CompUIButton();
      this.m_btnQuickPing = new A200CompUIButton();
      this.m_lblRemoteCapability = new A200CompUILabel();
      this.m_pnlIPV6 = new XPanel();
      this.m_editIpv6Address = new A200CompUITextBox();
      this.m_gbLocalModuleIdentification = new XGroupBox();
      this.m_txtModuleIdentificationNumber = new A200CompUITextBox();
      this.m_lblModuleId = new A200CompUILabel();
      this.m_gbRemoteModuleSelection.SuspendLayout();
      this.m_pnlIPV4.SuspendLayout();
      this.m_pnlIPV6.SuspendLayout();
      this.m_gbLocalModuleIdentification.SuspendLayout();
      this.SuspendLayout();
      this.m_gbRemoteModuleSelection.AvsRegistrationName = (string) null;
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_pnlIPV4);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_cbRemoteCapability);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_btnRefreshStatus);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_txtStatus);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_txtRemoteId);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_lblIpAddress);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_lblStatus);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_lblRemoteID);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_btnLoopDown);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_btnLoopUp);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_btnQuickPing);
      this.m_gbRemoteModuleSelection.Controls.Add((Control) this.m_lblRemoteCapability);
      this.m_gbRemoteModuleSelection.Location = new System.Drawing.Point(5, 5);
      this.m_gbRemoteModuleSelection.Name = "m_gbRemoteModuleSelection";
      this.m_gbRemoteModuleSelection.Size = new System.Drawing.Size(603, 200);
      this.m_gbRemoteModuleSelection.TabIndex = 59;
      this.m_gbRemoteModuleSelection.TabStop = false;
      this.m_pnlIPV4.Controls.Add((Control) this.m_editIPAddress);
      this.m_pnlIPV4.Location = new System.Drawing.Point(135, 20);
      this.m_pnlIPV4.Name = "m_pnlIPV4";
      this.m_pnlIPV4.Size = new System.Drawing.Size(279, 35);
      this.m_pnlIPV4.TabIndex = 72;
      this.m_editIPAddress.AvsRegistrationName = (string) null;
      this.m_editIPAddress.ControlIDString = "DestIpAddress";
      this.m_editIPAddress.DisplayState = DisplayState.Editable;
      this.m_editIPAddress.Label = (A200CompUILabel) null;
      this.m_editIPAddress.Location = new System.Drawing.Point(15, 2);
      this.m_editIPAddress.Name = "m_editIPAddress";
      this.m_editIPAddress.Size = new System.Drawing.Size(257, 22);
      this.m_editIPAddress.TabIndex = 61;
      this.m_editIPAddress.TextInputManager = (ITextInputManager) null;
      this.m_cbRemoteCapability.AvsRegistrationName = (string) null;
      this.m_cbRemoteCapability.ControlIDString = "CbRemoteCapability";
      this.m_cbRemoteCapability.DisplayState = DisplayState.Editable;
      this.m_cbRemoteCapability.DropDownStyle = ComboBoxStyle.DropDownList;
      this.m_cbRemoteCapability.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_cbRemoteCapability.FormattingEnabled = true;
      this.m_cbRemoteCapability.Label = (A200CompUILabel) this.m_lblRemoteCapability;
      this.m_cbRemoteCapability.Location = new System.Drawing.Point(150, 60);
      this.m_cbRemoteCapability.Name = "m_cbRemoteCapability";
      this.m_cbRemoteCapability.Size = new System.Drawing.Size(257, 23);
      this.m_cbRemoteCapability.TabIndex = 70;
      this.m_cbRemoteCapability.SelectionChangeCommitted += new EventHandler(this.m_cbRemoteCapability_SelectionChangeCommitted);
      this.m_btnRefreshStatus.AvsRegistrationName = (string) null;
      this.m_btnRefreshStatus.ControlIDString = "RefreshStatus";
      this.m_btnRefreshStatus.DisplayState = DisplayState.Editable;
      this.m_btnRefreshStatus.Font = new System.Drawing.Font("Tahoma", 9f);
      this.m_btnRefreshStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_btnRefreshStatus.LedAutoOnOff = true;
      this.m_btnRefreshStatus.LedMargins = new Margins(5, 5, 5, 5);
      this.m_btnRefreshStatus.LedOffText = (string) null;
      this.m_btnRefreshStatus.LedOnText = (string) null;
      this.m_btnRefreshStatus.LedPosition = System.Drawing.ContentAlignment.MiddleRight;
      this.m_btnRefreshStatus.LedSize = new System.Drawing.Size(16, 16);
      this.m_btnRefreshStatus.Location = new System.Drawing.Point(420, 100);
      this.m_btnRefreshStatus.Name = "m_btnRefreshStatus";
      this.m_btnRefreshStatus.Size = new System.Drawing.Size(174, 32);
      this.m_btnRefreshStatus.TabIndex = 69;
      this.m_btnRefreshStatus.Text = "  ";
      this.m_btnRefreshStatus.UseVisualStyleBackColor = true;
      this.m_btnRefreshStatus.Click += new EventHandler(this.m_btnRefreshStatus_Click);
      this.m_txtStatus.AvsRegistrationName = (string) null;
      this.m_txtStatus.ControlIDString = "LinkStatus";
      this.m_txtStatus.DisplayState = DisplayState.Editable;
      this.m_txtStatus.Label = (A200CompUILabel) this.m_lblStatus;
      this.m_txtStatus.Location = new System.Drawing.Point(150, 100);
      this.m_txtStatus.Multiline = true;
      this.m_txtStatus.Name = "m_txtStatus";
      this.m_txtStatus.ReadOnly = true;
      this.m_txtStatus.Size = new System.Drawing.Size(257, 23);
      this.m_txtStatus.TabIndex = 68;
      this.m_txtStatus.TabStop = false;
      this.m_txtStatus.TextInputManager = (ITextInputManager) null;
      this.m_txtRemoteId.AvsRegistrationName = (string) null;
      this.m_txtRemoteId.ControlIDString = "RemoteId";
      this.m_txtRemoteId.DisplayState = DisplayState.Editable;
      this.m_txtRemoteId.Label = (A200CompUILabel) this.m_lblRemoteID;
      this.m_txtRemoteId.Location = new System.Drawing.Point(150, 122);
      this.m_txtRemoteId.Multiline = true;
      this.m_txtRemoteId.Name = "m_txtRemoteId";
      this.m_txtRemoteId.ReadOnly = true;
      this.m_txtRemoteId.Size = new System.Drawing.Size(257, 23);
      this.m_txtRemoteId.TabIndex = 67;
      this.m_txtRemoteId.TabStop = false;
      this.m_txtRemoteId.TextInputManager = (ITextInputManager) null;
      this.m_lblIpAddress.AutoSize = true;
      this.m_lblIpAddress.AvsRegistrationName = (string) null;
      this.m_lblIpAddress.ControlIDString = "TargetIPAddrLabel";
      this.m_lblIpAddress.DisplayState = DisplayState.Editable;
      this.m_lblIpAddress.Font = new System.Drawing.Font("Tahoma", 9.25f);
      this.m_lblIpAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_lblIpAddress.Location = new System.Drawing.Point(8, 23);
      this.m_lblIpAddress.Name = "m_lblIpAddress";
      this.m_lblIpAddress.Size = new System.Drawing.Size(111, 16);
      this.m_lblIpAddress.TabIndex = 56;
      this.m_lblIpAddress.Text = "Target IP Address";
      this.m_lblStatus.AutoSize = true;
      this.m_lblStatus.AvsRegistrationName = (string) null;
      this.m_lblStatus.ControlIDString = "StatusLabel";
      this.m_lblStatus.DisplayState = DisplayState.Editable;
      this.m_lblStatus.Font = new System.Drawing.Font("Tahoma", 9.25f);
      this.m_lblStatus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_lblStatus.Location = new System.Drawing.Point(8, 103);
      this.m_lblStatus.Name = "m_lblStatus";
      this.m_lblStatus.Size = new System.Drawing.Size(44, 16);
      this.m_lblStatus.TabIndex = 57;
      this.m_lblStatus.Text = "Status";
      this.m_lblRemoteID.AutoSize = true;
      this.m_lblRemoteID.AvsRegistrationName = (string) null;
      this.m_lblRemoteID.ControlIDString = "RemoteIdLabel";
      this.m_lblRemoteID.DisplayState = DisplayState.Editable;
      this.m_lblRemoteID.Font = new System.Drawing.Font("Tahoma", 9.25f);
      this.m_lblRemoteID.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_lblRemoteID.Location = new System.Drawing.Point(8, 125);
      this.m_lblRemoteID.Name = "m_lblRemoteID";
      this.m_lblRemoteID.Size = new System.Drawing.Size(68, 16);
      this.m_lblRemoteID.TabIndex = 58;
      this.m_lblRemoteID.Text = "Remote ID";
      this.m_btnLoopDown.AvsRegistrationName = (string) null;
      this.m_btnLoopDown.ControlIDString = "LoopDown";
      this.m_btnLoopDown.DisplayState = DisplayState.Editable;
      this.m_btnLoopDown.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_btnLoopDown.Label = (A200CompUILabel) null;
      this.m_btnLoopDown.Location = new System.Drawing.Point(285, 159);
      this.m_btnLoopDown.Name = "m_btnLoopDown";
      this.m_btnLoopDown.Size = new System.Drawing.Size(122, 32);
      this.m_btnLoopDown.TabIndex = 62;
      this.m_btnLoopDown.Text = "Disconnect";
      this.m_btnLoopDown.UseVisualStyleBackColor = true;
      this.m_btnLoopDown.Click += new EventHandler(this.m_btnLoopDown_Click);
      this.m_btnLoopUp.AvsRegistrationName = (string) null;
      this.m_btnLoopUp.ControlIDString = "LoopUp";
      this.m_btnLoopUp.DisplayState = DisplayState.Editable;
      this.m_btnLoopUp.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_btnLoopUp.Label = (A200CompUILabel) null;
      this.m_btnLoopUp.Location = new System.Drawing.Point(152, 159);
      this.m_btnLoopUp.Name = "m_btnLoopUp";
      this.m_btnLoopUp.Size = new System.Drawing.Size(122, 32);
      this.m_btnLoopUp.TabIndex = 63;
      this.m_btnLoopUp.Text = "Connect";
      this.m_btnLoopUp.UseVisualStyleBackColor = true;
      this.m_btnLoopUp.Click += new EventHandler(this.m_btnLoopUp_Click);
      this.m_btnQuickPing.AvsRegistrationName = (string) null;
      this.m_btnQuickPing.ControlIDString = "QuickPing";
      this.m_btnQuickPing.DisplayState = DisplayState.Editable;
      this.m_btnQuickPing.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_btnQuickPing.Label = (A200CompUILabel) null;
      this.m_btnQuickPing.Location = new System.Drawing.Point(420, 20);
      this.m_btnQuickPing.Name = "m_btnQuickPing";
      this.m_btnQuickPing.Size = new System.Drawing.Size(174, 32);
      this.m_btnQuickPing.TabIndex = 64;
      this.m_btnQuickPing.Text = "Quick Ping";
      this.m_btnQuickPing.UseVisualStyleBackColor = true;
      this.m_btnQuickPing.Click += new EventHandler(this.m_btnQuickPing_Click);
      this.m_lblRemoteCapability.AutoSize = true;
      this.m_lblRemoteCapability.AvsRegistrationName = (string) null;
      this.m_lblRemoteCapability.ControlIDString = "RemoteCapability";
      this.m_lblRemoteCapability.DisplayState = DisplayState.Editable;
      this.m_lblRemoteCapability.Font = new System.Drawing.Font("Tahoma", 9.25f);
      this.m_lblRemoteCapability.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_lblRemoteCapability.Location = new System.Drawing.Point(8, 63);
      this.m_lblRemoteCapability.Name = "m_lblRemoteCapability";
      this.m_lblRemoteCapability.Size = new System.Drawing.Size(111, 16);
      this.m_lblRemoteCapability.TabIndex = 59;
      this.m_lblRemoteCapability.Text = "Remote Capability";
      this.m_pnlIPV6.Controls.Add((Control) this.m_editIpv6Address);
      this.m_pnlIPV6.Location = new System.Drawing.Point(748, 139);
      this.m_pnlIPV6.Name = "m_pnlIPV6";
      this.m_pnlIPV6.Size = new System.Drawing.Size(279, 35);
      this.m_pnlIPV6.TabIndex = 61;
      this.m_editIpv6Address.AvsRegistrationName = (string) null;
      this.m_editIpv6Address.ControlIDString = "DestIpV6Address";
      this.m_editIpv6Address.DisplayState = DisplayState.Editable;
      this.m_editIpv6Address.Label = (A200CompUILabel) null;
      this.m_editIpv6Address.Location = new System.Drawing.Point(18, 2);
      this.m_editIpv6Address.Name = "m_editIpv6Address";
      this.m_editIpv6Address.Size = new System.Drawing.Size(257, 22);
      this.m_editIpv6Address.TabIndex = 60;
      this.m_editIpv6Address.TextInputManager = (ITextInputManager) null;
      this.m_gbLocalModuleIdentification.AvsRegistrationName = (string) null;
      this.m_gbLocalModuleIdentification.Controls.Add((Control) this.m_txtModuleIdentificationNumber);
      this.m_gbLocalModuleIdentification.Controls.Add((Control) this.m_lblModuleId);
      this.m_gbLocalModuleIdentification.Location = new System.Drawing.Point(5, 209);
      this.m_gbLocalModuleIdentification.Name = "a200CompUIGroupBox2";
      this.m_gbLocalModuleIdentification.Size = new System.Drawing.Size(285, 56);
      this.m_gbLocalModuleIdentification.TabIndex = 60;
      this.m_gbLocalModuleIdentification.TabStop = false;
      this.m_gbLocalModuleIdentification.Text = "Local Module Identification";
      this.m_txtModuleIdentificationNumber.AvsRegistrationName = (string) null;
      this.m_txtModuleIdentificationNumber.ControlIDString = "J0Trace";
      this.m_txtModuleIdentificationNumber.DisplayState = DisplayState.Editable;
      this.m_txtModuleIdentificationNumber.Label = (A200CompUILabel) this.m_lblModuleId;
      this.m_txtModuleIdentificationNumber.Location = new System.Drawing.Point(106, 21);
      this.m_txtModuleIdentificationNumber.Name = "m_txtModuleIdentificationNumber";
      this.m_txtModuleIdentificationNumber.Size = new System.Drawing.Size(171, 22);
      this.m_txtModuleIdentificationNumber.TabIndex = 61;
      this.m_txtModuleIdentificationNumber.TextInputManager = (ITextInputManager) null;
      this.m_lblModuleId.AutoSize = true;
      this.m_lblModuleId.AvsRegistrationName = (string) null;
      this.m_lblModuleId.ControlIDString = "ModuleId";
      this.m_lblModuleId.DisplayState = DisplayState.Editable;
      this.m_lblModuleId.Font = new System.Drawing.Font("Tahoma", 9.25f);
      this.m_lblModuleId.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      this.m_lblModuleId.Location = new System.Drawing.Point(8, 31);
      this.m_lblModuleId.Name = "m_lblModuleId";
      this.m_lblModuleId.Size = new System.Drawing.Size(0, 16);
      this.m_lblModuleId.TabIndex = 60;
      this.Controls.Add((Control) this.m_gbLocalModuleIdentification);
      this.Controls.Add((Control) this.m_pnlIPV6);
      this.Controls.Add((Control) this.m_gbRemoteModuleSelection);
      this.Font = new System.Drawing.Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
      this.Name = "RemoteLoopbackPage";
      this.Size = new System.Drawing.Size(616, 360);
      this.m_gbRemoteModuleSelection.ResumeLayout(false);
      this.m_gbRemoteModuleSelection.PerformLayout();
      this.m_pnlIPV4.ResumeLayout(false);
      this.m_pnlIPV6.ResumeLayout(false);
      this.m_gbLocalModuleIdentification.ResumeLayout(false);
      this.m_gbLocalModuleIdentification.PerformLayout();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Signature used with the main form's Invoke to run updateDTSSynchronisationStatus on the UI
    /// thread.
    /// </summary>
    private delegate void UpdateTestInjectionDelegate(ITestInjection testInjection);
  }
}
