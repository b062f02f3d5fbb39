/*
 * Shows and edits the MAC, IP and UDP header fields of the first traffic stream on the Ethernet
 * port, and drives the quick-ping, IP configuration and TOS/DS popups from the same page.
 * OnInitializeView fetches the traffic stream, port, RSC and ping page models, requests them, sets
 * up the virtual keyboards and fills the controls. Model change events, quick-ping state changes
 * and TOS/DS format changes all go back into SetTrafficStreamControls or the ping-state methods.
 * These rebuild the page from scratch for the IP version chosen on the port model, so there is no
 * partial update path. Dispose releases the models that OnInitializeView requested.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Ping.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Rsc.Presentation;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.A300.Ethernet.Features.Ping;
using Convert = System.Convert;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{	
    /// <summary>
    /// Keeps the page out of the designer toolbox; it is only built through the page builder
    /// framework.
    /// </summary>
    [ToolboxItem(false)]		
	public class TrafficStreamPage : ProtocolPage
	{
        /// <summary>
        /// Preset lists for IPv4, IPv6 and MAC entry, fetched in OnInitializeView after the base
        /// view is initialized and used by both the keyboard setup and the address validators.
        /// </summary>
        private IPresetSettings m_presetSettings;
        /// <summary>
        /// Cached DHCP flag from the network configuration. It is refreshed on every
        /// BaseObjectChanged notification and read by the quick-ping click handler to decide
        /// whether a ping can run.
        /// </summary>
        private bool m_dhcpStatus;
        private INetworkConfiguration m_networkConfiguration;
        private EthernetPortPageModel m_portPageModel;
        private IQuickPingService m_quickPing;
        /// <summary>
        /// Shared UI setting read by UpdateBinaryHexValue; its value picks between showing the raw
        /// TOS/DS text and the grouped binary form.
        /// </summary>
        private SuiSetting<int> m_tosDsFormat;
        /// <summary>
        /// Main model for this page; also serves as the flag Dispose checks to decide whether the
        /// models were requested and still need releasing.
        /// </summary>
        private TrafficStreamPageModel m_trafficStreamPageModel;
        private IGlobalizationServices m_globalization;
        private VirtualKBValidator m_virtualKbValidator;
        private PingPageModel m_pingPageModel;
        private RscPageModel m_rscPageModel;
        private IQuickPingServiceModelProvider m_quickPingServiceModelProvider;
        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpUDP;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDUDPport;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSUDPport;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editSourceUdpPort;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editDestUdpPort;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpIP;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtSourceIpAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSourceIpAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnIpConfig;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtSourceLocalIPV6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSourceLocalIPV6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFlowLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editFlowLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTtl;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editDestIpAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDestIPAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnDestQuickPing;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editDestTTL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtDestTosDsHexaValue;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblAdvanceTOS;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpMac;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSourceMacAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_editSourceMacAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDMACAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editDestMacAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblHopLimit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editDestIpv6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDestIpv6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editHopLimt;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnTosDs;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtSourceGlobalAddress;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkResolveMacAddr;

		/// <summary>
		/// Constructor.	    
		/// </summary>
		public TrafficStreamPage()
		{
            // This call is required by the Windows.Forms Designer. 
            InitializeComponent();
          
		}
        /// <summary>
        /// Register the  ipv4  and ipv6  controls for automation.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            // Registers the editable fields and the quick-ping button under their control IDs so
            // automation can reach them, before the base class registers its own controls.
            RegisterControl(m_editDestMacAddress);
            RegisterControl(m_editSourceMacAddress);
            RegisterControl(m_editDestIpv6Address);
            RegisterControl(m_btnDestQuickPing);
            RegisterControl(m_editHopLimt);
            RegisterControl(m_txtDestTosDsHexaValue);
            RegisterControl(m_editDestUdpPort);
            RegisterControl(m_editSourceUdpPort);
            RegisterControl(m_editDestIpv6Address);
            RegisterControl(m_editFlowLabel);
            RegisterControl(m_editHopLimt);

            // Base registration runs last, after this page's controls are already known to the
            // automation layer.
            base.RegisterControlsForAutomation();
        }
        /// <summary>
        /// To get the pagemodels
        /// </summary>
        private void RequestPageModels()
        {
            // Each Request here is paired with a Release in Dispose, so the three
            // lists must stay in step.
            m_trafficStreamPageModel.Request();
            // The port model is requested because its IPVersion and MacAddress drive both the
            // layout and the source MAC field.
            m_portPageModel.Request();
            m_rscPageModel.Request();
            
        }
        /// <summary>
        /// Update text controls
        /// </summary>
        private void UpdateTextControls()
        {
            // Index 1 of the port's IP version list selects the IPv6 ping-control states; every
            // other index uses the IPv4 rules.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                setIpv6PingControls();
            }
            else
            {
                SetIpv4PingControls();
            }

            // Fills every field from the models and lays out the IPv4 or IPv6 controls, then
            // refreshes the TOS/DS box for the current format setting.
            UpdateTrafficStreamControls();
            UpdateBinaryHexValue();
            UpdateTrafficStreamControls();

        }
        
        /// <summary>
        /// Subscribe for all the events.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Invalidate marks the page for repaint and Update paints it right away, so the page
            // is redrawn before the event subscriptions below can trigger more refreshes.
            Invalidate();
            Update();
            // Quick-ping state changes only touch button and label enable states. Model changes
            // rebuild all field values, and format changes redraw just the TOS/DS text.
            m_quickPing.QuickPingStateChanged += new EventHandler(m_quickPing_QuickPingStateChanged);
            m_trafficStreamPageModel.ModelChanged += new EventHandler(m_trafficStreamPageModel_ModelChanged);
            m_portPageModel.ModelChanged += new EventHandler(m_portPageModel_ModelChanged);
            // The TOS/DS format event uses the model's own parameterless delegate, so its handler
            // takes no sender or event args.
            m_trafficStreamPageModel.TosDsFormatChange+= new TrafficStreamPageModel.delTosDs(m_trafficStreamPageModel_TosDsFormatChange); 
        }

        /// <summary>
        /// Unregister for all the events.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            // The TOS/DS textbox Click and Enter handlers wired in InitializeComponent are
            // detached here together with the model and quick-ping subscriptions.
            m_txtDestTosDsHexaValue.Click -= new EventHandler(m_txtDestTosDsHexaValue_Click);
            m_txtDestTosDsHexaValue.Enter -= new EventHandler(m_txtDestTosDsHexaValue_Click);
            m_trafficStreamPageModel.ModelChanged -= new EventHandler(m_trafficStreamPageModel_ModelChanged);
            m_portPageModel.ModelChanged -= new EventHandler(m_portPageModel_ModelChanged);
            m_quickPing.QuickPingStateChanged -= new EventHandler(m_quickPing_QuickPingStateChanged);
            m_trafficStreamPageModel.TosDsFormatChange -= new TrafficStreamPageModel.delTosDs(m_trafficStreamPageModel_TosDsFormatChange);
        }

        /// <summary>
        /// Called when [network configuration changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Ralsanex.Protocol.Design.Instrument.NotifyObjectChangedEventArgs"/> instance containing the event data.</param>
        private void m_networkConfiguration_NotifyObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // The notification carries the changed object in BaseObject; it is cast back to the
            // network configuration to refresh the cached DHCP flag.
            UpdateNetworkConfiguration((INetworkConfiguration)e.BaseObject);
        }
        /// <summary>
        /// Handler for the quickping button
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event args</param>
        private void m_btnDestQuickPing_Click(object sender, EventArgs e)
        {
            //Get result string
            string resultString = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguageDesign.ID, "Design.Result.Failed");

            //Get title string
            string ICMP_Title = WorkContext.Services.GetService<IGlobalizationServices>().GetString(LanguagePing.ID, "Ping.Statistics.QuickPingResult");

            // Member states come from the network configuration for the IpAddress and SubnetMask
            // members by name.
            EObjectState stateIpAddress = m_networkConfiguration.GetMemberState("IpAddress");
            EObjectState stateSubnetMask = m_networkConfiguration.GetMemberState("SubnetMask");
            // With DHCP on, a ping is refused while both the address and the mask are still
            // pending, because no lease has arrived yet. In that case the localized failure text
            // is shown under the quick-ping title instead. If either member is no longer pending,
            // or DHCP is off, the ping runs straight away.
            if (m_dhcpStatus == true)
            {
                if (stateIpAddress == EObjectState.ObjectStatePending && stateSubnetMask == EObjectState.ObjectStatePending)
                {
                    Ralsanex.Kernos.UI.Framework.Controls.MessageBox.ShowWithKeypadNavigation(resultString, ICMP_Title,
                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons.OK,
                        Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon.Information);
                }
                else
                {
                    // Runs only when DHCP is on and at least one of the two members has left the
                    // pending state.
                    ExecQuickPing();
                }
            }
            else
            {
                ExecQuickPing();
            }
        }
        /// <summary>
        /// Called when [quick ping state changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_quickPing_QuickPingStateChanged(object sender, EventArgs e)
        {
            // Layout is suspended while several buttons and labels change their display state, so
            // the page relayouts once at ResumeLayout.
            SuspendLayout();
            // Uses the same index rule as UpdateTextControls: 1 means IPv6, anything else IPv4.
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                setIpv6PingControls();
            }
            else
            {
                SetIpv4PingControls();
            }
            ResumeLayout();
        }

        /// <summary>
        /// Button event handler for the IP configuration button.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_btnIpConfig_Click(object sender, EventArgs e)
        {
            // Builds a deck workspace with the Popup view context as the host for the IP
            // configuration page.
            DeckWorkspaceBuilder deckBuilderIP = new DeckWorkspaceBuilder(
                new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);

            // The popup is modal. ShowDialog blocks until it closes, and the using block then
            // disposes it, so each click builds a fresh popup.
            using (Popup popup = new Popup(WorkContext, deckBuilderIP))
            {
                ViewInfo displayInfoIP = new ViewInfo(
                    m_globalization.GetString(LanguageStream.ID, "Stream.TrafficGen.TrafficGenIP.Title"),
                    m_globalization.GetString(LanguageStream.ID, "Stream.TrafficGen.TrafficGenIP.Description"));


                // The IPConfig page is created for view instance 1 against this page's
                // PageModelProvider, so it edits the same models this page shows.
                ProtocolPageBuilder<IPConfig> pageBuilderIP = new ProtocolPageBuilder<IPConfig>(
                    WorkContext, new ViewID(typeof(IPConfig), 1), true, PageModelProvider, popup.WorkspaceRoot.ZoneActivationManager, 1);
                // The view is registered together with its localized title and description before
                // the popup is shown.
                popup.WorkspaceRoot.ViewRegistration.Add(pageBuilderIP, displayInfoIP);

                // The popup title copies the button text, which SetTrafficStreamIpv6Controls and
                // SetTrafficStreamIpv4Controls set to the IPv6 or IPv4 config string. That same
                // text then picks the larger 508x397 size for IPv6 and 345x353 otherwise.
                popup.Text = m_btnIpConfig.Text;

                //Set size of form based on IPV6/IPV4            
                if (m_btnIpConfig.Text == m_pingPageModel.StringLoader.IPv6Config)
                    popup.Size = new Size(508, 397);
                else
                    popup.Size = new Size(345, 353);
               
                // register help file
                popup.HelpRegisteration(9000);                

                // Centers the modal popup on its parent form.
                popup.StartPosition = FormStartPosition.CenterParent;
                popup.ShowDialog();
            }
        }
        
        /// <summary>
        /// Button event handler for TOS/DS button.
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event args</param>
        private void m_btnTosDs_Click(object sender, EventArgs e)
        {
            // Launch the TOS/DS popup
            DeckWorkspaceBuilder deckBuilder = new DeckWorkspaceBuilder(
                new ViewID(typeof(DeckWorkspace),
                new ViewContext("Popup")), false, false);

            // Same modal popup pattern as the IP configuration button. Here the hosted page is
            // TosDsConfig, and the title comes from the model's TosDsConfig string.
            using (Popup popup = new Popup(WorkContext, deckBuilder))
            {
                ProtocolPageBuilder<TosDsConfig> pageBuilder = new ProtocolPageBuilder<TosDsConfig>(
                    WorkContext, new ViewID(typeof(TosDsConfig), 1), true, PageModelProvider, popup.WorkspaceRoot.ZoneActivationManager, 1);
                
                // One string serves both as the view title and as the popup window text.
                string TosDsConfigLabel = m_trafficStreamPageModel.StringLoader.TosDsConfig;
                ViewInfo displayInfo = new ViewInfo(TosDsConfigLabel,
                    m_globalization.GetString(LanguageStream.ID, "Stream.TrafficGen.TrafficGenTOS.Description"));

                popup.WorkspaceRoot.ViewRegistration.Add(pageBuilder, displayInfo);

                // register help file
                popup.Size = new Size(417, 320);
                // Uses the same help registration as the popup opened from the TOS/DS textbox.
                popup.HelpRegisteration(9100);               
                popup.Text = TosDsConfigLabel;

                // start popup as a child inside the center of frame
                popup.StartPosition = FormStartPosition.CenterParent;
                popup.ShowDialog();
            }
        }

        /// <summary>
        /// Pushes the checkbox state into the model only when it differs from the current model
        /// value. That spares the model a write, and the change events that can follow it, when
        /// nothing changed.
        /// </summary>
        private void m_chkResolveMacAddr_Click(object sender, EventArgs e)
        {
            if (m_trafficStreamPageModel.ResolveMacAddressStatus.Value != m_chkResolveMacAddr.Checked)
            {
                m_trafficStreamPageModel.ResolveMacAddressStatus.Value = m_chkResolveMacAddr.Checked;
            }
        }

        /// <summary>
        /// Handles both Click and Enter of the read-only TOS/DS box, so tabbing into it opens the
        /// editor just like a mouse click. Nothing happens unless the box is Editable.
        /// </summary>
        private void m_txtDestTosDsHexaValue_Click(object sender, EventArgs e)
        {
            //When DisplayState enabled in control
            if (m_txtDestTosDsHexaValue.DisplayState == DisplayState.Editable)
            {
                // Launch the TOS/DS popup
                DeckWorkspaceBuilder deckBuilder = new DeckWorkspaceBuilder(
                    new ViewID(typeof(DeckWorkspace),
                    new ViewContext("Popup")), false, false);

                // Opens the TOS/DS configuration page in a modal popup titled with the button's
                // current text; the same help registration as the TOS/DS button is used.
                using (Popup popup = new Popup(WorkContext, deckBuilder))
                {


                    ProtocolPageBuilder<TosDsConfig> pageBuilder = new ProtocolPageBuilder<TosDsConfig>(
                        WorkContext, new ViewID(typeof(TosDsConfig), 1), true, PageModelProvider, popup.WorkspaceRoot.ZoneActivationManager, 1);


                    ViewInfo displayInfo = new ViewInfo(m_globalization.GetString(LanguageStream.ID, "Stream.TrafficGen.TrafficGenTitle"),
                        m_globalization.GetString(LanguageStream.ID, "Stream.TrafficGen.TrafficGenTOS.Description"));

                    popup.WorkspaceRoot.ViewRegistration.Add(pageBuilder, displayInfo);

                    popup.Size = new Size(417, 320);
                    popup.Text = m_btnTosDs.Text;
                    // register help file
                    popup.HelpRegisteration(9100);

                    // start popup as a child inside the center of frame
                    popup.StartPosition = FormStartPosition.CenterParent;
                    popup.ShowDialog();

                    // After the dialog closes, the page's own entry in its parent's control
                    // collection gets focus back, so focus does not stay on the textbox. Leaving
                    // it there would reopen the popup through the Enter handler.
                    int iControl = Parent.Controls.IndexOf(this);

                    Parent.Controls[iControl].Focus();

                }
            }
        }

        /// <summary>
        /// Hander for TrafficStreamPageModel.ModelChanged
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event args</param>
        private void m_trafficStreamPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Any traffic stream model change rebuilds all fields and the layout through one path.
            UpdateTrafficStreamControls();
        }

        private void m_trafficStreamPageModel_TosDsFormatChange()
        {
            // A TOS/DS format change only redraws the TOS/DS box, not the rest of the page.
            UpdateBinaryHexValue();
        }

        /// <summary>
        /// Handler for PortPageModel.ModelChanged
        /// </summary>
        /// <param name="sender">Object that sent the event</param>
        /// <param name="e">Event args</param>
        private void m_portPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Port model changes, such as a new IP version or source MAC, take the same full
            // rebuild as traffic stream changes.
            UpdateTrafficStreamControls();
        }
        /// <summary>
        /// Updates the network configuration.
        /// </summary>
        /// <param name="networkConfiguration">The network configuration.</param>
        private void UpdateNetworkConfiguration(INetworkConfiguration networkConfiguration)
        {
            // Only the DHCP flag is kept; the address and mask states are read live from the model
            // when the button is clicked.
            m_dhcpStatus = networkConfiguration.DHCPStatus;
        }

        /// <summary>
        /// Execute the quickping
        /// </summary>
        private void ExecQuickPing()
        {
          // The ping uses the text currently in the destination textbox for the active IP version,
          // not the model value. It always pings through traffic stream 1, with the page's form as
          // the owner window.
          try
          {
             if(m_portPageModel.IPVersion.SelectedIndex==1)
             {
                 m_quickPing.QuickPingUsingStreamInterface(m_editDestIpv6Address.Text, ETrafficStreamIdentifier.TrafficStreamIdentifier1, FindForm());
             }
             else
             {
                 m_quickPing.QuickPingUsingStreamInterface(m_editDestIpAddress.Text, ETrafficStreamIdentifier.TrafficStreamIdentifier1, FindForm());
               }
          }
          catch (Exception error)
          {
              // Any exception from starting the ping is passed to the client exception handler
              // instead of escaping the click handler.
              ClientExceptionHandler.Handle(error);
          }
        }
        /// <summary>
        /// Update Controls
        /// </summary>
        private void UpdateTrafficStreamControls()
        {
            // Wraps the full rebuild so the many visibility, size and location changes inside
            // relayout only once.
            SuspendLayout();
            SetTrafficStreamControls();  
            ResumeLayout();
        }

        /// <summary>
        /// Set controls for IPv6
        /// </summary>
        private void SetTrafficStreamIpv6Controls()
        {
            // Switches to the IPv6 layout. Flow label, hop limit, link-local and global source
            // fields are shown, the IPv4 destination and TTL are hidden, address boxes widen to
            // 305 px and the three buttons move right to x=505.
            SuspendLayout();

            m_lblFlowLabel.Visible = true;
            m_editFlowLabel.Visible = true;
            m_lblDestIpv6Address.Visible = true;
            m_editDestIpv6Address.Visible = true;
            m_lblHopLimit.Visible = true;
            m_editHopLimt.Visible = true;
            m_txtSourceGlobalAddress.Visible = true;
            m_lblDestIPAddress.Visible = false;
            m_editDestIpAddress.Visible = false;
            m_lblTtl.Visible = false;
            m_editDestTTL.Visible = false;
            m_lblSourceLocalIPV6Address.Visible = true;
            m_txtSourceLocalIPV6Address.Visible = true;           
            // The widths are applied to the IPv4 boxes too, so toggling versions never leaves a
            // stale width behind.
            m_txtSourceGlobalAddress.Size = new System.Drawing.Size(305, 22);
            m_txtSourceIpAddress.Size = new System.Drawing.Size(305, 22);
            m_txtSourceLocalIPV6Address.Size = new System.Drawing.Size(305, 22);
            m_editDestIpv6Address.Size = new System.Drawing.Size(305, 22);
            m_editDestIpAddress.Size = new System.Drawing.Size(305, 22);
            m_btnIpConfig.Location = new Point(505, 16);
            m_btnDestQuickPing.Location = new Point(505, 56);
            m_btnTosDs.Location = new Point(505, 96);
            m_btnIpConfig.Text = m_pingPageModel.StringLoader.IPv6Config;
            // Stacks the group boxes under each other with a 2 px gap. With the MAC box at Y=5 and
            // height 75, the IP box goes to 5+75+2=82. With the IP box height of 175, the UDP box
            // goes to 82+175+2=259.
            m_gpIP.Location = new Point(4, this.m_gpMac.Location.Y + this.m_gpMac.Size.Height + 2);
            m_gpUDP.Location = new Point(4, this.m_gpIP.Location.Y + this.m_gpIP.Size.Height + 2);
            ResumeLayout();
            // Set after ResumeLayout: in IPv6 mode the TOS/DS box is labelled with the traffic
            // class string.
            m_txtDestTosDsHexaValue.LabelText = m_pingPageModel.StringLoader.TrafficClass;
            //Enable Quickping and configuration after Traffic stream IP configuration
            setIpv6PingControls();
        }

        /// <summary>
        /// Set controls for IPv4
        /// </summary>
        private void SetTrafficStreamIpv4Controls()
        {
            // Switches to the IPv4 layout. The IPv6-only fields are hidden, boxes shrink to 163 px
            // and the buttons move to x=363. Rows are then placed relative to the buttons, so the
            // order of the lines below matters.
            SuspendLayout();

            m_lblFlowLabel.Visible = false;
            m_editFlowLabel.Visible = false;
            m_lblDestIpv6Address.Visible = false;
            m_editDestIpv6Address.Visible = false;
            m_lblHopLimit.Visible = false;
            m_editHopLimt.Visible = false;
            m_txtSourceGlobalAddress.Visible = false;
            m_lblDestIPAddress.Visible = true;
            m_editDestIpAddress.Visible = true;
            m_lblTtl.Visible = true;
            m_editDestTTL.Visible = true;
            m_lblSourceLocalIPV6Address.Visible = false;
            m_txtSourceLocalIPV6Address.Visible = false;
            m_txtSourceGlobalAddress.Size = new System.Drawing.Size(163, 22);
            m_txtSourceIpAddress.Size = new System.Drawing.Size(163, 22);
            m_txtSourceLocalIPV6Address.Size = new System.Drawing.Size(163, 22);
            m_editDestIpv6Address.Size = new System.Drawing.Size(163, 22);
            m_editDestIpAddress.Size = new System.Drawing.Size(163, 22);
            m_btnIpConfig.Location = new Point(363, 20);
            m_btnDestQuickPing.Location = new Point(363, 60);
            m_btnTosDs.Location = new Point(363, 100);
            // Zeroing the link-local bounds comes first, because the source IP row below is placed
            // relative to it. The source IP row lands at Y=0+0+20=20, the same height as the IP
            // config button.
            m_lblSourceLocalIPV6Address.Bounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            m_txtSourceLocalIPV6Address.Bounds = new System.Drawing.Rectangle(0, 0, 0, 0);
            m_txtDestTosDsHexaValue.LabelText = m_pingPageModel.StringLoader.TypeOfService;
            m_lblSourceIpAddress.Text = m_pingPageModel.StringLoader.SourceIPAddress;
            m_btnIpConfig.Text = m_pingPageModel.StringLoader.IPv4Config;
            m_lblSourceIpAddress.Location = new Point(4, this.m_txtSourceLocalIPV6Address.Location.Y + m_txtSourceLocalIPV6Address.Size.Height + 20);
            m_txtSourceIpAddress.Location = new Point(192, this.m_txtSourceLocalIPV6Address.Location.Y + m_txtSourceLocalIPV6Address.Size.Height + 20);
            // Each row sits 8 px below the button or field above it. The destination IP row is at
            // 20+32+8=60, the TOS/DS row at 60+32+8=100, and the TTL row at 100+22+8=130.
            m_lblDestIPAddress.Location = new Point(4, this.m_btnIpConfig.Location.Y + m_btnIpConfig.Size.Height + 8);
            m_editDestIpAddress.Location = new Point(192, this.m_btnIpConfig.Location.Y + m_btnIpConfig.Size.Height + 8);
            m_lblAdvanceTOS.Location = new Point(4, this.m_btnDestQuickPing.Location.Y + m_btnDestQuickPing.Size.Height + 8);
            m_txtDestTosDsHexaValue.Location = new Point(192, this.m_btnDestQuickPing.Location.Y + m_btnDestQuickPing.Size.Height + 8);
            m_lblTtl.Location = new Point(4, this.m_txtDestTosDsHexaValue.Location.Y + m_txtDestTosDsHexaValue.Size.Height + 8);
            m_editDestTTL.Location = new Point(192,this.m_txtDestTosDsHexaValue.Location.Y+m_txtDestTosDsHexaValue.Size.Height+ 8);
            // Group boxes are stacked the same way as in the IPv6 layout.
            m_gpIP.Location = new Point(4, this.m_gpMac.Location.Y + this.m_gpMac.Size.Height + 2);
            m_gpUDP.Location = new Point(4, this.m_gpIP.Location.Y + this.m_gpIP.Size.Height+2);
            ResumeLayout();
        }
        /// <summary>
        /// Based on state and use the suitable styling
        /// </summary>
        private void SetIpv4PingControls()
        {
            // When the destination IPv4 field is not editable, the buttons and labels copy the
            // model's own display states. When it is editable, they all follow the quick-ping
            // state instead, so they change together while a ping runs.
            if (m_trafficStreamPageModel.DestinationIpAddress.DisplayState != DisplayState.Editable)
            {
                m_btnDestQuickPing.DisplayState = m_trafficStreamPageModel.DestinationIpAddress.DisplayState;
                // An active RSC connection forces the IP config button read-only, whatever the
                // network configuration says.
                if(m_rscPageModel.InterfaceLoader.RscViewStatisticInstance.ConnectionStatus)
                {
                    m_btnIpConfig.DisplayState = DisplayState.ReadOnly; // Disable IPConfig Button
                }
                else
                {
                    // The IpAddress member state is cast straight to DisplayState, so the two
                    // enums are matched by their numeric values.
                    m_btnIpConfig.DisplayState = (DisplayState)(m_networkConfiguration.GetMemberState("IpAddress"));
                }                
                m_btnTosDs.DisplayState = m_trafficStreamPageModel.TosDsValue.DisplayState;

                m_lblDestIPAddress.DisplayState = m_trafficStreamPageModel.DestinationIpAddress.DisplayState;
                
                m_lblSourceIpAddress.DisplayState = m_trafficStreamPageModel.SourceIpAddress.DisplayState;
            }
            else
            {
                m_btnDestQuickPing.DisplayState = m_quickPing.QuickPingState;
                m_btnIpConfig.DisplayState = m_quickPing.QuickPingState;
                m_btnTosDs.DisplayState = m_quickPing.QuickPingState;
                m_lblSourceIpAddress.DisplayState = m_quickPing.QuickPingState;
            }
        }

        /// <summary>
        /// Based on state and use the suitable styling
        /// </summary>
        private void setIpv6PingControls()
        {
            // IPv6 counterpart of SetIpv4PingControls. In the non-editable case every listed
            // control copies the destination IPv6 address display state. The editable case also
            // brings the link-local label under the quick-ping state.
            if (m_trafficStreamPageModel.DestinationIpV6Address.DisplayState != DisplayState.Editable)
            {
                m_btnDestQuickPing.DisplayState = m_trafficStreamPageModel.DestinationIpV6Address.DisplayState;

                m_btnIpConfig.DisplayState = m_trafficStreamPageModel.DestinationIpV6Address.DisplayState;

                m_btnTosDs.DisplayState = m_trafficStreamPageModel.DestinationIpV6Address.DisplayState;

                m_lblSourceIpAddress.DisplayState = m_trafficStreamPageModel.DestinationIpV6Address.DisplayState;

                m_lblDestIpv6Address.DisplayState = m_trafficStreamPageModel.DestinationIpV6Address.DisplayState;

                m_lblSourceLocalIPV6Address.DisplayState = m_trafficStreamPageModel.DestinationIpV6Address.DisplayState;
            }
            else
            {
                m_btnDestQuickPing.DisplayState = m_quickPing.QuickPingState;
                m_btnIpConfig.DisplayState = m_quickPing.QuickPingState;
                m_btnTosDs.DisplayState = m_quickPing.QuickPingState;
                m_lblSourceIpAddress.DisplayState = m_quickPing.QuickPingState;
                m_lblSourceLocalIPV6Address.DisplayState = m_quickPing.QuickPingState;
            }
        }

        /// <summary>
        /// Set Traffic Stream controls
        /// </summary>
        private void SetTrafficStreamControls()
        {
            // The source MAC comes from the port model, not the traffic stream model.
            m_editSourceMacAddress.DisplayState = m_portPageModel.MacAddress.DisplayState;
            m_editSourceMacAddress.Text = m_portPageModel.MacAddress.Value;

            m_txtSourceIpAddress.DisplayState = m_trafficStreamPageModel.SourceIpAddress.DisplayState;
            m_txtSourceIpAddress.Text = m_trafficStreamPageModel.SourceIpAddress.Value;

            m_chkResolveMacAddr.DisplayState = m_trafficStreamPageModel.ResolveMacAddressStatus.DisplayState;
            // Reads the checkbox as shown on screen, which OnShowViewCompleted and the click
            // handler keep in line with the model.
            if (m_chkResolveMacAddr.Checked == true)
            {
                // With resolution on, the destination box shows the resolved MAC only when the
                // resolve state equals the localized Resolved item. Otherwise it shows the resolve
                // state text itself in that state's display mode. With resolution off, the
                // destination MAC from the model is shown.
                if (m_trafficStreamPageModel.ResolveMacAddressState.Value ==
                    m_trafficStreamPageModel.StringLoader.GetResolveMacAddressStateItem(
                        ETrafficStreamMacResolvedDestAddrState.TrafficStreamMacResolvedDestAddrStateResolved.ToString()))
                {
                    m_editDestMacAddress.DisplayState = m_trafficStreamPageModel.DestinationMacAddress.DisplayState;
                    m_editDestMacAddress.Text = m_trafficStreamPageModel.DestinationMacAddress.Value;
                }
                else
                {
                    m_editDestMacAddress.DisplayState = m_trafficStreamPageModel.ResolveMacAddressState.DisplayState;
                    m_editDestMacAddress.Text = m_trafficStreamPageModel.ResolveMacAddressState.Value;
                }
            }
            else
            {
                m_editDestMacAddress.DisplayState = m_trafficStreamPageModel.DestinationMacAddress.DisplayState;
                m_editDestMacAddress.Text = m_trafficStreamPageModel.DestinationMacAddress.Value;
            }

            // Refreshes the TOS/DS box before the UDP and IP fields.
            UpdateBinaryHexValue();
            m_editDestUdpPort.DisplayState = m_trafficStreamPageModel.DestinationUdpPort.DisplayState;
            m_editDestUdpPort.Text = m_trafficStreamPageModel.DestinationUdpPort.Value;
            
            m_editSourceUdpPort.DisplayState = m_trafficStreamPageModel.SourceUdpPort.DisplayState;
            m_editSourceUdpPort.Text = m_trafficStreamPageModel.SourceUdpPort.Value;
         
            // Only index 0 takes the IPv4 path here; any other index fills the IPv6 fields and
            // applies the IPv6 layout.
            if (m_portPageModel.IPVersion.SelectedIndex == 0)                
            {
                m_editDestIpAddress.DisplayState = m_trafficStreamPageModel.DestinationIpAddress.DisplayState;
                m_editDestIpAddress.Text = m_trafficStreamPageModel.DestinationIpAddress.Value;

                m_editDestTTL.DisplayState = m_trafficStreamPageModel.TTL.DisplayState;
                m_editDestTTL.Text = m_trafficStreamPageModel.TTL.Value;                              

                // The layout is applied before the ping states, so the buttons are already placed
                // when their display states change.
                SetTrafficStreamIpv4Controls();
                SetIpv4PingControls();
            }
            else
            {
                m_txtSourceLocalIPV6Address.DisplayState = m_trafficStreamPageModel.IpV6SourceLinkAddress.DisplayState;
                m_txtSourceLocalIPV6Address.Text = m_trafficStreamPageModel.IpV6SourceLinkAddress.Value;

                m_txtSourceGlobalAddress.DisplayState = m_trafficStreamPageModel.IpV6SourceGlobalAddress.DisplayState;
                m_txtSourceGlobalAddress.Text = m_trafficStreamPageModel.IpV6SourceGlobalAddress.Value;

                m_editDestIpv6Address.DisplayState = m_trafficStreamPageModel.DestinationIpV6Address.DisplayState;
                m_editDestIpv6Address.Text = m_trafficStreamPageModel.DestinationIpV6Address.Value;

                m_editFlowLabel.DisplayState = m_trafficStreamPageModel.FlowLabel.DisplayState;
                m_editFlowLabel.Text = m_trafficStreamPageModel.FlowLabel.Value;
                
                m_editHopLimt.DisplayState = m_trafficStreamPageModel.HopLimit.DisplayState;
                m_editHopLimt.Text = m_trafficStreamPageModel.HopLimit.Value;
               
                // The IPv6 layout method applies the IPv6 ping states itself at its end.
                SetTrafficStreamIpv6Controls();
               
            }
        }

       /// <summary>
       /// Updates the binary hex value.
       /// </summary>
        private void UpdateBinaryHexValue()
        {
            // Check for the selection in IP Header TOS/DS and UI selection
            if (m_tosDsFormat.Value == 20)
            {
                // When the format setting equals 20, the model's TosDsValue text is shown as is.
                m_txtDestTosDsHexaValue.DisplayState = m_trafficStreamPageModel.TosDsValue.DisplayState;
                m_txtDestTosDsHexaValue.Text = m_trafficStreamPageModel.TosDsValue.Value;
            }
            else
            {
                m_txtDestTosDsHexaValue.DisplayState = m_trafficStreamPageModel.TosDsValue.DisplayState;
                // For any other setting value, the typed value is drawn as grouped bits by
                // SetText.
                m_txtDestTosDsHexaValue.Text = SetText();
            }

            // Editable boxes get a white background; all other states use the grey (242, 242, 242)
            // shared by the page's labels.
            m_txtDestTosDsHexaValue.BackColor = (m_txtDestTosDsHexaValue.DisplayState == DisplayState.Editable)
            ? Color.White : Color.FromArgb(242, 242, 242);
        }
        /// <summary>
        /// Loads string into controls.
        /// </summary>
        protected override void LoadStrings()
        {
            // Field labels come either from the model property's own Label or from the page
            // model's string loader. Group box titles come straight from the globalization
            // service.
            m_editSourceMacAddress.LabelText = m_trafficStreamPageModel.StringLoader.SourceMacAddress;
            m_editDestMacAddress.LabelText =  m_trafficStreamPageModel.DestinationMacAddress.Label;
            m_chkResolveMacAddr.Text = m_trafficStreamPageModel.ResolveMacAddressStatus.Label;
            m_txtSourceGlobalAddress.LabelText = m_trafficStreamPageModel.StringLoader.SourceGlobalIPv6Address;
            m_txtSourceLocalIPV6Address.LabelText = m_trafficStreamPageModel.StringLoader.SourceLinkLocalIPv6Address;
            m_editDestIpv6Address.LabelText = m_trafficStreamPageModel.DestinationIpV6Address.Label;
            m_editDestIpAddress.LabelText = m_trafficStreamPageModel.DestinationIpAddress.Label;
            m_lblHopLimit.Text = m_trafficStreamPageModel.HopLimit.Label;
            m_editFlowLabel.LabelText= m_trafficStreamPageModel.FlowLabel.Label;
            m_lblTtl.Text= m_trafficStreamPageModel.TTL.Label;
          
            m_editSourceUdpPort.LabelText = m_trafficStreamPageModel.StringLoader.SourceUdpPort;
            m_editDestUdpPort.LabelText = m_trafficStreamPageModel.StringLoader.DestinationUdpPort;
            
            m_btnDestQuickPing.Text = m_trafficStreamPageModel.StringLoader.QuickPing;
            m_btnTosDs.Text = m_trafficStreamPageModel.StringLoader.TosDsConfig;

            m_gpMac.Text = m_globalization.GetString(LanguageStream.ID, "Stream.Title.FTB1.MacLayerConfiguration");            
            m_gpIP.Text = m_globalization.GetString(LanguageStream.ID, "Stream.Title.IpLayerConfiguration");
            m_gpUDP.Text = m_globalization.GetString(LanguageStream.ID, "Stream.UDP");
        }

        /// <summary>
        /// Sets the text.
        /// </summary>
        /// <returns></returns>
        private string SetText()
        {
            //binary format without paranthesis
            string strBinFormat = "HHH H H H H H";
            // When the TOS/DS status matches the localized DS string, the bits are grouped 6+2.
            // Otherwise they use the 3+1+1+1+1+1 grouping. Both patterns hold 8 bits.
            if (m_trafficStreamPageModel.TosDsStatus.Value == (m_globalization.GetString(LanguageStream.ID, "Stream.DS")))
            {
                strBinFormat = "HHHHHH HH";
            }
            //Conver to binary format
            return (ConvertToBinary(m_trafficStreamPageModel.TosDsValueTyped.Value, strBinFormat));
        }

        /// <summary>
        /// Converts to binary.
        /// </summary>
        /// <param name="intValue">The int value.</param>
        /// <param name="format">The format.</param>
        /// <returns></returns>
        private static string ConvertToBinary(int intValue, string format)
        {
            // Formats the low bits of intValue as 0/1 digits grouped like the space-separated
            // pattern. Each non-space character of the pattern takes one bit, most significant
            // first.
            StringBuilder strBinValue = new StringBuilder();

            int iBitCount;

            string[] strFields = format.Split(new Char[] { ' ' });

            // Split returns one more field than there are spaces, so this is the count of
            // non-space characters. For "HHH H H H H H", 13 - 6 + 1 = 8. For "HHHHHH HH", 9 - 2 +
            // 1 = 8.
            int iLength = format.Length - strFields.GetLength(0) + 1;
            int[] intBinValueTemp = new int[iLength];
            for (iBitCount = 0; iBitCount < iLength; iBitCount++)
            {
                // Bit i of the value goes into slot i, least significant first. Bits at or above
                // iLength are dropped, so 256 with 8 slots prints all zeros.
                intBinValueTemp[iBitCount] = (intValue >> iBitCount) & 1;
            }

            //build the string formated value
            int iBit = iLength - 1;

            // Walks the groups left to right and reads slots from the top down. For 184
            // (10111000), the TOS pattern gives "101 1 1 0 0 0" and the DS pattern gives "101110
            // 00".
            for (int iGroupIndex = 0; iGroupIndex < strFields.GetLength(0); iGroupIndex++)
            {
                for (int iLoopIndex = 0; iLoopIndex < strFields[iGroupIndex].Length; iLoopIndex++)
                {
                    strBinValue.Append(intBinValueTemp[iBit--].ToString());
                }

                // A single space goes between groups, never after the last one.
                if (iGroupIndex != strFields.GetLength(0) - 1)
                {
                    strBinValue.Append(" ");
                }
            }
            // The result has iLength digits plus one space fewer than there are groups.
            return strBinValue.ToString();
        }

        /// <summary>
        /// Validates the source UDP port.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateSourceUdpPort(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Each validator hands the typed text and the matching model property to the shared
            // VirtualKBValidator, which checks it against that property. The address validators
            // below also pass their preset list by reference.
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.SourceUdpPort, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates the dest UDP port.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateDestUdpPort(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.DestinationUdpPort, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates the dest flow label method.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateFlowLabel(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.FlowLabel, ref textInputValidationArgs);
        }

         /// <summary>
         /// Validates the dest IP address.
         /// </summary>
         /// <param name="sender">The sender.</param>
         /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateDestIpAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            ITextInputPresets presetIpAddress = m_presetSettings.Ipv4AddressPresets;
            // IPv4 presets are copied into a local first, because the validator takes them by ref.
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.DestinationIpAddress, ref textInputValidationArgs,ref presetIpAddress);
        }

       /// <summary>
       /// Validates the dest TTL.
       /// </summary>
       /// <param name="sender">The sender.</param>
       /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateDestTTL(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.TTL, ref textInputValidationArgs);
        }

        /// <summary>
        /// Validates the dest mac address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateDestMacAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            ITextInputPresets presetMacAddress = m_presetSettings.MacAddressPresets;
            // MAC entry is checked against the destination MAC property together with the MAC
            // preset list.
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.DestinationMacAddress, ref textInputValidationArgs,ref presetMacAddress);
        }

      /// <summary>
      /// Validates the dest ipv6 address.
      /// </summary>
      /// <param name="sender">The sender.</param>
      /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateDestIpv6Address(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            ITextInputPresets presetIpv6Address = m_presetSettings.Ipv6AddressPresets;
            // IPv6 entry is checked against the destination IPv6 property together with the IPv6
            // preset list.
            m_virtualKbValidator.ValidateInputValue(
                m_trafficStreamPageModel.DestinationIpV6Address, ref textInputValidationArgs,ref presetIpv6Address);
        }
        
        /// <summary>
        /// Validates the hop limt.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateHopLimt(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Hop limit uses the plain integer check against its model property.
            m_virtualKbValidator.ValidateInputValue(m_trafficStreamPageModel.HopLimit, ref textInputValidationArgs);
        }
       
        /// <summary>
        /// SetVirtualKeyboard
        /// </summary>
        private void SetVirtualKeyboard()
        {
            // Gives each editable field its keypad manager. Integer fields get a digit mask and a
            // range from the model property's Min and Max converted to int. Address fields get
            // range, label and presets. Each manager is tied to the matching Validate method
            // above.
            VirtualKeyboardFactory VirtualKeyboardFactory = new VirtualKeyboardFactory();
            //building the UI control,Regular integers mask,User input label,
            //User entry attribute,current selected unit
            //Have invoked CreateIntegerTextInputManager for m_editSourceUdpPort text box           
            m_editSourceUdpPort.TextInputManager = VirtualKeyboardFactory.CreateIntegerTextInputManager(
                MaskStrings.FiveDigitsMask,
                Convert.ToInt32(m_trafficStreamPageModel.SourceUdpPort.Min), Convert.ToInt32(m_trafficStreamPageModel.SourceUdpPort.Max),
                m_trafficStreamPageModel.StringLoader.SourceUdpPort, ValidateSourceUdpPort);

            //Have invoked CreateIntegerTextInputManager for m_editDestUdpPort text box
            m_editDestUdpPort.TextInputManager = VirtualKeyboardFactory.CreateIntegerTextInputManager(
                MaskStrings.FiveDigitsMask,
                Convert.ToInt32(m_trafficStreamPageModel.DestinationUdpPort.Min), Convert.ToInt32(m_trafficStreamPageModel.DestinationUdpPort.Max),
                 m_trafficStreamPageModel.StringLoader.DestinationUdpPort, ValidateDestUdpPort);
            
            //Have invoked CreateIntegerTextInputManager for m_editFlowLabel text box
            m_editFlowLabel.TextInputManager = VirtualKeyboardFactory.CreateIntegerTextInputManager(
                MaskStrings.SevenDigitsMask,
                Convert.ToInt32(m_trafficStreamPageModel.FlowLabel.Min), Convert.ToInt32(m_trafficStreamPageModel.FlowLabel.Max),
                m_trafficStreamPageModel.FlowLabel.Label, ValidateFlowLabel);
            
            //Have invoked CreateIpAddressTextInputManager for m_editDestIpAddress text box
            m_editDestIpAddress.TextInputManager = VirtualKeyboardFactory.CreateIpAddressTextInputManager(
                m_trafficStreamPageModel.DestinationIpAddress.Min, m_trafficStreamPageModel.DestinationIpAddress.Max,
                m_trafficStreamPageModel.DestinationIpAddress.Label, m_presetSettings.Ipv4AddressPresets, ValidateDestIpAddress);
            
            //Have invoked CreateIntegerTextInputManager for m_editDestTTL text box
            m_editDestTTL.TextInputManager = VirtualKeyboardFactory.CreateIntegerTextInputManager(
                MaskStrings.ThreeDigitsMask,
                Convert.ToInt32(m_trafficStreamPageModel.TTL.Min), Convert.ToInt32(m_trafficStreamPageModel.TTL.Max),
                m_trafficStreamPageModel.TTL.Label, ValidateDestTTL);
            
            //Have invoked CreateMacAddressTextInputManager for m_editDestMacAddress text box
            m_editDestMacAddress.TextInputManager = VirtualKeyboardFactory.CreateMacAddressTextInputManager(
                m_trafficStreamPageModel.DestinationMacAddress.Min, m_trafficStreamPageModel.DestinationMacAddress.Max,
                m_trafficStreamPageModel.DestinationMacAddress.Label, m_presetSettings.MacAddressPresets, ValidateDestMacAddress);
            
            //Have invoked CreateIpv6AddressTextInputManager for m_editDestIpv6Address text box
            m_editDestIpv6Address.TextInputManager = VirtualKeyboardFactory.CreateIpv6AddressTextInputManager(
                m_trafficStreamPageModel.DestinationIpV6Address.Min, m_trafficStreamPageModel.DestinationIpV6Address.Max,
                 m_trafficStreamPageModel.DestinationIpV6Address.Label, m_presetSettings.Ipv6AddressPresets, ValidateDestIpv6Address);
            
            //Have invoked CreateIntegerTextInputManager for m_editHopLimt text box
            m_editHopLimt.TextInputManager = VirtualKeyboardFactory.CreateIntegerTextInputManager(
                MaskStrings.ThreeDigitsMask,
                Convert.ToInt32(m_trafficStreamPageModel.HopLimit.Min), Convert.ToInt32(m_trafficStreamPageModel.HopLimit.Max),
                 m_trafficStreamPageModel.HopLimit.Label, ValidateHopLimt);
        }
        /// <summary>
        /// OnShowViewCompleted
        /// </summary>
        /// <param name="displayInfo"></param>
        protected override void OnShowViewCompleted(IViewInfo displayInfo)
        {
            // The resolve-MAC checkbox starts checked only when the model flag is true and the
            // active IP layer status differs from the localized Ethernet II data link layer
            // string.
            bool BValidateCheckBoxEnabled = true;
            if (m_portPageModel.IPVersion.SelectedIndex == 1)
            {
                if (m_trafficStreamPageModel.IpV6LayerStatus.Value ==
                      m_globalization.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
                {
                    BValidateCheckBoxEnabled = false;
                }
            }
            else
            {
                if (m_trafficStreamPageModel.IpLayerStatus.Value ==
                     m_globalization.GetString(LanguageStream.ID, "Stream.TrafficStreamDataLinkLayer.TrafficStreamDataLinkLayerEthernetII"))
                {
                    BValidateCheckBoxEnabled = false;
                }
            }

            // A model flag of true is still shown unchecked for Ethernet II; the checkbox's
            // display state always follows the model property.
            m_chkResolveMacAddr.Checked = ((BValidateCheckBoxEnabled == true) && (m_trafficStreamPageModel.ResolveMacAddressStatus.Value == true));
            m_chkResolveMacAddr.DisplayState = m_trafficStreamPageModel.ResolveMacAddressStatus.DisplayState;
        }
        
        /// <summary>
        /// Initialize page model and other objects
        /// </summary>
        protected override void OnInitializeView()
        {
            // All page models are fetched as instance 1 from the shared provider, the same
            // instance the popups use.
            m_trafficStreamPageModel = (TrafficStreamPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(TrafficStreamPageModel), 1));
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            
            // The TOS/DS format setting is looked up by name and cast to an integer setting.
            m_tosDsFormat = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Stream_TosDsFormat");
            m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(RscPageModel), 1));
            
            m_quickPingServiceModelProvider = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IQuickPingServiceModelProvider>();
            // Throws if the provider has no quick-ping model provider; the quick-ping model is
            // only read after this check.
            Guard.ThrowIfParamNull(m_quickPingServiceModelProvider, "m_quickPingServiceModelProvider");
            m_quickPing = m_quickPingServiceModelProvider.QuickPingModel;

            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();

            // The network configuration may be null. The DHCP flag and its change subscription are
            // only set up when it exists.
            m_networkConfiguration = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IStartStopModelProvider>().NetworkConfigurationModel;
            if (m_networkConfiguration != null)
            {
                UpdateNetworkConfiguration(m_networkConfiguration);
                ((Ralsanex.Protocol.InterfaceSetup.Instrument.NetworkConfiguration)m_networkConfiguration).BaseObjectChanged += new NotifyObjectChangedEventHandler(m_networkConfiguration_NotifyObjectChanged);
            }
        
            m_pingPageModel = (PingPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(PingPageModel), 1));
            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
            //PageModel to get model from the instrument
            RequestPageModels();
            //base should be the initial step                    
            base.OnInitializeView();

            // Validator, presets and keyboards are created after the base initialization and after
            // the models were requested. SetVirtualKeyboard reads model Min, Max and labels, and
            // UpdateTextControls reads model values.
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
            m_presetSettings = WorkContext.Services.GetService<IPresetSettings>();
            //Call virtual keyboards method
            SetVirtualKeyboard();
            //Update A200CompUITextBox controls
            UpdateTextControls();                                    
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The models are released only if OnInitializeView got as far as assigning the traffic
            // stream model, so a page that never initialized releases nothing.
            if (disposing && m_trafficStreamPageModel != null)
            {
                m_trafficStreamPageModel.Release();
                m_portPageModel.Release();
                m_rscPageModel.Release();
                // Clearing the field makes a second Dispose skip the release block.
                m_trafficStreamPageModel = null;
            }

            // The base class disposal runs last, after this page has let go of its models.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three group boxes for MAC, IP and UDP and their fields. The IPv6-only fields
        /// start hidden, and the button, checkbox and TOS/DS textbox handlers are wired here.
        /// Positions set here are the starting layout only; SetTrafficStreamIpv4Controls and
        /// SetTrafficStreamIpv6Controls reposition most IP fields at runtime.
        /// </summary>
        private void InitializeComponent()
        {
            m_gpUDP = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            m_lblDUDPport = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblSUDPport = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_editSourceUdpPort = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_editDestUdpPort = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_gpIP = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            m_txtSourceGlobalAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_lblSourceIpAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_btnTosDs = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            m_editHopLimt = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_lblHopLimit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_txtSourceIpAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_editDestIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_lblDestIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_btnIpConfig = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            m_txtSourceLocalIPV6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_lblSourceLocalIPV6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_lblFlowLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_editFlowLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_lblTtl = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_editDestIpAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_lblDestIPAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_btnDestQuickPing = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            m_editDestTTL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_txtDestTosDsHexaValue = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_lblAdvanceTOS = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_gpMac = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            m_chkResolveMacAddr = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            m_lblSourceMacAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_editSourceMacAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
            m_lblDMACAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            m_editDestMacAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            m_gpUDP.SuspendLayout();
            m_gpIP.SuspendLayout();
            m_gpMac.SuspendLayout();
            SuspendLayout();
            // 
            // m_gpUDP
            // 
            m_gpUDP.AvsRegistrationName = null;
            m_gpUDP.ControlIDString = "a200CompUIGroupBox3";
            m_gpUDP.Controls.Add(m_lblDUDPport);
            m_gpUDP.Controls.Add(m_lblSUDPport);
            m_gpUDP.Controls.Add(m_editSourceUdpPort);
            m_gpUDP.Controls.Add(m_editDestUdpPort);
            m_gpUDP.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_gpUDP.Location = new System.Drawing.Point(5, 261);
            m_gpUDP.Name = "m_gpUDP";
            m_gpUDP.Size = new System.Drawing.Size(638, 46);
            m_gpUDP.TabIndex = 65;
            m_gpUDP.TabStop = false;
            // 
            // m_lblDUDPport
            // 
            m_lblDUDPport.AutoSize = true;
            m_lblDUDPport.AvsRegistrationName = null;
            m_lblDUDPport.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblDUDPport.ControlIDString = "a200CompUILabel1";
            m_lblDUDPport.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblDUDPport.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblDUDPport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblDUDPport.Location = new System.Drawing.Point(361, 19);
            m_lblDUDPport.Name = "m_lblDUDPport";
            m_lblDUDPport.Size = new System.Drawing.Size(122, 14);
            m_lblDUDPport.TabIndex = 57;
            // 
            // m_lblSUDPport
            // 
            m_lblSUDPport.AvsRegistrationName = null;
            m_lblSUDPport.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblSUDPport.ControlIDString = "m_lblSDUDPport";
            m_lblSUDPport.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblSUDPport.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblSUDPport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblSUDPport.Location = new System.Drawing.Point(8, 19);
            m_lblSUDPport.Name = "m_lblSUDPport";
            m_lblSUDPport.Size = new System.Drawing.Size(178, 22);
            m_lblSUDPport.TabIndex = 54;
            // 
            // m_editSourceUdpPort
            // 
            m_editSourceUdpPort.AvsRegistrationName = null;
            m_editSourceUdpPort.ControlIDString = "SourceUdpPort";
            m_editSourceUdpPort.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editSourceUdpPort.Label = m_lblSUDPport;
            m_editSourceUdpPort.Location = new System.Drawing.Point(192, 16);
            m_editSourceUdpPort.Name = "m_editSourceUdpPort";
            m_editSourceUdpPort.Size = new System.Drawing.Size(163, 22);
            m_editSourceUdpPort.TabIndex = 56;
            m_editSourceUdpPort.TextInputManager = null;
            // 
            // m_editDestUdpPort
            // 
            m_editDestUdpPort.AvsRegistrationName = null;
            m_editDestUdpPort.ControlIDString = "DestUdpPort";
            m_editDestUdpPort.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editDestUdpPort.Label = m_lblDUDPport;
            m_editDestUdpPort.Location = new System.Drawing.Point(506, 16);
            m_editDestUdpPort.Name = "m_editDestUdpPort";
            m_editDestUdpPort.Size = new System.Drawing.Size(124, 22);
            m_editDestUdpPort.TabIndex = 55;
            m_editDestUdpPort.TextInputManager = null;
            // 
            // m_gpIP
            // 
            m_gpIP.AvsRegistrationName = null;
            m_gpIP.ControlIDString = "a200CompUIGroupBox2";
            m_gpIP.Controls.Add(m_txtSourceGlobalAddress);
            m_gpIP.Controls.Add(m_btnTosDs);
            m_gpIP.Controls.Add(m_editHopLimt);
            m_gpIP.Controls.Add(m_lblHopLimit);
            m_gpIP.Controls.Add(m_txtSourceIpAddress);
            m_gpIP.Controls.Add(m_editDestIpv6Address);
            m_gpIP.Controls.Add(m_lblSourceIpAddress);
            m_gpIP.Controls.Add(m_btnIpConfig);
            m_gpIP.Controls.Add(m_lblDestIpv6Address);
            m_gpIP.Controls.Add(m_txtSourceLocalIPV6Address);
            m_gpIP.Controls.Add(m_lblSourceLocalIPV6Address);
            m_gpIP.Controls.Add(m_lblFlowLabel);
            m_gpIP.Controls.Add(m_editFlowLabel);
            m_gpIP.Controls.Add(m_lblTtl);
            m_gpIP.Controls.Add(m_editDestIpAddress);
            m_gpIP.Controls.Add(m_btnDestQuickPing);
            m_gpIP.Controls.Add(m_editDestTTL);
            m_gpIP.Controls.Add(m_lblDestIPAddress);
            m_gpIP.Controls.Add(m_txtDestTosDsHexaValue);
            m_gpIP.Controls.Add(m_lblAdvanceTOS);
            m_gpIP.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_gpIP.Location = new System.Drawing.Point(5, 82);
            m_gpIP.Name = "m_gpIP";
            m_gpIP.Size = new System.Drawing.Size(638, 175);
            m_gpIP.TabIndex = 64;
            m_gpIP.TabStop = false;
            // 
            // m_txtSourceGlobalAddress
            // 
            m_txtSourceGlobalAddress.AvsRegistrationName = null;
            m_txtSourceGlobalAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_txtSourceGlobalAddress.ControlIDString = "SourceGlobalAddress";
            m_txtSourceGlobalAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_txtSourceGlobalAddress.Label = m_lblSourceIpAddress;
            m_txtSourceGlobalAddress.Location = new System.Drawing.Point(192, 37);
            m_txtSourceGlobalAddress.Multiline = true;
            m_txtSourceGlobalAddress.Name = "m_txtSourceGlobalAddress";
            m_txtSourceGlobalAddress.ReadOnly = true;
            m_txtSourceGlobalAddress.Size = new System.Drawing.Size(163, 22);
            m_txtSourceGlobalAddress.TabIndex = 71;
            m_txtSourceGlobalAddress.TabStop = false;
            m_txtSourceGlobalAddress.TextInputManager = null;
            // 
            // m_lblSourceIpAddress
            // 
            m_lblSourceIpAddress.AvsRegistrationName = null;
            m_lblSourceIpAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblSourceIpAddress.ControlIDString = "SourceIpAddress";
            m_lblSourceIpAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblSourceIpAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblSourceIpAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblSourceIpAddress.Location = new System.Drawing.Point(8, 37);
            m_lblSourceIpAddress.Name = "m_lblSourceIpAddress";
            m_lblSourceIpAddress.Size = new System.Drawing.Size(178, 22);
            m_lblSourceIpAddress.TabIndex = 60;
            // 
            // m_btnTosDs
            // 
            m_btnTosDs.AvsRegistrationName = null;
            m_btnTosDs.ControlIDString = "TosDs";
            m_btnTosDs.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_btnTosDs.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_btnTosDs.Label = null;
            m_btnTosDs.Location = new System.Drawing.Point(362, 105);
            m_btnTosDs.Name = "m_btnTosDs";
            m_btnTosDs.RepeatKeyboardClick = false;
            m_btnTosDs.RepeatMouseClick = false;
            m_btnTosDs.Size = new System.Drawing.Size(124, 32);
            m_btnTosDs.TabIndex = 70;
            m_btnTosDs.UseVisualStyleBackColor = true;
            m_btnTosDs.Click += new System.EventHandler(m_btnTosDs_Click);
            // 
            // m_editHopLimt
            // 
            m_editHopLimt.AvsRegistrationName = null;
            m_editHopLimt.ControlIDString = "HopLimit";
            m_editHopLimt.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editHopLimt.Label = m_lblHopLimit;
            m_editHopLimt.Location = new System.Drawing.Point(192, 145);
            m_editHopLimt.Name = "m_editHopLimt";
            m_editHopLimt.Size = new System.Drawing.Size(163, 22);
            m_editHopLimt.TabIndex = 68;
            m_editHopLimt.TextInputManager = null;
            m_editHopLimt.Visible = false;
            // 
            // m_lblHopLimit
            // 
            m_lblHopLimit.AvsRegistrationName = null;
            m_lblHopLimit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblHopLimit.ControlIDString = "HopLimit";
            m_lblHopLimit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblHopLimit.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblHopLimit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblHopLimit.Location = new System.Drawing.Point(8, 145);
            m_lblHopLimit.Name = "m_lblHopLimit";
            m_lblHopLimit.Size = new System.Drawing.Size(178, 22);
            m_lblHopLimit.TabIndex = 69;
            m_lblHopLimit.Visible = false;
            // 
            // m_txtSourceIpAddress
            // 
            m_txtSourceIpAddress.AvsRegistrationName = null;
            m_txtSourceIpAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_txtSourceIpAddress.ControlIDString = "SourceIpAddress";
            m_txtSourceIpAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_txtSourceIpAddress.Label = m_lblSourceIpAddress;
            m_txtSourceIpAddress.Location = new System.Drawing.Point(192, 37);
            m_txtSourceIpAddress.Multiline = true;
            m_txtSourceIpAddress.Name = "m_txtSourceIpAddress";
            m_txtSourceIpAddress.ReadOnly = true;
            m_txtSourceIpAddress.Size = new System.Drawing.Size(163, 22);
            m_txtSourceIpAddress.TabIndex = 61;
            m_txtSourceIpAddress.TabStop = false;
            m_txtSourceIpAddress.TextInputManager = null;
            // 
            // m_editDestIpv6Address
            // 
            m_editDestIpv6Address.AvsRegistrationName = null;
            m_editDestIpv6Address.ControlIDString = "DestIpv6Address";
            m_editDestIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editDestIpv6Address.Label = m_lblDestIpv6Address;
            m_editDestIpv6Address.Location = new System.Drawing.Point(192, 67);
            m_editDestIpv6Address.Name = "m_editDestIpv6Address";
            m_editDestIpv6Address.Size = new System.Drawing.Size(163, 22);
            m_editDestIpv6Address.TabIndex = 67;
            m_editDestIpv6Address.TextInputManager = null;
            m_editDestIpv6Address.Visible = false;
            // 
            // m_lblDestIpv6Address
            // 
            m_lblDestIpv6Address.AvsRegistrationName = null;
            m_lblDestIpv6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblDestIpv6Address.ControlIDString = "DestIpv6Address";
            m_lblDestIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblDestIpv6Address.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblDestIpv6Address.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblDestIpv6Address.Location = new System.Drawing.Point(8, 67);
            m_lblDestIpv6Address.Name = "m_lblDestIpv6Address";
            m_lblDestIpv6Address.Size = new System.Drawing.Size(178, 22);
            m_lblDestIpv6Address.TabIndex = 66;
            m_lblDestIpv6Address.Visible = false;
            // 
            // m_btnIpConfig
            // 
            m_btnIpConfig.AvsRegistrationName = null;
            m_btnIpConfig.ControlIDString = "IpConfig";
            m_btnIpConfig.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_btnIpConfig.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_btnIpConfig.Label = null;
            m_btnIpConfig.Location = new System.Drawing.Point(362, 16);
            m_btnIpConfig.Name = "m_btnIpConfig";
            m_btnIpConfig.RepeatKeyboardClick = false;
            m_btnIpConfig.RepeatMouseClick = false;
            m_btnIpConfig.Size = new System.Drawing.Size(124, 32);
            m_btnIpConfig.TabIndex = 59;
            m_btnIpConfig.UseVisualStyleBackColor = true;
            m_btnIpConfig.Click += new System.EventHandler(m_btnIpConfig_Click);
            // 
            // m_txtSourceLocalIPV6Address
            // 
            m_txtSourceLocalIPV6Address.AvsRegistrationName = null;
            m_txtSourceLocalIPV6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_txtSourceLocalIPV6Address.ControlIDString = "SourceLocalIPV6Address";
            m_txtSourceLocalIPV6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_txtSourceLocalIPV6Address.Label = m_lblSourceLocalIPV6Address;
            m_txtSourceLocalIPV6Address.Location = new System.Drawing.Point(192, 16);
            m_txtSourceLocalIPV6Address.Multiline = true;
            m_txtSourceLocalIPV6Address.Name = "m_txtSourceLocalIPV6Address";
            m_txtSourceLocalIPV6Address.ReadOnly = true;
            m_txtSourceLocalIPV6Address.Size = new System.Drawing.Size(163, 22);
            m_txtSourceLocalIPV6Address.TabIndex = 58;
            m_txtSourceLocalIPV6Address.TabStop = false;
            m_txtSourceLocalIPV6Address.TextInputManager = null;
            // 
            // m_lblSourceLocalIPV6Address
            // 
            m_lblSourceLocalIPV6Address.AvsRegistrationName = null;
            m_lblSourceLocalIPV6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblSourceLocalIPV6Address.ControlIDString = "m_lblSourceLocalIPV6Address";
            m_lblSourceLocalIPV6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblSourceLocalIPV6Address.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblSourceLocalIPV6Address.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblSourceLocalIPV6Address.Location = new System.Drawing.Point(8, 16);
            m_lblSourceLocalIPV6Address.Name = "m_lblSourceLocalIPV6Address";
            m_lblSourceLocalIPV6Address.Size = new System.Drawing.Size(178, 22);
            m_lblSourceLocalIPV6Address.TabIndex = 57;
            // 
            // m_lblFlowLabel
            // 
            m_lblFlowLabel.AutoSize = true;
            m_lblFlowLabel.AvsRegistrationName = null;
            m_lblFlowLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblFlowLabel.ControlIDString = "FlowLabel";
            m_lblFlowLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblFlowLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblFlowLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblFlowLabel.Location = new System.Drawing.Point(361, 149);
            m_lblFlowLabel.Name = "m_lblFlowLabel";
            m_lblFlowLabel.Size = new System.Drawing.Size(64, 14);
            m_lblFlowLabel.TabIndex = 56;
            m_lblFlowLabel.Visible = false;
            // 
            // m_editFlowLabel
            // 
            m_editFlowLabel.AvsRegistrationName = null;
            m_editFlowLabel.ControlIDString = "FlowLabel";
            m_editFlowLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editFlowLabel.Label = m_lblFlowLabel;
            m_editFlowLabel.Location = new System.Drawing.Point(505, 145);
            m_editFlowLabel.Name = "m_editFlowLabel";
            m_editFlowLabel.Size = new System.Drawing.Size(124, 22);
            m_editFlowLabel.TabIndex = 55;
            m_editFlowLabel.TextInputManager = null;
            m_editFlowLabel.Visible = false;
            // 
            // m_lblTtl
            // 
            m_lblTtl.AvsRegistrationName = null;
            m_lblTtl.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblTtl.ControlIDString = "DestTTL";
            m_lblTtl.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblTtl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblTtl.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblTtl.Location = new System.Drawing.Point(8, 145);
            m_lblTtl.Name = "m_lblTtl";
            m_lblTtl.Size = new System.Drawing.Size(178, 22);
            m_lblTtl.TabIndex = 54;
            // 
            // m_editDestIpAddress
            // 
            m_editDestIpAddress.AvsRegistrationName = null;
            m_editDestIpAddress.ControlIDString = "DestIpAddress";
            m_editDestIpAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editDestIpAddress.Label = m_lblDestIPAddress;
            m_editDestIpAddress.Location = new System.Drawing.Point(192, 67);
            m_editDestIpAddress.Name = "m_editDestIpAddress";
            m_editDestIpAddress.Size = new System.Drawing.Size(163, 22);
            m_editDestIpAddress.TabIndex = 200;
            m_editDestIpAddress.TextInputManager = null;
            // 
            // m_lblDestIPAddress
            // 
            m_lblDestIPAddress.AvsRegistrationName = null;
            m_lblDestIPAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblDestIPAddress.ControlIDString = "DestIPAddress";
            m_lblDestIPAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblDestIPAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblDestIPAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblDestIPAddress.Location = new System.Drawing.Point(8, 66);
            m_lblDestIPAddress.Name = "m_lblDestIPAddress";
            m_lblDestIPAddress.Size = new System.Drawing.Size(178, 22);
            m_lblDestIPAddress.TabIndex = 37;
            // 
            // m_btnDestQuickPing
            // 
            m_btnDestQuickPing.AvsRegistrationName = null;
            m_btnDestQuickPing.ControlIDString = "QuickPing";
            m_btnDestQuickPing.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_btnDestQuickPing.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_btnDestQuickPing.Label = null;
            m_btnDestQuickPing.Location = new System.Drawing.Point(362, 57);
            m_btnDestQuickPing.Name = "m_btnDestQuickPing";
            m_btnDestQuickPing.RepeatKeyboardClick = false;
            m_btnDestQuickPing.RepeatMouseClick = false;
            m_btnDestQuickPing.Size = new System.Drawing.Size(124, 32);
            m_btnDestQuickPing.TabIndex = 43;
            m_btnDestQuickPing.UseVisualStyleBackColor = true;
            m_btnDestQuickPing.Click += new System.EventHandler(this.m_btnDestQuickPing_Click);
            // 
            // m_editDestTTL
            // 
            m_editDestTTL.AvsRegistrationName = null;
            m_editDestTTL.ControlIDString = "DestTTL";
            m_editDestTTL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editDestTTL.Label = m_lblTtl;
            m_editDestTTL.Location = new System.Drawing.Point(192, 145);
            m_editDestTTL.Name = "m_editDestTTL";
            m_editDestTTL.Size = new System.Drawing.Size(163, 22);
            m_editDestTTL.TabIndex = 250;
            m_editDestTTL.TextInputManager = null;
            // 
            // m_txtDestTosDsHexaValue
            // 
            m_txtDestTosDsHexaValue.AvsRegistrationName = null;
            m_txtDestTosDsHexaValue.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_txtDestTosDsHexaValue.ControlIDString = "DestTosDsHexaValue";
            m_txtDestTosDsHexaValue.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_txtDestTosDsHexaValue.Label = m_lblAdvanceTOS;
            m_txtDestTosDsHexaValue.Location = new System.Drawing.Point(192, 105);
            m_txtDestTosDsHexaValue.Name = "m_txtDestTosDsHexaValue";
            m_txtDestTosDsHexaValue.ReadOnly = true;
            m_txtDestTosDsHexaValue.Size = new System.Drawing.Size(163, 22);
            m_txtDestTosDsHexaValue.TabIndex = 800;
            m_txtDestTosDsHexaValue.TextInputManager = null;
            m_txtDestTosDsHexaValue.Click += new System.EventHandler(m_txtDestTosDsHexaValue_Click);
            m_txtDestTosDsHexaValue.Enter += new System.EventHandler(m_txtDestTosDsHexaValue_Click);
            // 
            // m_lblAdvanceTOS
            // 
            m_lblAdvanceTOS.AvsRegistrationName = null;
            m_lblAdvanceTOS.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblAdvanceTOS.ControlIDString = "m_lblTTL";
            m_lblAdvanceTOS.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblAdvanceTOS.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblAdvanceTOS.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblAdvanceTOS.Location = new System.Drawing.Point(8, 105);
            m_lblAdvanceTOS.Name = "m_lblAdvanceTOS";
            m_lblAdvanceTOS.Size = new System.Drawing.Size(178, 22);
            m_lblAdvanceTOS.TabIndex = 38;
            // 
            // m_gpMac
            // 
            m_gpMac.AvsRegistrationName = null;
            m_gpMac.ControlIDString = "MacAddress";
            m_gpMac.Controls.Add(m_chkResolveMacAddr);
            m_gpMac.Controls.Add(m_lblSourceMacAddress);
            m_gpMac.Controls.Add(m_editSourceMacAddress);
            m_gpMac.Controls.Add(m_lblDMACAddress);
            m_gpMac.Controls.Add(m_editDestMacAddress);
            m_gpMac.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_gpMac.Location = new System.Drawing.Point(5, 5);
            m_gpMac.Name = "m_gpMac";
            m_gpMac.Size = new System.Drawing.Size(638, 75);
            m_gpMac.TabIndex = 63;
            m_gpMac.TabStop = false;
            // 
            // m_chkResolveMacAddr
            // 
            m_chkResolveMacAddr.AvsRegistrationName = null;
            m_chkResolveMacAddr.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_chkResolveMacAddr.ControlIDString = "a200CompUICheckBox1";
            m_chkResolveMacAddr.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_chkResolveMacAddr.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_chkResolveMacAddr.Label = null;
            m_chkResolveMacAddr.Location = new System.Drawing.Point(362, 46);
            m_chkResolveMacAddr.Name = "m_chkResolveMacAddr";
            m_chkResolveMacAddr.PaintSelection = false;
            m_chkResolveMacAddr.Size = new System.Drawing.Size(210, 21);
            m_chkResolveMacAddr.TabIndex = 67;
            m_chkResolveMacAddr.UseVisualStyleBackColor = true;
            m_chkResolveMacAddr.Click += new System.EventHandler(this.m_chkResolveMacAddr_Click);
            // 
            // m_lblSourceMacAddress
            // 
            m_lblSourceMacAddress.AvsRegistrationName = null;
            m_lblSourceMacAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblSourceMacAddress.ControlIDString = "m_lblDMACAddress";
            m_lblSourceMacAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblSourceMacAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblSourceMacAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblSourceMacAddress.Location = new System.Drawing.Point(8, 16);
            m_lblSourceMacAddress.Name = "m_lblSourceMacAddress";
            m_lblSourceMacAddress.Size = new System.Drawing.Size(124, 14);
            m_lblSourceMacAddress.TabIndex = 32;
            // 
            // m_editSourceMacAddress
            // 
            m_editSourceMacAddress.AvsRegistrationName = null;
            m_editSourceMacAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_editSourceMacAddress.ControlIDString = "SourceMacAddress";
            m_editSourceMacAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editSourceMacAddress.Label = m_lblSourceMacAddress;
            m_editSourceMacAddress.Location = new System.Drawing.Point(192, 16);
            m_editSourceMacAddress.Name = "m_editSourceMacAddress";
            m_editSourceMacAddress.ReadOnly = true;
            m_editSourceMacAddress.Size = new System.Drawing.Size(163, 22);
            m_editSourceMacAddress.TabIndex = 350;
            m_editSourceMacAddress.TabStop = false;
            m_editSourceMacAddress.TextInputManager = null;
            // 
            // m_lblDMACAddress
            // 
            m_lblDMACAddress.AvsRegistrationName = null;
            m_lblDMACAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            m_lblDMACAddress.ControlIDString = "m_lblDMACAddress";
            m_lblDMACAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_lblDMACAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            m_lblDMACAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_lblDMACAddress.Location = new System.Drawing.Point(8, 45);
            m_lblDMACAddress.Name = "m_lblDMACAddress";
            m_lblDMACAddress.Size = new System.Drawing.Size(147, 14);
            m_lblDMACAddress.TabIndex = 27;
            // 
            // m_editDestMacAddress
            // 
            m_editDestMacAddress.AvsRegistrationName = null;
            m_editDestMacAddress.ControlIDString = "DestMacAddress";
            m_editDestMacAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            m_editDestMacAddress.Label = m_lblDMACAddress;
            m_editDestMacAddress.Location = new System.Drawing.Point(192, 45);
            m_editDestMacAddress.Name = "m_editDestMacAddress";
            m_editDestMacAddress.Size = new System.Drawing.Size(163, 22);
            m_editDestMacAddress.TextInputManager = null;
            // 
            // TrafficStreamPage
            // 
            Controls.Add(m_gpUDP);
            Controls.Add(m_gpIP);
            Controls.Add(m_gpMac);
            Name = "TrafficStreamPage";
            Size = new System.Drawing.Size(661, 327);
            m_gpUDP.ResumeLayout(false);
            m_gpUDP.PerformLayout();
            m_gpIP.ResumeLayout(false);
            m_gpIP.PerformLayout();
            m_gpMac.ResumeLayout(false);
            ResumeLayout(false);

        }
	}
}
