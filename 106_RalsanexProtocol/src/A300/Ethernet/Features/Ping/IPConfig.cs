/*
 * Shows and edits the IP settings of an Ethernet port, with one layout for IPv4 and another for
 * IPv6, backed by a shared EthernetPortPageModel. OnInitializeView requests the model, reads the
 * IP version once, attaches virtual keyboards to the text boxes and fills the controls. Each
 * ModelChanged event refills the combo lists and re-applies the layout for that stored version.
 * Combo commits and keyboard validation write values back to the model, and the validators reject
 * or accept text through VirtualKBValidator. Dispose releases the model, pairing the Request made
 * at initialization.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Protocol.Port.Presentation;
using System.Collections.Generic;
using LanguagePing = Ralsanex.Protocol.Design.Presentation.LanguagePing;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Ping
{
    /// <summary>
    /// Summary description for IPConfig.
    /// </summary>
    [ToolboxItem(false)]
    public class IPConfig : ProtocolPage
    {
        const string COLON_SEPRATOR = ":";

        /// <summary>
        /// Preset lists for each keyboard, fetched from the work context in OnInitializeView.
        /// SetVirtualKeyboard and the validators read it, so it must be set before either runs.
        /// </summary>
        private IPresetSettings m_presetSettings = null;
        /// <summary>
        /// Read once in OnInitializeView from the model's IPVersion selection. It fixes both the
        /// panel layout and the kind of keyboard on the gateway box for the life of the page,
        /// because no later code assigns it.
        /// </summary>
        private EIpVersion m_ipVersion;
        /// <summary>
        /// Shared page model. It is requested in OnInitializeView, read by every fill, handler and
        /// validator, and released and set to null in Dispose.
        /// </summary>
        private EthernetPortPageModel m_portPageModel;
        private IGlobalizationServices m_globalization;
        /// <summary>
        /// Built with the page's ClientExceptionHandler, so validation failures are reported
        /// through the same handler as the combo handlers use.
        /// </summary>
        private VirtualKBValidator m_virtualKbValidator;
        private IContainer components;
        /// <summary>
        /// The group box that hosts both layouts. setIPConfigControl moves the DHCP panel or the
        /// two IPv6 panels into it, with the gateway panel in either case.
        /// </summary>
        private A200CompUIGroupBox m_gpIPV4;
        /// <summary>
        /// Used by both versions. Only its size, its position and which of its children are visible
        /// change between the IPv4 and IPv6 layouts.
        /// </summary>
        private XPanel m_pnlDefaultGetway;
        /// <summary>
        /// Bound to GatewayAddress in the IPv4 layout and to DefaultGatewayAddress in the IPv6
        /// layout, with a matching keyboard chosen in SetVirtualKeyboard.
        /// </summary>
        private A200CompUITextBox m_editDefaultGatwayAddress;
        private A200CompUILabel m_lblAddress;
        /// <summary>
        /// Read-only status box, made visible only in the IPv6 layout.
        /// </summary>
        private A200CompUIReadOnlyTextBox m_editDefaultGatwayStatus;
        /// <summary>
        /// Shown only in the IPv4 layout. It sits at the same position as m_cbMode, which the IPv6
        /// layout shows in its place.
        /// </summary>
        private A200CompUIComboBox m_cbDefaultGateway;
        private A200CompUILabel m_lblMode;
        private XPanel m_pnlLinkLocalIPV6Address;
        private A200CompUILabel m_lblIpv6LinkAddress;
        private A200CompUITextBox m_editIpv6LinkAddress;
        private A200CompUIReadOnlyTextBox m_txtLinkStatus;
        private A200CompUIComboBox m_cbLinkMode;
        private A200CompUILabel m_lblLinkMode;
        private XPanel m_pnlGlobalIPV6Address;
        private A200CompUITextBox m_editIpv6PrefixMask;
        private A200CompUILabel m_lblPrefixMask;
        private A200CompUIComboBox m_cbGlobalInterfaceId;
        private A200CompUILabel m_lblInterfaceID;
        private A200CompUILabel m_lblGlobalIPv6Address;
        private A200CompUITextBox m_editIpv6GlobalAddress;
        private A200CompUIReadOnlyTextBox m_txtGlobalStatus;
        private A200CompUIComboBox m_cbGlobalMode;
        private A200CompUILabel m_lblGlobalMode;
        /// <summary>
        /// IPv6 gateway address mode combo, the IPv6 counterpart of m_cbDefaultGateway at the same
        /// location.
        /// </summary>
        private A200CompUIComboBox m_cbMode;
        /// <summary>
        /// The first and second halves of the global IPv6 address. SetIPV6Controls fills them from
        /// the model's address, and SetInterfaceIdValue decides whether they or the full-address
        /// box can be edited.
        /// </summary>
        private A200CompUITextBox m_editIpv6GlobalAddressFirstHalf;
        private A200CompUITextBox m_editIpv6GlobalAddressSecondHalf;
        private A200CompUILabel m_lblGlobalIPv6FullAddress;
        private A200CompUISeparator m_sepDegaultGateway;
        private A200CompUISeparator m_sepLinkLocal;
        private A200CompUISeparator m_sepGlobal;
        private XPanel m_pnlDHCP;
        private A200CompUIReadOnlyTextBox m_txtDHCPSerAdd;
        private A200CompUILabel m_lblIPv4ServerAddress;
        private A200CompUITextBox m_editSubnetMask;
        private A200CompUILabel m_lblSubNetMask;
        private A200CompUITextBox m_editIPAddress;
        private A200CompUILabel m_lblIPAddress;
        private A200CompUIReadOnlyTextBox m_dtDHCPLeaseExpires;
        private A200CompUILabel m_lblIPv4LeaseExpires;
        private A200CompUIReadOnlyTextBox m_dtDHCPLeaseObtained;
        private A200CompUILabel m_lblIPv4LeaseObtained;
        private A200CompUIComboBox m_cbDhcp;
        private A200CompUILabel m_lblDHCP;

        /// <summary>
        /// Static, so every instance of this page shares it. It holds the recent first-half entries
        /// from ValidateIpv6GlobalAddressFirstHalf, at most 10, with the oldest dropped first.
        /// </summary>
        private static readonly ITextInputPresets ipv6GlobalAddressFirstHalfPresets = new TextInputPresets(1);
     
        /// <summary>
        /// Initializes a new instance of the <see cref="IPConfig"/> class.
        /// </summary>
        public IPConfig()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Register controls for automation. Child classes should override this method
        /// and call base.RegisterControl() for each control they wish to register.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            //General            
            RegisterControl(m_editSubnetMask);
            // Inputs from both the IPv4 and the IPv6 layout are registered whatever the IP
            // version, while labels and panels are not.
            RegisterControl(m_editIPAddress);
            RegisterControl(m_dtDHCPLeaseExpires);
            RegisterControl(m_dtDHCPLeaseObtained);
            RegisterControl(m_txtDHCPSerAdd);
            RegisterControl(m_cbDhcp);
            RegisterControl(m_editDefaultGatwayAddress);
            RegisterControl(m_editDefaultGatwayStatus);
            RegisterControl(m_cbDefaultGateway);
            RegisterControl(m_editIpv6LinkAddress);
            RegisterControl(m_txtLinkStatus);
            RegisterControl(m_cbLinkMode);
            RegisterControl(m_editIpv6PrefixMask);
            //Global IPV6 Group
            RegisterControl(m_cbGlobalInterfaceId);
            RegisterControl(m_editIpv6GlobalAddress);
            RegisterControl(m_txtGlobalStatus);
            RegisterControl(m_cbGlobalMode);
            RegisterControl(m_cbMode);
            RegisterControl(m_editIpv6GlobalAddressFirstHalf);
            RegisterControl(m_editIpv6GlobalAddressSecondHalf);

            // The base registration runs after this page's own controls have been added.
            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Register for events on the page model.
        /// </summary>
        protected override void RegisterForEvents()
        {
            // Invalidate marks the page for repainting and Update paints it at once, before the
            // model subscription is added.
            Invalidate();
            Update();
            //Registering for EthernetPortPageModel information events
            m_portPageModel.ModelChanged += m_portPageModel_ModelChanged;
        }
        /// <summary>
        /// Unregister for events on the page model.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            //Unregistering for EthernetPortPageModel information events
            m_portPageModel.ModelChanged -= m_portPageModel_ModelChanged;
        }
        /// <summary>
        /// ITF Called when the ethernet port page model changes
        /// </summary>
        private void m_portPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Each model change rebuilds the combo item lists and then re-applies the layout for
            // m_ipVersion. A version change made in the model after initialization does not switch
            // the layout here.
            UpdatePingControls();
        }
        
        /// <summary>
        /// Invoked when the comboBox is available state
        /// </summary>
        private void m_cbDhcp_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The item committed is Max or Min of DHCPStatus, as added in
            // LoadEthernetPortControls, and its text is written back as the model value. If the
            // model rejects it, the exception goes to the handler instead of leaving the UI event.
            try
            {
                m_portPageModel.DHCPStatus.Value = (string) m_cbDhcp.SelectedItem;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }
        /// <summary>
        /// Invoked when the comboBox is available state
        /// </summary>
        private void m_cbLinkMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The index is written through unchanged. This relies on the combo listing
                // LinkLocalMode.Items in the model's own order, as filled in
                // LoadEthernetPortControls.
                m_portPageModel.LinkLocalMode.SelectedIndex = m_cbLinkMode.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Invoked when the comboBox is available state
        /// </summary>
        private void m_cbGlobalMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Index mapping as for the link-local mode. The value written here is also what
                // SetInterfaceIdValue tests on the next refresh.
                m_portPageModel.GlobalMode.SelectedIndex = m_cbGlobalMode.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Invoked when the comboBox is available state
        /// </summary>
        private void m_cbGlobalInterfaceId_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Writes the committed Max or Min text as the interface ID status.
                m_portPageModel.InterfaceIDStatus.Value = (string)m_cbGlobalInterfaceId.SelectedItem;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
            // Outside the try block, so the editability of the global address boxes is recomputed
            // from the model even when the write above failed.
            SetInterfaceIdValue();
        }

        /// <summary>
        /// Invoked when the comboBox is available state
        /// </summary>
        private void m_cbDefaultGateway_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                m_portPageModel.GatewayStatus.Value = (string)m_cbDefaultGateway.SelectedItem;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Invoked when the comboBox is available state
        /// </summary>
        private void m_cbMode_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // Index mapping as for the other mode combos, written to
                // DefaultGatewayAddressMode.
                m_portPageModel.DefaultGatewayAddressMode.SelectedIndex = m_cbMode.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Update Ping Controls based off the Model
        /// </summary>
        private void UpdatePingControls()
        {
            // Lists are refilled first so that the selections set by SetIPV4Controls or
            // SetIPV6Controls can find their items.
            LoadEthernetPortControls();
            // Applies the layout for the version read at initialization, then fills the values for
            // that version.
            setIPConfigControl(m_ipVersion);
        }

        /// <summary>
        /// Loads the Ethernet Port page controls.
        /// </summary>
        private void LoadEthernetPortControls()
        {
            //Populate DHCP Control
            m_cbDhcp.Items.Clear();
            // Max is added before Min, so these two-entry combos list Max first. Each refill
            // clears them first, so repeated model changes add no duplicates.
            m_cbDhcp.Items.Add(m_portPageModel.DHCPStatus.Max);
            m_cbDhcp.Items.Add(m_portPageModel.DHCPStatus.Min);

            //Default Gateway
            m_cbDefaultGateway.Items.Clear();
            // Same Max, then Min, pattern as the DHCP combo.
            m_cbDefaultGateway.Items.Add(m_portPageModel.GatewayStatus.Max);
            m_cbDefaultGateway.Items.Add(m_portPageModel.GatewayStatus.Min);

            //Global IPV6 Group
            //IPv6DefaultGatewayAddressMode, IPv6LinkLocalAddressMode, IPv6GlobalAddressMode, InterfaceIDStatus
            m_cbMode.FillFromList(m_portPageModel.DefaultGatewayAddressMode.Items);
            
            // The link-local and global mode combos are filled from the model's item lists. The
            // commit handlers depend on this order when they map indexes.
            m_cbLinkMode.FillFromList(m_portPageModel.LinkLocalMode.Items);
            m_cbGlobalMode.FillFromList(m_portPageModel.GlobalMode.Items);
            
            m_cbGlobalInterfaceId.Items.Clear();
            // Max, then Min, as with the other status combos. The commit handler writes the chosen
            // text back as InterfaceIDStatus.
            m_cbGlobalInterfaceId.Items.Add(m_portPageModel.InterfaceIDStatus.Max);
            m_cbGlobalInterfaceId.Items.Add(m_portPageModel.InterfaceIDStatus.Min);          
        }

        /// <summary>
        /// Invoked when the IPV4 option is slected.
        /// </summary>
        private void SetIPV4Controls()
        {
            //Default Gateway
            m_cbDefaultGateway.DisplayState = m_portPageModel.GatewayStatus.DisplayState;
            // Each control takes its display state from the model before its value, so the value
            // lands on a control whose state is already set.
            m_cbDefaultGateway.SafeSelectedItem = m_portPageModel.GatewayStatus.Value;
	        //IP Address
            m_editIPAddress.DisplayState = m_portPageModel.IpAddress.DisplayState;
            m_editIPAddress.Text = m_portPageModel.IpAddress.Value;
            m_cbDhcp.DisplayState = m_portPageModel.DHCPStatus.DisplayState;
            m_cbDhcp.SafeSelectedItem = m_portPageModel.DHCPStatus.Value;
	        //Subnet Mask
            m_editSubnetMask.DisplayState = m_portPageModel.SubnetMask.DisplayState;
            m_editSubnetMask.Text = m_portPageModel.SubnetMask.Value;
            //DHCP Server Address
            m_txtDHCPSerAdd.DisplayState = m_portPageModel.DhcpServerAddress.DisplayState;
            m_txtDHCPSerAdd.Text = m_portPageModel.DhcpServerAddress.Value;
	        //Default Gateway Address
            m_editDefaultGatwayAddress.DisplayState = m_portPageModel.GatewayAddress.DisplayState;
            m_editDefaultGatwayAddress.Text = m_portPageModel.GatewayAddress.Value;
            
            //Lease Obtained and Lease Expires
            m_dtDHCPLeaseObtained.DisplayState = m_portPageModel.DhcpLeaseObtainedTyped.DisplayState;
            // The typed lease values are shown through their own ToString formatting.
            m_dtDHCPLeaseObtained.Text = m_portPageModel.DhcpLeaseObtainedTyped.Value.ToString();
            m_dtDHCPLeaseExpires.DisplayState = m_portPageModel.DhcpLeaseExpiresTyped.DisplayState;
            m_dtDHCPLeaseExpires.Text = m_portPageModel.DhcpLeaseExpiresTyped.Value.ToString();
        }

        /// <summary>
        /// Invoked when the IPV6 option is slected.
        /// </summary>
        private void SetIPV6Controls()
        {
            //Link Local
            //IPv6LinkLocalAddress
            m_cbLinkMode.DisplayState = m_portPageModel.LinkLocalMode.DisplayState;
            // Mode combos are set by index, matching the index-based writes in the commit
            // handlers.
            m_cbLinkMode.SelectedIndex = m_portPageModel.LinkLocalMode.SelectedIndex;

            //Global IPV6 Group
            m_cbGlobalMode.DisplayState = m_portPageModel.GlobalMode.DisplayState;
            m_cbGlobalMode.SelectedIndex = m_portPageModel.GlobalMode.SelectedIndex;
            m_cbGlobalInterfaceId.DisplayState = m_portPageModel.InterfaceIDStatus.DisplayState;
            m_cbGlobalInterfaceId.SafeSelectedItem = m_portPageModel.InterfaceIDStatus.Value;
            m_editIpv6PrefixMask.DisplayState = m_portPageModel.IPv6PrefixMaskAddress.DisplayState;
            m_editIpv6PrefixMask.Text = m_portPageModel.IPv6PrefixMaskAddress.Value;
            m_editIpv6LinkAddress.DisplayState = m_portPageModel.IPv6LinkLocalAddress.DisplayState;
            m_editIpv6LinkAddress.Text = m_portPageModel.IPv6LinkLocalAddress.Value;
            m_editIpv6GlobalAddress.DisplayState = m_portPageModel.IPv6GlobalAddress.DisplayState;
            m_editIpv6GlobalAddress.Text = m_portPageModel.IPv6GlobalAddress.Value;
            m_txtLinkStatus.DisplayState = m_portPageModel.IPv6LinkLocalAddressStatus.DisplayState;
            // The raw status value is turned into a string and passed through StringLoader to get
            // the text that is shown.
            m_txtLinkStatus.Text = m_portPageModel.StringLoader.GetAddressStatusItem(m_portPageModel.IPv6LinkLocalAddressStatus.Value.ToString());
            m_txtGlobalStatus.DisplayState = m_portPageModel.IPv6GlobalAddressStatus.DisplayState;
            m_txtGlobalStatus.Text = m_portPageModel.StringLoader.GetAddressStatusItem(m_portPageModel.IPv6GlobalAddressStatus.Value.ToString());

            //Default Gateway
            m_editDefaultGatwayAddress.DisplayState = m_portPageModel.DefaultGatewayAddress.DisplayState;
            m_editDefaultGatwayAddress.Text = m_portPageModel.DefaultGatewayAddress.Value;
            //IPv6DefaultGatewayAddressMode
            m_cbMode.DisplayState = m_portPageModel.DefaultGatewayAddressMode.DisplayState;
            m_cbMode.SelectedIndex = m_portPageModel.DefaultGatewayAddressMode.SelectedIndex;
            m_editDefaultGatwayStatus.DisplayState = m_portPageModel.IPv6DefaultGatewayStatus.DisplayState;
            // The gateway status uses its own StringLoader lookup, separate from the address
            // status lookup used above.
            m_editDefaultGatwayStatus.Text = m_portPageModel.StringLoader.GetDefaultGatewayStatusItem(m_portPageModel.IPv6DefaultGatewayStatus.Value.ToString());

            // The halves are refilled only when the typed interface ID status is true. Otherwise
            // they keep whatever text they already hold.
            if (m_portPageModel.InterfaceIDStatusTyped.Value)
            {
                string ipAddress = m_portPageModel.IPv6GlobalAddress.Value;
                string fh = "";
                string sh = "";
                // The global address is split into eight colon-separated groups, expanding a
                // compressed form first. For "2001:db8:0:0:1:2:3:4" the first half becomes
                // "2001:db8:0:0" and the second half "1:2:3:4".
                string[] ipTokens = SplitIpv6Groups(ipAddress);
                // Groups 0 to 3 go to the first half and 4 to 7 to the second, each followed by a
                // colon that TrimEnd removes later.
                for (int i = 0; i <4; i++)
                {
                    fh += ipTokens[i] + ":";
                }
                // Tokens past the eighth, if any, are ignored.
                for (int i = 4; i < 8; i++)
                {
                    sh += ipTokens[i] + ":";
                }
                // A null group from SplitIpv6Groups concatenates as an empty string. For an empty
                // address each half becomes "::::" before trimming and ends up "".
                m_editIpv6GlobalAddressFirstHalf.Text = fh.TrimEnd(':');
                m_editIpv6GlobalAddressSecondHalf.Text = sh.TrimEnd(':');
            }
            // Called last, so its display-state overrides win over the states set from the model
            // above.
            SetInterfaceIdValue();
        }

        /// <summary>
        /// Splits an IPv6 address into its groups, expanding a compressed address to eight groups;
        /// an address with fewer groups that does not parse (an empty one) gets its missing groups
        /// empty.
        /// </summary>
        internal static string[] SplitIpv6Groups(string ipAddress)
        {
            // A full eight-group address is kept exactly as typed, including leading zeros and
            // letter case. Only shorter forms are rewritten.
            string[] ipTokens = ipAddress.Split(':');
            System.Net.IPAddress parsed;
            if (ipTokens.Length < 8 && System.Net.IPAddress.TryParse(ipAddress, out parsed)
                && parsed.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                // An IPv6 address yields 16 bytes in network order. A zone suffix such as "%5" in
                // "fe80::1%5" is not part of them, so it is lost in the expansion.
                byte[] bytes = parsed.GetAddressBytes();
                ipTokens = new string[8];
                for (int i = 0; i < 8; i++)
                {
                    // Each group is formed big-endian from a byte pair and written as lowercase
                    // hex without leading zeros. For example, 0x0D and 0xB8 give 0x0DB8, which is
                    // written "db8". "2001:db8::1" becomes 2001, db8, 0, 0, 0, 0, 0, 1.
                    ipTokens[i] = ((bytes[2 * i] << 8) | bytes[2 * i + 1]).ToString("x");
                }
            }
            if (ipTokens.Length < 8)
            {
                // Pads with null entries, so callers can index 0 to 7. The empty string splits to
                // one piece, fails to parse, and comes back as "" followed by seven nulls.
                System.Array.Resize(ref ipTokens, 8);
            }
            // The result has eight or more entries.
            return ipTokens;
        }

        /// <summary>
        /// To set the Controls as per the selected radio button
        /// </summary>
        /// <param name="ipVersion"></param>
        private void setIPConfigControl(EIpVersion ipVersion)
        {
            if (ipVersion == EIpVersion.IpVersionV6)
            {
                // IPv6 layout. The IPv6 panels and the gateway status and mode controls are shown,
                // and the IPv4 gateway combo is hidden.
                m_pnlGlobalIPV6Address.Visible = true;
                m_pnlLinkLocalIPV6Address.Visible = true; 
                m_editDefaultGatwayStatus.Visible = true;
                // The gateway address box is widened to 318 in IPv6 and narrowed to 154 in IPv4.
                m_editDefaultGatwayAddress.Size = new System.Drawing.Size(318, 22);
                m_pnlLinkLocalIPV6Address.Location = new System.Drawing.Point(5, 5);
                m_cbDefaultGateway.Visible = false;
                m_cbMode.Visible = true;
                // The gateway panel is 80 high in IPv6 and 72 in IPv4.
                m_pnlDefaultGetway.Size = new System.Drawing.Size(486, 80);
                m_gpIPV4.Size = new System.Drawing.Size(492, 310);
                // Adding a control to another Controls collection takes it out of its old parent.
                // The designer places these panels on the page itself at x 523, and these calls
                // move them into the group box.
                m_gpIPV4.Controls.Remove(m_pnlDHCP);
                m_gpIPV4.Controls.Add(m_pnlLinkLocalIPV6Address);
                m_gpIPV4.Controls.Add(m_pnlGlobalIPV6Address);
                m_gpIPV4.Controls.Add(m_pnlDefaultGetway);

                // The panels are stacked inside the group box at y 16, 91 and 218.
                m_pnlLinkLocalIPV6Address.Location = new System.Drawing.Point(2, 16);                
                m_pnlGlobalIPV6Address.Location = new System.Drawing.Point(4, 91);
                m_pnlDefaultGetway.Location = new System.Drawing.Point(4, 218);
                // Values are filled only after the panels are in place.
                SetIPV6Controls();
            }
            else
            {
                // IPv4 layout. The IPv6 panels and controls are hidden and taken out of the group
                // box, and the DHCP panel is put back.
                m_pnlGlobalIPV6Address.Visible = false;
                m_pnlLinkLocalIPV6Address.Visible = false; 
                m_editDefaultGatwayStatus.Visible = false;
                m_cbDefaultGateway.Visible = true;
                m_cbMode.Visible = false;
                // Narrowed because the status box to its right is hidden in IPv4.
                m_editDefaultGatwayAddress.Size = new System.Drawing.Size(154, 22);
                m_gpIPV4.Location = new System.Drawing.Point(5, 5);
                m_pnlDefaultGetway.Size = new System.Drawing.Size(486, 72);
                m_gpIPV4.Size = new System.Drawing.Size(328, 265);
                m_gpIPV4.Controls.Remove(m_pnlLinkLocalIPV6Address);
                m_gpIPV4.Controls.Remove(m_pnlGlobalIPV6Address);
                m_gpIPV4.Controls.Remove(m_pnlDefaultGetway);
                // The separator and the panels are resized to fit the narrower IPv4 group box, 328
                // wide.
                m_sepDegaultGateway.Size = new System.Drawing.Size(309, 18);
                m_pnlDefaultGetway.Size = new System.Drawing.Size(315, 72);
                m_pnlDHCP.Size = new System.Drawing.Size(315, 162);
                // The DHCP panel is added before the gateway panel. The DHCP panel spans y 16 to
                // 178, and the gateway panel starts at 177.
                m_gpIPV4.Controls.Add(m_pnlDHCP);
                m_gpIPV4.Controls.Add(m_pnlDefaultGetway);
                m_pnlDHCP.Location = new System.Drawing.Point(6, 16);
                m_pnlDefaultGetway.Location = new System.Drawing.Point(6, 177);
                // IPv4 values are filled after the layout, as in the IPv6 branch.
                SetIPV4Controls();
            }
        }

        /// <summary>
        /// Invoked when the InterfaceID or Global mode is changed.
        /// </summary>
        private void SetInterfaceIdValue()
        {
            // Three cases. With mode index 0 and the interface ID true, the full-address box is
            // editable and the halves are hidden. With index 0 and the interface ID false, the
            // halves are editable. With any other index, the halves are editable and the
            // full-address label is hidden. Controls a branch does not touch keep their previous
            // state.
            if (m_portPageModel.GlobalMode.SelectedIndex == 0)
            {
                // Reads the model's typed flag, not the combo, so it reflects the value just
                // written by the commit handler.
                if (m_portPageModel.InterfaceIDStatusTyped.Value)
                {
                    m_editIpv6GlobalAddress.DisplayState = DisplayState.Editable;
                    m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Unsupported;
                    m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Unsupported;
                    m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.Unsupported;
                }
                else
                {
                    m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Editable;
                    m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Editable;
                    m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.Unsupported;
                }
            }
            else
            {
                m_lblGlobalIPv6Address.DisplayState = DisplayState.Unsupported;
                m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Editable;
                m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Editable;
            }
        }

        /// <summary>
        /// Loads the strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // m_globalization and m_portPageModel are assigned in OnInitializeView before
            // base.OnInitializeView runs.
            m_sepDegaultGateway.Text = m_globalization.GetString(LanguagePing.ID, "Ping.DefaultGateway");
            m_sepGlobal.Text = m_globalization.GetString(LanguagePing.ID, "Ping.GlobalIPv6Address");
            m_sepLinkLocal.Text = m_globalization.GetString(LanguagePing.ID, "Ping.LinkLocalIPv6Address");
            // The link-local panel and the group box both show the StringLoader group header.
            m_pnlLinkLocalIPV6Address.Text = m_portPageModel.StringLoader.IpGroupHeader;
            m_gpIPV4.Text = m_portPageModel.StringLoader.IpGroupHeader;
            m_pnlDefaultGetway.Text = m_portPageModel.GatewayStatus.Label;
            m_cbDefaultGateway.LabelText = m_portPageModel.GlobalMode.Label;
            m_cbDhcp.LabelText = m_portPageModel.DHCPStatus.Label;
            m_editIPAddress.LabelText = m_portPageModel.IpAddress.Label;
            m_editSubnetMask.LabelText = m_portPageModel.SubnetMask.Label;
            // The gateway address box takes the generic StringLoader address text, the same text
            // used for its keyboard title in SetVirtualKeyboard.
            m_editDefaultGatwayAddress.LabelText = m_portPageModel.StringLoader.Address;
            m_txtDHCPSerAdd.LabelText = m_portPageModel.DhcpServerAddress.Label;
            m_dtDHCPLeaseObtained.LabelText = m_portPageModel.DhcpLeaseObtainedTyped.Label;
            m_dtDHCPLeaseExpires.LabelText = m_portPageModel.DhcpLeaseExpiresTyped.Label;
            m_cbLinkMode.LabelText = m_portPageModel.LinkLocalMode.Label;
            m_cbGlobalMode.LabelText = m_portPageModel.GlobalMode.Label;
            m_cbGlobalInterfaceId.LabelText = m_portPageModel.InterfaceIDStatus.Label;
            m_editIpv6PrefixMask.LabelText = m_portPageModel.IPv6PrefixMaskAddress.Label;
            m_editIpv6LinkAddress.LabelText = m_portPageModel.IPv6LinkLocalAddress.Label;
            m_editIpv6GlobalAddress.LabelText = m_portPageModel.IPv6GlobalAddress.Label;
            m_editIpv6GlobalAddressFirstHalf.LabelText = m_portPageModel.StringLoader.Address;
        }

        /// <summary>
        /// Validates the subnet mask.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateSubnetMask(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The presets are copied to a local because the validator takes them by ref. Any
            // replacement it makes stays in the local and does not reach the preset settings.
            ITextInputPresets presets = m_presetSettings.SubnetMaskPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.SubnetMask, ref textInputValidationArgs, ref presets);
        }

        /// <summary>
        /// Validates the IP address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateIpAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Same pattern for the IPv4 address, using the IPv4 presets and the IpAddress
            // property.
            ITextInputPresets presets = m_presetSettings.Ipv4AddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.IpAddress, ref textInputValidationArgs, ref presets);
        }

        /// <summary>
        /// Validates the IP v6 address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateIPv6LinkLocalAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Same pattern for the link-local address.
            ITextInputPresets presets = m_presetSettings.Ipv6LinkAddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.IPv6LinkLocalAddress, ref textInputValidationArgs, ref presets);
        }

        /// <summary>
        /// Validates the IP v6 global address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateIPv6GlobalAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Same pattern for the full global address box, which writes IPv6GlobalAddress
            // directly.
            ITextInputPresets presets = m_presetSettings.Ipv6GlobalAddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.IPv6GlobalAddress, ref textInputValidationArgs, ref presets);
        }

        /// <summary>
        /// Validates the IP address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateIPv6PrefixMaskAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Same pattern for the IPv6 prefix mask.
            ITextInputPresets presets = m_presetSettings.Ipv6PrefixMaskPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.IPv6PrefixMaskAddress, ref textInputValidationArgs, ref presets);
        }

        /// <summary>
        /// Validates the IP v6 global address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateIpv6GlobalAddressFirstHalf(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            try
            {
                // The full address is rebuilt from the entered first half and the current
                // second-half text. For example, "2001:db8:0:0" with "1:2:3:4" gives
                // "2001:db8:0:0:1:2:3:4". If the model rejects it, the catch runs, IsValid is not
                // set, and the history is not updated.
                m_portPageModel.IPv6GlobalAddress.Value = textInputValidationArgs.EnteredValue + ":" + m_editIpv6GlobalAddressSecondHalf.Text;
                // Valid is set only once the model has accepted the combined address.
                textInputValidationArgs.IsValid = true;
                bool alreadyExists = false;
                // The duplicate check is an exact, case-sensitive string match against the shared
                // history.
                foreach (TextInputPreset preset in ipv6GlobalAddressFirstHalfPresets)
                {
                    if (textInputValidationArgs.EnteredValue.Equals(preset.StringValue))
                    {
                        alreadyExists = true;
                        break;
                    }
                }

                if (!alreadyExists)
                {
                    // The history is capped at 10. Adding an 11th distinct entry removes index 0,
                    // the oldest, first.
                    if (ipv6GlobalAddressFirstHalfPresets.Count >= 10)
                    {
                        ipv6GlobalAddressFirstHalfPresets.RemoveAt(0);
                    }
                    ipv6GlobalAddressFirstHalfPresets.Add(new TextInputPreset(textInputValidationArgs.EnteredValue));
                }
            }
            catch (Exception ex)
            {
                // The model's Min and Max for the global address are passed along with the
                // exception to the handler.
                ClientExceptionHandler.Handle(ex, m_portPageModel.IPv6GlobalAddress.Min, m_portPageModel.IPv6GlobalAddress.Max);
            }
        }
        /// <summary>
        /// Validates the IP address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateDefaultGatewayAddressV6(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The IPv6 gateway text validates against DefaultGatewayAddress.
            ITextInputPresets presets = m_presetSettings.DefaultGatewayAddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.DefaultGatewayAddress, ref textInputValidationArgs, ref presets);
        }
        /// <summary>
        /// Validates the IP address.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="textInputValidationArgs">The <see cref="Ralsanex.Kernos.UI.Framework.TextInput.TextInputValidationArgs"/> instance containing the event data.</param>
        private void ValidateDefaultGatewayAddressV4(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // The IPv4 gateway text validates against GatewayAddress. Which of these two
            // validators is attached depends on m_ipVersion.
            ITextInputPresets presets = m_presetSettings.DefaultGatewayPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.GatewayAddress, ref textInputValidationArgs, ref presets);
        }

        /// <summary>
        /// Sets the virtual keyboard.
        /// </summary>
        private void SetVirtualKeyboard()
        {
            // Each text box gets a keyboard bound to its model property's Min, Max and label, a
            // preset list, and the validator above that writes back to the model.
            VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();
            //IPv4
            m_editSubnetMask.TextInputManager =
                virtualKeyboardFactory.CreateIpAddressTextInputManager(m_portPageModel.SubnetMask.Min,
                                                                       m_portPageModel.SubnetMask.Max,
                                                                       m_portPageModel.SubnetMask.Label,
                                                                       m_presetSettings.SubnetMaskPresets,
                                                                       ValidateSubnetMask);

            m_editIPAddress.TextInputManager =
                virtualKeyboardFactory.CreateIpAddressTextInputManager(m_portPageModel.IpAddress.Min,
                                                                       m_portPageModel.IpAddress.Max,
                                                                       m_portPageModel.IpAddress.Label,
                                                                       m_presetSettings.Ipv4AddressPresets,
                                                                       ValidateIpAddress);
            //IPv6
            m_editIpv6LinkAddress.TextInputManager =
               virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.IPv6LinkLocalAddress.Min,
                                                                        m_portPageModel.IPv6LinkLocalAddress.Max,
                                                                        m_portPageModel.IPv6LinkLocalAddress.Label,
                                                                        m_presetSettings.Ipv6LinkAddressPresets,
                                                                        ValidateIPv6LinkLocalAddress);

            m_editIpv6GlobalAddress.TextInputManager =
               virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.IPv6GlobalAddress.Min,
                                                                        m_portPageModel.IPv6GlobalAddress.Max,
                                                                        m_portPageModel.IPv6GlobalAddress.Label,
                                                                        m_presetSettings.Ipv6GlobalAddressPresets,
                                                                        ValidateIPv6GlobalAddress);

            m_editIpv6PrefixMask.TextInputManager =
               virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.IPv6PrefixMaskAddress.Min,
                                                                        m_portPageModel.IPv6PrefixMaskAddress.Max,
                                                                        m_portPageModel.IPv6PrefixMaskAddress.Label,
                                                                        m_presetSettings.Ipv6PrefixMaskPresets,
                                                                        ValidateIPv6PrefixMaskAddress);
            // The first-half box uses the static history as its presets and an overload with an
            // extra true argument, both unlike the others. Its limits and label come from the full
            // global address property.
            m_editIpv6GlobalAddressFirstHalf.TextInputManager =
               virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.IPv6GlobalAddress.Min,
                                                                        m_portPageModel.IPv6GlobalAddress.Max,
                                                                        true, m_portPageModel.IPv6GlobalAddress.Label,
                                                                        ipv6GlobalAddressFirstHalfPresets,
                                                                        ValidateIpv6GlobalAddressFirstHalf);
            // The gateway keyboard type follows the version read at initialization, which matches
            // the layout setIPConfigControl applies.
            if (m_ipVersion == EIpVersion.IpVersionV6)
            {
                m_editDefaultGatwayAddress.TextInputManager =
                    virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.DefaultGatewayAddress.Min,
                                                                             m_portPageModel.DefaultGatewayAddress.Max,
                                                                             m_portPageModel.StringLoader.Address,
                                                                             m_presetSettings.DefaultGatewayAddressPresets,
                                                                             ValidateDefaultGatewayAddressV6);
            }
            else
            {
                m_editDefaultGatwayAddress.TextInputManager =
                    virtualKeyboardFactory.CreateIpAddressTextInputManager(m_portPageModel.GatewayAddress.Min,
                                                                           m_portPageModel.GatewayAddress.Max,
                                                                           m_portPageModel.StringLoader.Address,
                                                                           m_presetSettings.DefaultGatewayPresets,
                                                                           ValidateDefaultGatewayAddressV4);
            }
            
        }

        #region Overriden Methods
        /// <summary>
        /// Override to control the contents of the view on initialize.
        /// </summary>
        protected override void OnInitializeView()
        {
            // The model is fetched by type and an ID of 1.
            m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
            
             // Request is paired with Release in Dispose. The model's values are read
             // only after this call.
             m_portPageModel.Request();
             // The validator, the presets and the globalization service are set up before the base
             // call and before any keyboard or control fill, since those use them.
             m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
             m_presetSettings = WorkContext.Services.GetService<IPresetSettings>();
             // The IPVersion selection index is cast directly to EIpVersion, so the model's item
             // order must match the enum values.
             m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;
             m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
                       
            // Runs after the fields above are set, so any overridden hooks it reaches find the
            // model and services ready.
            base.OnInitializeView();

            //Create virtual keyboards
            SetVirtualKeyboard();
            // Keyboards are created before the first fill. Later refills come through
            // ModelChanged.
            UpdatePingControls();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed cleanup only happens when Dispose is called explicitly.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Release pairs the Request made in OnInitializeView. Setting the field to null
                // means a second Dispose does not release the model again.
                if (m_portPageModel != null)
                {
                    m_portPageModel.Release();
                    m_portPageModel = null;
                }
            }
            // The base dispose runs last, after this page's own resources are cleaned up.
            base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_pnlGlobalIPV6Address = new XPanel();
            this.m_sepGlobal = new A200CompUISeparator();
            this.m_lblGlobalIPv6FullAddress = new A200CompUILabel();
            this.m_editIpv6GlobalAddressSecondHalf = new A200CompUITextBox();
            this.m_editIpv6GlobalAddressFirstHalf = new A200CompUITextBox();
            this.m_editIpv6PrefixMask = new A200CompUITextBox();
            this.m_lblPrefixMask = new A200CompUILabel();
            this.m_cbGlobalInterfaceId = new A200CompUIComboBox();
            this.m_lblInterfaceID = new A200CompUILabel();
            this.m_editIpv6GlobalAddress = new A200CompUITextBox();
            this.m_lblGlobalIPv6Address = new A200CompUILabel();
            this.m_txtGlobalStatus = new A200CompUIReadOnlyTextBox();
            this.m_lblGlobalMode = new A200CompUILabel();
            this.m_cbGlobalMode = new A200CompUIComboBox();
            this.m_pnlLinkLocalIPV6Address = new XPanel();
            this.m_sepLinkLocal = new A200CompUISeparator();
            this.m_editIpv6LinkAddress = new A200CompUITextBox();
            this.m_lblIpv6LinkAddress = new A200CompUILabel();
            this.m_txtLinkStatus = new A200CompUIReadOnlyTextBox();
            this.m_cbLinkMode = new A200CompUIComboBox();
            this.m_lblLinkMode = new A200CompUILabel();
            this.m_lblAddress = new A200CompUILabel();
            this.m_pnlDefaultGetway = new XPanel();
            this.m_sepDegaultGateway = new A200CompUISeparator();
            this.m_cbMode = new A200CompUIComboBox();
            this.m_lblMode = new A200CompUILabel();
            this.m_editDefaultGatwayAddress = new A200CompUITextBox();
            this.m_editDefaultGatwayStatus = new A200CompUIReadOnlyTextBox();
            this.m_cbDefaultGateway = new A200CompUIComboBox();
            this.m_gpIPV4 = new A200CompUIGroupBox();
            this.m_pnlDHCP = new XPanel();
            this.m_txtDHCPSerAdd = new A200CompUIReadOnlyTextBox();
            this.m_lblIPv4ServerAddress = new A200CompUILabel();
            this.m_editSubnetMask = new A200CompUITextBox();
            this.m_lblSubNetMask = new A200CompUILabel();
            this.m_editIPAddress = new A200CompUITextBox();
            this.m_lblIPAddress = new A200CompUILabel();
            this.m_dtDHCPLeaseExpires = new A200CompUIReadOnlyTextBox();
            this.m_lblIPv4LeaseExpires = new A200CompUILabel();
            this.m_dtDHCPLeaseObtained = new A200CompUIReadOnlyTextBox();
            this.m_lblIPv4LeaseObtained = new A200CompUILabel();
            this.m_cbDhcp = new A200CompUIComboBox();
            this.m_lblDHCP = new A200CompUILabel();
            this.m_pnlGlobalIPV6Address.SuspendLayout();
            this.m_pnlLinkLocalIPV6Address.SuspendLayout();
            this.m_pnlDefaultGetway.SuspendLayout();
            this.m_pnlDHCP.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_pnlGlobalIPV6Address
            // 
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_sepGlobal);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_lblGlobalIPv6FullAddress);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_editIpv6GlobalAddressSecondHalf);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_editIpv6GlobalAddressFirstHalf);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_editIpv6PrefixMask);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_lblPrefixMask);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_cbGlobalInterfaceId);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_lblInterfaceID);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_editIpv6GlobalAddress);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_lblGlobalIPv6Address);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_txtGlobalStatus);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_cbGlobalMode);
            this.m_pnlGlobalIPV6Address.Controls.Add(this.m_lblGlobalMode);
            this.m_pnlGlobalIPV6Address.Location = new System.Drawing.Point(523, 346);
            this.m_pnlGlobalIPV6Address.Name = "m_pnlGlobalIPV6Address";
            this.m_pnlGlobalIPV6Address.Size = new System.Drawing.Size(484, 129);
            this.m_pnlGlobalIPV6Address.TabIndex = 2;
            this.m_pnlGlobalIPV6Address.Text = "Global IPV6 Address";
            // 
            // m_sepGlobal
            // 
            this.m_sepGlobal.DisplayState = DisplayState.Unsupported;
            this.m_sepGlobal.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_sepGlobal.Location = new System.Drawing.Point(4, 0);
            this.m_sepGlobal.Name = "m_sepGlobal";
            this.m_sepGlobal.Size = new System.Drawing.Size(472, 18);
            this.m_sepGlobal.TabIndex = 81;
            this.m_sepGlobal.Text = "Global IPv6 Address";
            this.m_sepGlobal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblGlobalIPv6FullAddress
            // 
            this.m_lblGlobalIPv6FullAddress.AvsRegistrationName = null;
            this.m_lblGlobalIPv6FullAddress.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblGlobalIPv6FullAddress.ControlIDString = "GlobalIPv6Address";
            this.m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.Unsupported;
            this.m_lblGlobalIPv6FullAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblGlobalIPv6FullAddress.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblGlobalIPv6FullAddress.Location = new System.Drawing.Point(12, 48);
            this.m_lblGlobalIPv6FullAddress.Name = "m_lblGlobalIPv6FullAddress";
            this.m_lblGlobalIPv6FullAddress.Size = new System.Drawing.Size(130, 21);
            this.m_lblGlobalIPv6FullAddress.TabIndex = 40;
            // 
            // m_editIpv6GlobalAddressSecondHalf
            // 
            this.m_editIpv6GlobalAddressSecondHalf.AvsRegistrationName = null;
            this.m_editIpv6GlobalAddressSecondHalf.ControlIDString = "Ipv6GlobalAddressSecondHalf";
            this.m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Unsupported;
            this.m_editIpv6GlobalAddressSecondHalf.Label = null;
            this.m_editIpv6GlobalAddressSecondHalf.Location = new System.Drawing.Point(318, 47);
            this.m_editIpv6GlobalAddressSecondHalf.Name = "m_editIpv6GlobalAddressSecondHalf";
            this.m_editIpv6GlobalAddressSecondHalf.Size = new System.Drawing.Size(154, 22);
            this.m_editIpv6GlobalAddressSecondHalf.TabIndex = 39;
            this.m_editIpv6GlobalAddressSecondHalf.TextInputManager = null;
            // 
            // m_editIpv6GlobalAddressFirstHalf
            // 
            this.m_editIpv6GlobalAddressFirstHalf.AvsRegistrationName = null;
            this.m_editIpv6GlobalAddressFirstHalf.ControlIDString = "Ipv6GlobalAddressFirstHalf";
            this.m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Unsupported;
            this.m_editIpv6GlobalAddressFirstHalf.Label = null;
            this.m_editIpv6GlobalAddressFirstHalf.Location = new System.Drawing.Point(155, 47);
            this.m_editIpv6GlobalAddressFirstHalf.Name = "m_editIpv6GlobalAddressFirstHalf";
            this.m_editIpv6GlobalAddressFirstHalf.Size = new System.Drawing.Size(154, 22);
            this.m_editIpv6GlobalAddressFirstHalf.TabIndex = 13;
            this.m_editIpv6GlobalAddressFirstHalf.TextInputManager = null;
            // 
            // m_editIpv6PrefixMask
            // 
            this.m_editIpv6PrefixMask.AvsRegistrationName = null;
            this.m_editIpv6PrefixMask.ControlIDString = "PrefixMask";
            this.m_editIpv6PrefixMask.DisplayState = DisplayState.Unsupported;
            this.m_editIpv6PrefixMask.Label = this.m_lblPrefixMask;
            this.m_editIpv6PrefixMask.Location = new System.Drawing.Point(155, 104);
            this.m_editIpv6PrefixMask.Name = "m_editIpv6PrefixMask";
            this.m_editIpv6PrefixMask.Size = new System.Drawing.Size(318, 22);
            this.m_editIpv6PrefixMask.TabIndex = 38;
            this.m_editIpv6PrefixMask.TextInputManager = null;
            // 
            // m_lblPrefixMask
            // 
            this.m_lblPrefixMask.AvsRegistrationName = null;
            this.m_lblPrefixMask.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblPrefixMask.ControlIDString = "PrefixMask";
            this.m_lblPrefixMask.DisplayState = DisplayState.Unsupported;
            this.m_lblPrefixMask.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPrefixMask.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblPrefixMask.Location = new System.Drawing.Point(12, 105);
            this.m_lblPrefixMask.Name = "m_lblPrefixMask";
            this.m_lblPrefixMask.Size = new System.Drawing.Size(129, 21);
            this.m_lblPrefixMask.TabIndex = 37;
            this.m_lblPrefixMask.Text = "Prefix Mask";
            // 
            // m_cbGlobalInterfaceId
            // 
            this.m_cbGlobalInterfaceId.AvsRegistrationName = null;
            this.m_cbGlobalInterfaceId.ControlIDString = "GlobalInterfaceId";
            this.m_cbGlobalInterfaceId.DisplayState = DisplayState.Unsupported;
            this.m_cbGlobalInterfaceId.DropDownHeight = 243;
            this.m_cbGlobalInterfaceId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbGlobalInterfaceId.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbGlobalInterfaceId.FormattingEnabled = true;
            this.m_cbGlobalInterfaceId.Label = this.m_lblInterfaceID;
            this.m_cbGlobalInterfaceId.Location = new System.Drawing.Point(155, 75);
            this.m_cbGlobalInterfaceId.Name = "m_cbGlobalInterfaceId";
            this.m_cbGlobalInterfaceId.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbGlobalInterfaceId.Size = new System.Drawing.Size(155, 23);
            this.m_cbGlobalInterfaceId.TabIndex = 36;
            this.m_cbGlobalInterfaceId.SelectionChangeCommitted += new EventHandler(this.m_cbGlobalInterfaceId_SelectionChangeCommitted);
            // 
            // m_lblInterfaceID
            // 
            this.m_lblInterfaceID.AvsRegistrationName = null;
            this.m_lblInterfaceID.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblInterfaceID.ControlIDString = "InterfaceID";
            this.m_lblInterfaceID.DisplayState = DisplayState.Unsupported;
            this.m_lblInterfaceID.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblInterfaceID.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblInterfaceID.Location = new System.Drawing.Point(12, 76);
            this.m_lblInterfaceID.Name = "m_lblInterfaceID";
            this.m_lblInterfaceID.Size = new System.Drawing.Size(130, 21);
            this.m_lblInterfaceID.TabIndex = 35;
            this.m_lblInterfaceID.Text = "Interface ID Coupled";
            // 
            // m_editIpv6GlobalAddress
            // 
            this.m_editIpv6GlobalAddress.AvsRegistrationName = null;
            this.m_editIpv6GlobalAddress.ControlIDString = "Ipv6GlobalAddress";
            this.m_editIpv6GlobalAddress.DisplayState = DisplayState.Unsupported;
            this.m_editIpv6GlobalAddress.Label = this.m_lblGlobalIPv6FullAddress;
            this.m_editIpv6GlobalAddress.Location = new System.Drawing.Point(155, 47);
            this.m_editIpv6GlobalAddress.Name = "m_editIpv6GlobalAddress";
            this.m_editIpv6GlobalAddress.Size = new System.Drawing.Size(318, 22);
            this.m_editIpv6GlobalAddress.TabIndex = 33;
            this.m_editIpv6GlobalAddress.TextInputManager = null;
            // 
            // m_lblGlobalIPv6Address
            // 
            this.m_lblGlobalIPv6Address.AvsRegistrationName = null;
            this.m_lblGlobalIPv6Address.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblGlobalIPv6Address.ControlIDString = "GlobalIPv6Address";
            this.m_lblGlobalIPv6Address.DisplayState = DisplayState.Unsupported;
            this.m_lblGlobalIPv6Address.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblGlobalIPv6Address.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblGlobalIPv6Address.Location = new System.Drawing.Point(13, 47);
            this.m_lblGlobalIPv6Address.Name = "m_lblGlobalIPv6Address";
            this.m_lblGlobalIPv6Address.Size = new System.Drawing.Size(146, 21);
            this.m_lblGlobalIPv6Address.TabIndex = 32;
            // 
            // m_txtGlobalStatus
            // 
            this.m_txtGlobalStatus.AvsRegistrationName = null;
            this.m_txtGlobalStatus.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_txtGlobalStatus.ControlIDString = "GlobalStatus";
            this.m_txtGlobalStatus.DisplayState = DisplayState.Unsupported;
            this.m_txtGlobalStatus.Label = this.m_lblGlobalMode;
            this.m_txtGlobalStatus.Location = new System.Drawing.Point(318, 18);
            this.m_txtGlobalStatus.Name = "m_txtGlobalStatus";
            this.m_txtGlobalStatus.ReadOnly = true;
            this.m_txtGlobalStatus.Size = new System.Drawing.Size(154, 22);
            this.m_txtGlobalStatus.TabIndex = 31;
            this.m_txtGlobalStatus.TabStop = false;
            this.m_txtGlobalStatus.TextInputManager = null;
            // 
            // m_lblGlobalMode
            // 
            this.m_lblGlobalMode.AvsRegistrationName = null;
            this.m_lblGlobalMode.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblGlobalMode.ControlIDString = "GlobalIPV6Mode";
            this.m_lblGlobalMode.DisplayState = DisplayState.Unsupported;
            this.m_lblGlobalMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblGlobalMode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblGlobalMode.Location = new System.Drawing.Point(12, 19);
            this.m_lblGlobalMode.Name = "m_lblGlobalMode";
            this.m_lblGlobalMode.Size = new System.Drawing.Size(116, 21);
            this.m_lblGlobalMode.TabIndex = 29;
            this.m_lblGlobalMode.Text = "Mode";
            // 
            // m_cbGlobalMode
            // 
            this.m_cbGlobalMode.AvsRegistrationName = null;
            this.m_cbGlobalMode.ControlIDString = "GlobalMode";
            this.m_cbGlobalMode.DisplayState = DisplayState.Unsupported;
            this.m_cbGlobalMode.DropDownHeight = 243;
            this.m_cbGlobalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbGlobalMode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbGlobalMode.FormattingEnabled = true;
            this.m_cbGlobalMode.Label = this.m_lblGlobalMode;
            this.m_cbGlobalMode.Location = new System.Drawing.Point(155, 18);
            this.m_cbGlobalMode.Name = "m_cbGlobalMode";
            this.m_cbGlobalMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbGlobalMode.Size = new System.Drawing.Size(154, 23);
            this.m_cbGlobalMode.TabIndex = 30;
            this.m_cbGlobalMode.SelectionChangeCommitted += new EventHandler(this.m_cbGlobalMode_SelectionChangeCommitted);
            // 
            // m_pnlLinkLocalIPV6Address
            // 
            this.m_pnlLinkLocalIPV6Address.Controls.Add(this.m_sepLinkLocal);
            this.m_pnlLinkLocalIPV6Address.Controls.Add(this.m_editIpv6LinkAddress);
            this.m_pnlLinkLocalIPV6Address.Controls.Add(this.m_lblIpv6LinkAddress);
            this.m_pnlLinkLocalIPV6Address.Controls.Add(this.m_txtLinkStatus);
            this.m_pnlLinkLocalIPV6Address.Controls.Add(this.m_cbLinkMode);
            this.m_pnlLinkLocalIPV6Address.Controls.Add(this.m_lblLinkMode);
            this.m_pnlLinkLocalIPV6Address.Location = new System.Drawing.Point(523, 478);
            this.m_pnlLinkLocalIPV6Address.Name = "m_pnlLinkLocalIPV6Address";
            this.m_pnlLinkLocalIPV6Address.Size = new System.Drawing.Size(484, 76);
            this.m_pnlLinkLocalIPV6Address.TabIndex = 0;
            // 
            // m_sepLinkLocal
            // 
            this.m_sepLinkLocal.DisplayState = DisplayState.Unsupported;
            this.m_sepLinkLocal.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_sepLinkLocal.Location = new System.Drawing.Point(4, 3);
            this.m_sepLinkLocal.Name = "m_sepLinkLocal";
            this.m_sepLinkLocal.Size = new System.Drawing.Size(472, 18);
            this.m_sepLinkLocal.TabIndex = 80;
            this.m_sepLinkLocal.Text = "Link-Local IPv6 Address";
            this.m_sepLinkLocal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_editIpv6LinkAddress
            // 
            this.m_editIpv6LinkAddress.AvsRegistrationName = null;
            this.m_editIpv6LinkAddress.ControlIDString = "Ipv6LinkAddress";
            this.m_editIpv6LinkAddress.DisplayState = DisplayState.Unsupported;
            this.m_editIpv6LinkAddress.Label = this.m_lblIpv6LinkAddress;
            this.m_editIpv6LinkAddress.Location = new System.Drawing.Point(155, 52);
            this.m_editIpv6LinkAddress.Name = "m_editIpv6LinkAddress";
            this.m_editIpv6LinkAddress.Size = new System.Drawing.Size(318, 22);
            this.m_editIpv6LinkAddress.TabIndex = 27;
            this.m_editIpv6LinkAddress.TextInputManager = null;
            // 
            // m_lblIpv6LinkAddress
            // 
            this.m_lblIpv6LinkAddress.AvsRegistrationName = null;
            this.m_lblIpv6LinkAddress.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblIpv6LinkAddress.ControlIDString = "Ipv6LinkAddressLabel";
            this.m_lblIpv6LinkAddress.DisplayState = DisplayState.Unsupported;
            this.m_lblIpv6LinkAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblIpv6LinkAddress.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblIpv6LinkAddress.Location = new System.Drawing.Point(12, 53);
            this.m_lblIpv6LinkAddress.Name = "m_lblIpv6LinkAddress";
            this.m_lblIpv6LinkAddress.Size = new System.Drawing.Size(116, 21);
            this.m_lblIpv6LinkAddress.TabIndex = 26;
            this.m_lblIpv6LinkAddress.Text = "Address";
            // 
            // m_txtLinkStatus
            // 
            this.m_txtLinkStatus.AvsRegistrationName = null;
            this.m_txtLinkStatus.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_txtLinkStatus.ControlIDString = "LinkStatus";
            this.m_txtLinkStatus.DisplayState = DisplayState.Unsupported;
            this.m_txtLinkStatus.Label = this.m_lblIpv6LinkAddress;
            this.m_txtLinkStatus.Location = new System.Drawing.Point(318, 24);
            this.m_txtLinkStatus.Name = "m_txtLinkStatus";
            this.m_txtLinkStatus.ReadOnly = true;
            this.m_txtLinkStatus.Size = new System.Drawing.Size(154, 22);
            this.m_txtLinkStatus.TabIndex = 25;
            this.m_txtLinkStatus.TabStop = false;
            this.m_txtLinkStatus.TextInputManager = null;
            // 
            // m_cbLinkMode
            // 
            this.m_cbLinkMode.AvsRegistrationName = null;
            this.m_cbLinkMode.ControlIDString = "LinkModeCombo";
            this.m_cbLinkMode.DisplayState = DisplayState.Unsupported;
            this.m_cbLinkMode.DropDownHeight = 243;
            this.m_cbLinkMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLinkMode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbLinkMode.FormattingEnabled = true;
            this.m_cbLinkMode.Label = this.m_lblLinkMode;
            this.m_cbLinkMode.Location = new System.Drawing.Point(155, 24);
            this.m_cbLinkMode.Name = "m_cbLinkMode";
            this.m_cbLinkMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbLinkMode.Size = new System.Drawing.Size(154, 23);
            this.m_cbLinkMode.TabIndex = 23;
            this.m_cbLinkMode.SelectionChangeCommitted += new EventHandler(this.m_cbLinkMode_SelectionChangeCommitted);
            // 
            // m_lblLinkMode
            // 
            this.m_lblLinkMode.AvsRegistrationName = null;
            this.m_lblLinkMode.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblLinkMode.ControlIDString = "LinkMode";
            this.m_lblLinkMode.DisplayState = DisplayState.Unsupported;
            this.m_lblLinkMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblLinkMode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblLinkMode.Location = new System.Drawing.Point(12, 25);
            this.m_lblLinkMode.Name = "m_lblLinkMode";
            this.m_lblLinkMode.Size = new System.Drawing.Size(94, 21);
            this.m_lblLinkMode.TabIndex = 22;
            this.m_lblLinkMode.Text = "Mode";
            // 
            // m_lblAddress
            // 
            this.m_lblAddress.AvsRegistrationName = null;
            this.m_lblAddress.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblAddress.ControlIDString = "Address";
            this.m_lblAddress.DisplayState = DisplayState.Unsupported;
            this.m_lblAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblAddress.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblAddress.Location = new System.Drawing.Point(12, 49);
            this.m_lblAddress.Name = "m_lblAddress";
            this.m_lblAddress.Size = new System.Drawing.Size(75, 21);
            this.m_lblAddress.TabIndex = 22;
            // 
            // m_pnlDefaultGetway
            // 
            this.m_pnlDefaultGetway.Controls.Add(this.m_sepDegaultGateway);
            this.m_pnlDefaultGetway.Controls.Add(this.m_cbMode);
            this.m_pnlDefaultGetway.Controls.Add(this.m_editDefaultGatwayAddress);
            this.m_pnlDefaultGetway.Controls.Add(this.m_editDefaultGatwayStatus);
            this.m_pnlDefaultGetway.Controls.Add(this.m_lblAddress);
            this.m_pnlDefaultGetway.Controls.Add(this.m_cbDefaultGateway);
            this.m_pnlDefaultGetway.Controls.Add(this.m_lblMode);
            this.m_pnlDefaultGetway.Location = new System.Drawing.Point(523, 268);
            this.m_pnlDefaultGetway.Name = "m_pnlDefaultGetway";
            this.m_pnlDefaultGetway.Size = new System.Drawing.Size(484, 72);
            this.m_pnlDefaultGetway.TabIndex = 1;
            // 
            // m_sepDegaultGateway
            // 
            this.m_sepDegaultGateway.DisplayState = DisplayState.Unsupported;
            this.m_sepDegaultGateway.ForeColor = System.Drawing.SystemColors.ControlText;
            this.m_sepDegaultGateway.Location = new System.Drawing.Point(4, 0);
            this.m_sepDegaultGateway.Name = "m_sepDegaultGateway";
            this.m_sepDegaultGateway.Size = new System.Drawing.Size(472, 18);
            this.m_sepDegaultGateway.TabIndex = 79;
            this.m_sepDegaultGateway.Text = "Default Gateway";
            this.m_sepDegaultGateway.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbMode
            // 
            this.m_cbMode.AvsRegistrationName = null;
            this.m_cbMode.ControlIDString = "Mode";
            this.m_cbMode.DisplayState = DisplayState.Unsupported;
            this.m_cbMode.DropDownHeight = 243;
            this.m_cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbMode.FormattingEnabled = true;
            this.m_cbMode.Label = this.m_lblMode;
            this.m_cbMode.Location = new System.Drawing.Point(155, 20);
            this.m_cbMode.Name = "m_cbMode";
            this.m_cbMode.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbMode.Size = new System.Drawing.Size(154, 23);
            this.m_cbMode.TabIndex = 25;
            this.m_cbMode.SelectionChangeCommitted += new EventHandler(this.m_cbMode_SelectionChangeCommitted);
            // 
            // m_lblMode
            // 
            this.m_lblMode.AvsRegistrationName = null;
            this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblMode.ControlIDString = "ModeLabel";
            this.m_lblMode.DisplayState = DisplayState.Unsupported;
            this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblMode.Location = new System.Drawing.Point(12, 21);
            this.m_lblMode.Name = "m_lblMode";
            this.m_lblMode.Size = new System.Drawing.Size(116, 21);
            this.m_lblMode.TabIndex = 20;
            this.m_lblMode.Text = "Mode";
            // 
            // m_editDefaultGatwayAddress
            // 
            this.m_editDefaultGatwayAddress.AvsRegistrationName = null;
            this.m_editDefaultGatwayAddress.ControlIDString = "DefaultGatwayAddress";
            this.m_editDefaultGatwayAddress.DisplayState = DisplayState.Unsupported;
            this.m_editDefaultGatwayAddress.Label = this.m_lblAddress;
            this.m_editDefaultGatwayAddress.Location = new System.Drawing.Point(155, 48);
            this.m_editDefaultGatwayAddress.Name = "m_editDefaultGatwayAddress";
            this.m_editDefaultGatwayAddress.Size = new System.Drawing.Size(317, 22);
            this.m_editDefaultGatwayAddress.TabIndex = 24;
            this.m_editDefaultGatwayAddress.TextInputManager = null;
            // 
            // m_editDefaultGatwayStatus
            // 
            this.m_editDefaultGatwayStatus.AvsRegistrationName = null;
            this.m_editDefaultGatwayStatus.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_editDefaultGatwayStatus.ControlIDString = "TotalTransmitRate";
            this.m_editDefaultGatwayStatus.DisplayState = DisplayState.Unsupported;
            this.m_editDefaultGatwayStatus.Label = this.m_lblAddress;
            this.m_editDefaultGatwayStatus.Location = new System.Drawing.Point(318, 20);
            this.m_editDefaultGatwayStatus.Name = "m_editDefaultGatwayStatus";
            this.m_editDefaultGatwayStatus.ReadOnly = true;
            this.m_editDefaultGatwayStatus.Size = new System.Drawing.Size(154, 22);
            this.m_editDefaultGatwayStatus.TabIndex = 23;
            this.m_editDefaultGatwayStatus.TabStop = false;
            this.m_editDefaultGatwayStatus.TextInputManager = null;
            // 
            // m_cbDefaultGateway
            // 
            this.m_cbDefaultGateway.AvsRegistrationName = null;
            this.m_cbDefaultGateway.ControlIDString = "DefaultGateway";
            this.m_cbDefaultGateway.DisplayState = DisplayState.Unsupported;
            this.m_cbDefaultGateway.DropDownHeight = 243;
            this.m_cbDefaultGateway.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDefaultGateway.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbDefaultGateway.FormattingEnabled = true;
            this.m_cbDefaultGateway.Label = this.m_lblMode;
            this.m_cbDefaultGateway.Location = new System.Drawing.Point(155, 20);
            this.m_cbDefaultGateway.Name = "m_cbDefaultGateway";
            this.m_cbDefaultGateway.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbDefaultGateway.Size = new System.Drawing.Size(154, 23);
            this.m_cbDefaultGateway.TabIndex = 21;
            this.m_cbDefaultGateway.SelectionChangeCommitted += new EventHandler(this.m_cbDefaultGateway_SelectionChangeCommitted);
            // 
            // m_gpIPV4
            // 
            this.m_gpIPV4.AvsRegistrationName = null;
            this.m_gpIPV4.ControlIDString = "IPv4Group";
            this.m_gpIPV4.DisplayState = DisplayState.Editable;
            this.m_gpIPV4.Location = new System.Drawing.Point(4, 6);
            this.m_gpIPV4.Name = "m_gpIPV4";
            this.m_gpIPV4.Size = new System.Drawing.Size(492, 262);
            this.m_gpIPV4.TabIndex = 0;
            this.m_gpIPV4.TabStop = false;
            // 
            // m_pnlDHCP
            // 
            this.m_pnlDHCP.Controls.Add(this.m_txtDHCPSerAdd);
            this.m_pnlDHCP.Controls.Add(this.m_lblIPv4ServerAddress);
            this.m_pnlDHCP.Controls.Add(this.m_editSubnetMask);
            this.m_pnlDHCP.Controls.Add(this.m_lblSubNetMask);
            this.m_pnlDHCP.Controls.Add(this.m_editIPAddress);
            this.m_pnlDHCP.Controls.Add(this.m_lblIPAddress);
            this.m_pnlDHCP.Controls.Add(this.m_dtDHCPLeaseExpires);
            this.m_pnlDHCP.Controls.Add(this.m_dtDHCPLeaseObtained);
            this.m_pnlDHCP.Controls.Add(this.m_lblIPv4LeaseExpires);
            this.m_pnlDHCP.Controls.Add(this.m_cbDhcp);
            this.m_pnlDHCP.Controls.Add(this.m_lblDHCP);
            this.m_pnlDHCP.Controls.Add(this.m_lblIPv4LeaseObtained);
            this.m_pnlDHCP.Location = new System.Drawing.Point(523, 102);
            this.m_pnlDHCP.Name = "m_pnlDHCP";
            this.m_pnlDHCP.Size = new System.Drawing.Size(315, 162);
            this.m_pnlDHCP.TabIndex = 71;
            // 
            // m_txtDHCPSerAdd
            // 
            this.m_txtDHCPSerAdd.AvsRegistrationName = null;
            this.m_txtDHCPSerAdd.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_txtDHCPSerAdd.ControlIDString = "DHCPSerAdd";
            this.m_txtDHCPSerAdd.DisplayState = DisplayState.Unsupported;
            this.m_txtDHCPSerAdd.Label = this.m_lblIPv4ServerAddress;
            this.m_txtDHCPSerAdd.Location = new System.Drawing.Point(155, 33);
            this.m_txtDHCPSerAdd.Multiline = true;
            this.m_txtDHCPSerAdd.Name = "m_txtDHCPSerAdd";
            this.m_txtDHCPSerAdd.ReadOnly = true;
            this.m_txtDHCPSerAdd.Size = new System.Drawing.Size(154, 22);
            this.m_txtDHCPSerAdd.TabIndex = 70;
            this.m_txtDHCPSerAdd.TabStop = false;
            this.m_txtDHCPSerAdd.TextInputManager = null;
            // 
            // m_lblIPv4ServerAddress
            // 
            this.m_lblIPv4ServerAddress.AvsRegistrationName = null;
            this.m_lblIPv4ServerAddress.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblIPv4ServerAddress.ControlIDString = "IPv4ServerAddressLabel";
            this.m_lblIPv4ServerAddress.DisplayState = DisplayState.Unsupported;
            this.m_lblIPv4ServerAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblIPv4ServerAddress.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblIPv4ServerAddress.Location = new System.Drawing.Point(12, 33);
            this.m_lblIPv4ServerAddress.Name = "m_lblIPv4ServerAddress";
            this.m_lblIPv4ServerAddress.Size = new System.Drawing.Size(98, 22);
            this.m_lblIPv4ServerAddress.TabIndex = 72;
            this.m_lblIPv4ServerAddress.Text = "Server Address";
            // 
            // m_editSubnetMask
            // 
            this.m_editSubnetMask.AvsRegistrationName = null;
            this.m_editSubnetMask.ControlIDString = "SubnetMask";
            this.m_editSubnetMask.DisplayState = DisplayState.Unsupported;
            this.m_editSubnetMask.Label = this.m_lblSubNetMask;
            this.m_editSubnetMask.Location = new System.Drawing.Point(155, 137);
            this.m_editSubnetMask.Name = "m_editSubnetMask";
            this.m_editSubnetMask.Size = new System.Drawing.Size(154, 22);
            this.m_editSubnetMask.TabIndex = 77;
            this.m_editSubnetMask.TextInputManager = null;
            // 
            // m_lblSubNetMask
            // 
            this.m_lblSubNetMask.AvsRegistrationName = null;
            this.m_lblSubNetMask.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblSubNetMask.ControlIDString = "SubNetMaskLabel";
            this.m_lblSubNetMask.DisplayState = DisplayState.Unsupported;
            this.m_lblSubNetMask.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSubNetMask.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblSubNetMask.Location = new System.Drawing.Point(4, 137);
            this.m_lblSubNetMask.Name = "m_lblSubNetMask";
            this.m_lblSubNetMask.Size = new System.Drawing.Size(88, 21);
            this.m_lblSubNetMask.TabIndex = 76;
            this.m_lblSubNetMask.Text = "Subnet Mask";
            // 
            // m_editIPAddress
            // 
            this.m_editIPAddress.AvsRegistrationName = null;
            this.m_editIPAddress.ControlIDString = "IPAddress";
            this.m_editIPAddress.DisplayState = DisplayState.Unsupported;
            this.m_editIPAddress.Label = this.m_lblIPAddress;
            this.m_editIPAddress.Location = new System.Drawing.Point(155, 111);
            this.m_editIPAddress.Name = "m_editIPAddress";
            this.m_editIPAddress.Size = new System.Drawing.Size(154, 22);
            this.m_editIPAddress.TabIndex = 75;
            this.m_editIPAddress.TextInputManager = null;
            // 
            // m_lblIPAddress
            // 
            this.m_lblIPAddress.AvsRegistrationName = null;
            this.m_lblIPAddress.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblIPAddress.ControlIDString = "IPAddressLabel";
            this.m_lblIPAddress.DisplayState = DisplayState.Unsupported;
            this.m_lblIPAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblIPAddress.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblIPAddress.Location = new System.Drawing.Point(4, 111);
            this.m_lblIPAddress.Name = "m_lblIPAddress";
            this.m_lblIPAddress.Size = new System.Drawing.Size(88, 21);
            this.m_lblIPAddress.TabIndex = 74;
            this.m_lblIPAddress.Text = "IP Address ";
            // 
            // m_dtDHCPLeaseExpires
            // 
            this.m_dtDHCPLeaseExpires.AvsRegistrationName = null;
            this.m_dtDHCPLeaseExpires.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_dtDHCPLeaseExpires.ControlIDString = "DHCPLeaseExpires";
            this.m_dtDHCPLeaseExpires.DisplayState = DisplayState.Unsupported;
            this.m_dtDHCPLeaseExpires.Label = this.m_lblIPv4LeaseExpires;
            this.m_dtDHCPLeaseExpires.Location = new System.Drawing.Point(155, 85);
            this.m_dtDHCPLeaseExpires.Multiline = true;
            this.m_dtDHCPLeaseExpires.Name = "m_dtDHCPLeaseExpires";
            this.m_dtDHCPLeaseExpires.ReadOnly = true;
            this.m_dtDHCPLeaseExpires.Size = new System.Drawing.Size(154, 22);
            this.m_dtDHCPLeaseExpires.TabIndex = 71;
            this.m_dtDHCPLeaseExpires.TabStop = false;
            this.m_dtDHCPLeaseExpires.TextInputManager = null;
            // 
            // m_lblIPv4LeaseExpires
            // 
            this.m_lblIPv4LeaseExpires.AvsRegistrationName = null;
            this.m_lblIPv4LeaseExpires.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblIPv4LeaseExpires.ControlIDString = "IPv4LeaseExpiresLabel";
            this.m_lblIPv4LeaseExpires.DisplayState = DisplayState.Unsupported;
            this.m_lblIPv4LeaseExpires.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblIPv4LeaseExpires.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblIPv4LeaseExpires.Location = new System.Drawing.Point(12, 85);
            this.m_lblIPv4LeaseExpires.Name = "m_lblIPv4LeaseExpires";
            this.m_lblIPv4LeaseExpires.Size = new System.Drawing.Size(88, 22);
            this.m_lblIPv4LeaseExpires.TabIndex = 55;
            this.m_lblIPv4LeaseExpires.Text = "Lease Expires";
            // 
            // m_dtDHCPLeaseObtained
            // 
            this.m_dtDHCPLeaseObtained.AvsRegistrationName = null;
            this.m_dtDHCPLeaseObtained.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_dtDHCPLeaseObtained.ControlIDString = "DHCPLeaseObtained";
            this.m_dtDHCPLeaseObtained.DisplayState = DisplayState.Unsupported;
            this.m_dtDHCPLeaseObtained.Label = this.m_lblIPv4LeaseObtained;
            this.m_dtDHCPLeaseObtained.Location = new System.Drawing.Point(155, 59);
            this.m_dtDHCPLeaseObtained.Multiline = true;
            this.m_dtDHCPLeaseObtained.Name = "m_dtDHCPLeaseObtained";
            this.m_dtDHCPLeaseObtained.ReadOnly = true;
            this.m_dtDHCPLeaseObtained.Size = new System.Drawing.Size(154, 22);
            this.m_dtDHCPLeaseObtained.TabIndex = 58;
            this.m_dtDHCPLeaseObtained.TabStop = false;
            this.m_dtDHCPLeaseObtained.TextInputManager = null;
            // 
            // m_lblIPv4LeaseObtained
            // 
            this.m_lblIPv4LeaseObtained.AvsRegistrationName = null;
            this.m_lblIPv4LeaseObtained.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblIPv4LeaseObtained.ControlIDString = "a200CompUILabel5";
            this.m_lblIPv4LeaseObtained.DisplayState = DisplayState.Unsupported;
            this.m_lblIPv4LeaseObtained.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblIPv4LeaseObtained.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblIPv4LeaseObtained.Location = new System.Drawing.Point(12, 59);
            this.m_lblIPv4LeaseObtained.Name = "m_lblIPv4LeaseObtained";
            this.m_lblIPv4LeaseObtained.Size = new System.Drawing.Size(98, 22);
            this.m_lblIPv4LeaseObtained.TabIndex = 73;
            this.m_lblIPv4LeaseObtained.Text = "Lease Obtained";
            // 
            // m_cbDhcp
            // 
            this.m_cbDhcp.AvsRegistrationName = null;
            this.m_cbDhcp.ControlIDString = "DHCP";
            this.m_cbDhcp.DisplayState = DisplayState.Unsupported;
            this.m_cbDhcp.DropDownHeight = 243;
            this.m_cbDhcp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDhcp.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_cbDhcp.FormattingEnabled = true;
            this.m_cbDhcp.Label = this.m_lblDHCP;
            this.m_cbDhcp.Location = new System.Drawing.Point(155, 6);
            this.m_cbDhcp.Name = "m_cbDhcp";
            this.m_cbDhcp.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbDhcp.Size = new System.Drawing.Size(154, 23);
            this.m_cbDhcp.TabIndex = 51;
            this.m_cbDhcp.SelectionChangeCommitted += new EventHandler(this.m_cbDhcp_SelectionChangeCommitted);
            // 
            // m_lblDHCP
            // 
            this.m_lblDHCP.AvsRegistrationName = null;
            this.m_lblDHCP.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.m_lblDHCP.ControlIDString = "DHCPLabel";
            this.m_lblDHCP.DisplayState = DisplayState.Unsupported;
            this.m_lblDHCP.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDHCP.ForeColor = System.Drawing.Color.FromArgb(((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.m_lblDHCP.Location = new System.Drawing.Point(4, 6);
            this.m_lblDHCP.Name = "m_lblDHCP";
            this.m_lblDHCP.Size = new System.Drawing.Size(88, 19);
            this.m_lblDHCP.TabIndex = 50;
            this.m_lblDHCP.Text = "DHCP";
            // 
            // IPConfig
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int) (((byte) (242)))), ((int) (((byte) (242)))), ((int) (((byte) (242)))));
            this.Controls.Add(this.m_pnlDHCP);
            this.Controls.Add(this.m_pnlLinkLocalIPV6Address);
            this.Controls.Add(this.m_pnlDefaultGetway);
            this.Controls.Add(this.m_pnlGlobalIPV6Address);
            this.Controls.Add(this.m_gpIPV4);
            this.Name = "IPConfig";
            this.Size = new System.Drawing.Size(1089, 619);
            this.m_pnlGlobalIPV6Address.ResumeLayout(false);
            this.m_pnlLinkLocalIPV6Address.ResumeLayout(false);
            this.m_pnlDefaultGetway.ResumeLayout(false);
            this.m_pnlDHCP.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
