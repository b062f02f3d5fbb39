/*
 * Binds a port settings page to an Ethernet port page model. It shows the MAC address, one IPv4 or
 * IPv6 address panel and two VLAN groups, and writes user changes back to the model.
 * OnInitializeView fetches and requests the port and RSC page models, gathers services, then fills
 * the controls and attaches virtual keyboards. Each ModelChanged event repeats the fill: the combo
 * item lists are rebuilt, then each model value and display state is copied onto its control.
 * Combo choices reach the model through SelectionChangeCommitted handlers and typed text through
 * validation callbacks, with model exceptions passed to ClientExceptionHandler.
 */
namespace Ralsanex.Protocol.A300.Ethernet.Features.Port
{
	using Ralsanex.Kernos;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.TextInput;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Protocol.Design.Presentation;
	using Ralsanex.Protocol.Design.UI;
	using Ralsanex.Protocol.Port.Presentation;
	using Ralsanex.Protocol.Rsc.Presentation;
	using Ralsanex.Protocol.Services.UI;
    using Ralsanex.Protocol.Services.UI.Controls;
    using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using Convert = System.Convert;

	using Integer =  System.Int32;

	/// <summary>
	/// Network page.
	/// </summary>
	public partial class NetworkPage : ProtocolPage
	{
        /// <summary>
        /// Separator used to split, join and trim IPv6 groups when the global address is cut into
        /// halves and put back together.
        /// </summary>
        private const string COLON_SEPRATOR = ":";

		/// <summary>
		/// Holds the preset settings.
		/// </summary>
		private IPresetSettings m_presetSettings;

		/// <summary>
		/// Version 4
		/// </summary>
		private bool m_ipVersionV4;

		/// <summary>
		/// Preset list for the first-half editor. Because it is static, every NetworkPage instance
		/// shares it. ValidateIpv6GlobalAddressFirstHalf appends each new accepted value and keeps
		/// the list at no more than ten entries.
		/// </summary>
		static private ITextInputPresets ipv6GlobalAddressFirstHalfPresets = new TextInputPresets(1);

		/// <summary>
		/// Null until OnInitializeView assigns it. Every refresh, handler and validator reads it,
		/// and Dispose uses the null check so the models are released only once.
		/// </summary>
		private EthernetPortPageModel m_portPageModel;

		/// <summary>
		/// Created in OnInitializeView around ClientExceptionHandler; most text validators below
		/// hand their work to it.
		/// </summary>
		private VirtualKBValidator m_virtualKbValidator;

		/// <summary>
		/// Used by LoadStrings for titles and by the prefix mask validator for its error texts.
		/// </summary>
		private IGlobalizationServices m_globalizationServices;

		/// <summary>
		/// Read only for the DTS and connection status that can force the IPv4 address box to
		/// read-only.
		/// </summary>
		private RscPageModel m_rscPageModel;

		/// <summary>
		/// Constructor where native layout class handler is created.
		/// </summary>
		public NetworkPage() : base()
		{
			// Only builds the designer controls. The page models are not fetched yet, so nothing
			// here may touch them.
			InitializeComponent();
		}

		#region Protocol Framework Overrides

		/// <summary>
		/// Register all controls for automation.
		/// </summary>
		protected override void RegisterControlsForAutomation()
		{
			// Edit boxes, combos and read-only boxes are registered for automation; labels,
			// separators and panels are not. The base registration runs after all of them.
			RegisterControl(m_txtMacAddress); 
			RegisterControl(m_cbDHCP);
			RegisterControl(m_editIPAddress);
			RegisterControl(m_editSubnetMask);
		    RegisterControl(m_cbDefaultGateway);
			RegisterControl(m_editDefaultGateway);
			RegisterControl(m_txtDHCPSerAdd);
			RegisterControl(m_dtDHCPLeaseObtained);
			RegisterControl(m_dtDHCPLeaseExpires);
			RegisterControl(m_txtGlobalStatus);
			RegisterControl(m_txtLinkStatus);
			RegisterControl(m_editIpv6PrefixMask);
			RegisterControl(m_editIpv6LinkAddress);
			RegisterControl(m_editIpv6GlobalAddress);
			RegisterControl(m_cbLinkMode);
			RegisterControl(m_cbIPv);
			RegisterControl(m_cbGlobalMode);
			RegisterControl(m_cbGlobalInterfaceId);
			RegisterControl(m_editIpv6GlobalAddressFirstHalf);
			RegisterControl(m_editIpv6GlobalAddressSecondHalf);
			RegisterControl(m_cbMode);
			RegisterControl(m_txtStatus);
			RegisterControl(m_editDefaultGatewayAddress); 
			RegisterControl(m_cbVlan1Drop);
			RegisterControl(m_cbVlan1Priority);
			RegisterControl(m_cbVlan1Type);
			RegisterControl(m_cbVlan2Drop);
			RegisterControl(m_cbVlan2Priority);
			RegisterControl(m_cbVlan2Type);
			RegisterControl(m_cbVlanMode);
			RegisterControl(m_txtVlan1Id);
			RegisterControl(m_txtVlan2Id);
			base.RegisterControlsForAutomation();
		}

		/// <summary>
		/// Register event delegates.
		/// </summary>
		protected override void RegisterForEvents()
		{
			// Invalidate followed by Update repaints the page at once, before the model
			// subscription starts.
			Invalidate();
			Update();
			// From here on each ModelChanged reloads every control. m_portPageModel must already
			// be set, which OnInitializeView does.
			m_portPageModel.ModelChanged += new EventHandler(m_portPageModel_ModelChanged); 
		}

		/// <summary>
		/// Unregister event delegates.
		/// </summary>
		protected override void UnregisterForEvents()
		{
			// Removing a fresh delegate works because delegates to the same method on the same
			// instance compare equal. Both page models are released in Dispose, balancing the
			// Request calls made in OnInitializeView.
			m_portPageModel.ModelChanged -= new EventHandler(m_portPageModel_ModelChanged); 
		}

		#endregion //Protocol Framework Overrides

		#region Events

		/// <summary>
		/// Model change event handler.
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">event args</param>
		private void m_portPageModel_ModelChanged(object sender, EventArgs e)
		{
			// Runs a full reload, so every combo list is rebuilt and every control reset from the
			// model, not just the value that changed.
			UpdateEthernetPortControls();
		}

		#endregion //Events

		#region Ethernet Port Methods.

		/// <summary>
		/// Update all the Ethernet port elements.
		/// </summary>
		private void UpdateEthernetPortControls()
		{
			// Lists are loaded before selections are set, because SelectedIndex and
			// SafeSelectedItem in SetEthernetPortControls refer to the items added here.
			LoadEthernetPortControls();
			SetEthernetPortControls();
		}

		/// <summary>
		/// Sets the link local and global controls depending on the value of ipaddress
		/// </summary>
		private void SetIpV6Control()
		{
			// Only the display states of the global address editors are adjusted here; their
			// values were already copied in SetEthernetPortControls.
			SetInterfaceIdValue();
		}

		/// <summary>
		/// Load the port controls.
		/// </summary>
		private void LoadEthernetPortControls()
		{
			// Clearing first keeps repeated refreshes from piling up duplicate items. Max goes in
			// at index 0 and Min at index 1, and SafeSelectedItem later matches the model's Value
			// string against these two entries.
			m_cbDHCP.Items.Clear();
			m_cbDHCP.Items.Add(m_portPageModel.DHCPStatus.Max);
			m_cbDHCP.Items.Add(m_portPageModel.DHCPStatus.Min);

			// The IPv4 gateway mode combo uses the same two-entry Max then Min pattern as the DHCP
			// combo.
			m_cbDefaultGateway.Items.Clear();
			m_cbDefaultGateway.Items.Add(m_portPageModel.GatewayStatus.Max);
			m_cbDefaultGateway.Items.Add(m_portPageModel.GatewayStatus.Min);

			// Combo positions match the positions in the model's item list, which the handlers
			// rely on when they copy SelectedIndex straight back to the model.
			m_cbIPv.FillFromList(m_portPageModel.IPVersion.Items);

			m_cbLinkMode.FillFromList(m_portPageModel.LinkLocalMode.Items);
			m_cbGlobalMode.FillFromList(m_portPageModel.GlobalMode.Items);

            // The interface ID combo holds the same Max then Min pair, read back as a string by
            // its handler.
            m_cbGlobalInterfaceId.Items.Clear();
            m_cbGlobalInterfaceId.Items.Add(m_portPageModel.InterfaceIDStatus.Max);
            m_cbGlobalInterfaceId.Items.Add(m_portPageModel.InterfaceIDStatus.Min);

			m_cbMode.FillFromList(m_portPageModel.DefaultGatewayAddressMode.Items);

			// The VLAN combo gets an extra leading None entry that shifts every stacked VLAN item
			// up by one. For example, model items A and B become None, A, B at combo indexes 0, 1
			// and 2.
			ReadOnlyCollection<string> stackedVlanItems = m_portPageModel.StackedVlan.Items;
			List<string> allCombosItems = new List<string>{ m_portPageModel.StringLoader.None };

			for (Integer i = 0; i < stackedVlanItems.Count; i++)
			{
				allCombosItems.Add(stackedVlanItems[i]);
			}
			m_cbVlanMode.FillFromList(new ReadOnlyCollection<string>(allCombosItems));

			// Type and priority combos are filled straight from the model lists, so their indexes
			// line up with the model's SelectedIndex.
			m_cbVlan1Type.FillFromList(m_portPageModel.Vlan1Type.Items);

			m_cbVlan1Priority.FillFromList(m_portPageModel.Vlan1Priority.Items);

			m_cbVlan2Type.FillFromList(m_portPageModel.Vlan2Type.Items);

			m_cbVlan2Priority.FillFromList(m_portPageModel.Vlan2Priority.Items);

			// Drop eligible combos use the Max then Min pair, like the DHCP combo.
			m_cbVlan1Drop.Items.Clear();
			m_cbVlan1Drop.Items.Add(m_portPageModel.Vlan1EligibleBitStatus.Max);
			m_cbVlan1Drop.Items.Add(m_portPageModel.Vlan1EligibleBitStatus.Min);

			m_cbVlan2Drop.Items.Clear();
			m_cbVlan2Drop.Items.Add(m_portPageModel.Vlan2EligibleBitStatus.Max);
			m_cbVlan2Drop.Items.Add(m_portPageModel.Vlan2EligibleBitStatus.Min);
		}

		/// <summary>
		/// Sets the port controls appearance based on the
		/// values provided by port page model.
		/// </summary>
		private void SetEthernetPortControls()
		{
			// On each control the display state is set before the value, the pattern used
			// throughout this method.
			m_cbIPv.DisplayState = (DisplayState)m_portPageModel.IPVersion.DisplayState;
			m_cbIPv.SelectedIndex = m_portPageModel.IPVersion.SelectedIndex;

			// The MAC box is always made read-only here, whatever the model reports for it.
			m_txtMacAddress.DisplayState = DisplayState.ReadOnly;
			m_txtMacAddress.Text = m_portPageModel.MacAddress.Value;

			// Index 0 means IPv4. Any other index swaps in the IPv6 panel.
			m_ipVersionV4 = (m_portPageModel.IPVersion.SelectedIndex == 0);
			ShowIPAddressControl(m_ipVersionV4);

			// Only index 1 fills the IPv6 fields; every other index, including 0, fills the IPv4
			// fields. The controls on the other panel keep whatever they showed before.
			if (m_portPageModel.IPVersion.SelectedIndex != 1)
			{
				m_cbDefaultGateway.DisplayState = (DisplayState)m_portPageModel.GatewayStatus.DisplayState;
				// SafeSelectedItem takes the model's Value string, which is expected to be one of
				// the Max or Min entries loaded earlier.
				m_cbDefaultGateway.SafeSelectedItem = m_portPageModel.GatewayStatus.Value;

				// When both the DTS status and the connection status are true, the IP address is
				// read-only regardless of the model's own display state for it.
				if ((m_rscPageModel.InterfaceLoader.RscViewConfigurationInstance.DTSStatus == true) && (m_rscPageModel.InterfaceLoader.RscViewStatisticInstance.ConnectionStatus == true))
				{
					m_editIPAddress.DisplayState = DisplayState.ReadOnly;
				}
				else
				{
					m_editIPAddress.DisplayState = (DisplayState)m_portPageModel.IpAddress.DisplayState;
				}

				m_editIPAddress.Text = m_portPageModel.IpAddress.Value;

				// The DHCP combo is set after the address so both reflect the same model snapshot.
				m_cbDHCP.DisplayState = (DisplayState)m_portPageModel.DHCPStatus.DisplayState;
				m_cbDHCP.SafeSelectedItem = m_portPageModel.DHCPStatus.Value;

				m_editSubnetMask.DisplayState = (DisplayState)m_portPageModel.SubnetMask.DisplayState;
				m_editSubnetMask.Text = m_portPageModel.SubnetMask.Value;

				m_txtDHCPSerAdd.DisplayState = (DisplayState)m_portPageModel.DhcpServerAddress.DisplayState;
				m_txtDHCPSerAdd.Text = m_portPageModel.DhcpServerAddress.Value;

				m_editDefaultGateway.DisplayState = (DisplayState)m_portPageModel.GatewayAddress.DisplayState;
				m_editDefaultGateway.Text = m_portPageModel.GatewayAddress.Value;

				m_dtDHCPLeaseObtained.DisplayState = (DisplayState)m_portPageModel.DhcpLeaseObtainedTyped.DisplayState;
				// The typed lease times are shown through their ToString output.
				m_dtDHCPLeaseObtained.Text = m_portPageModel.DhcpLeaseObtainedTyped.Value.ToString();

				m_dtDHCPLeaseExpires.DisplayState = (DisplayState)m_portPageModel.DhcpLeaseExpiresTyped.DisplayState;
				m_dtDHCPLeaseExpires.Text = m_portPageModel.DhcpLeaseExpiresTyped.Value.ToString();
			}
			else
			{
				// IPv6 mode combos take the model's SelectedIndex directly, which matches because
				// the lists came from the same model items.
				m_cbLinkMode.DisplayState = (DisplayState)m_portPageModel.LinkLocalMode.DisplayState;
				m_cbLinkMode.SelectedIndex = m_portPageModel.LinkLocalMode.SelectedIndex;

				m_cbGlobalMode.DisplayState = (DisplayState)m_portPageModel.GlobalMode.DisplayState;
				m_cbGlobalMode.SelectedIndex = m_portPageModel.GlobalMode.SelectedIndex;

				m_cbGlobalInterfaceId.DisplayState = (DisplayState)m_portPageModel.InterfaceIDStatus.DisplayState;
				m_cbGlobalInterfaceId.SafeSelectedItem = m_portPageModel.InterfaceIDStatus.Value;

				m_editIpv6PrefixMask.DisplayState = (DisplayState)m_portPageModel.IPv6PrefixMaskAddress.DisplayState;
				m_editIpv6PrefixMask.Text = m_portPageModel.IPv6PrefixMaskAddress.Value;

				m_editIpv6LinkAddress.DisplayState = (DisplayState)m_portPageModel.IPv6LinkLocalAddress.DisplayState;
				m_editIpv6LinkAddress.Text = m_portPageModel.IPv6LinkLocalAddress.Value;

				m_editIpv6GlobalAddress.DisplayState = (DisplayState)m_portPageModel.IPv6GlobalAddress.DisplayState;
				m_editIpv6GlobalAddress.Text = m_portPageModel.IPv6GlobalAddress.Value;

				m_txtLinkStatus.DisplayState = (DisplayState)m_portPageModel.IPv6LinkLocalAddressStatus.DisplayState;
				// Status values are turned into display strings by the string loader, keyed by
				// their ToString text.
				m_txtLinkStatus.Text = m_portPageModel.StringLoader.GetAddressStatusItem(m_portPageModel.IPv6LinkLocalAddressStatus.Value.ToString());

				m_txtGlobalStatus.DisplayState = (DisplayState)m_portPageModel.IPv6GlobalAddressStatus.DisplayState;
				m_txtGlobalStatus.Text = m_portPageModel.StringLoader.GetAddressStatusItem(m_portPageModel.IPv6GlobalAddressStatus.Value.ToString());

				m_editDefaultGatewayAddress.DisplayState = (DisplayState)m_portPageModel.DefaultGatewayAddress.DisplayState;
				m_editDefaultGatewayAddress.Text =  m_portPageModel.DefaultGatewayAddress.Value;

				m_cbMode.DisplayState = (DisplayState)m_portPageModel.DefaultGatewayAddressMode.DisplayState;
				m_cbMode.SelectedIndex = m_portPageModel.DefaultGatewayAddressMode.SelectedIndex;

				m_txtStatus.DisplayState = (DisplayState)m_portPageModel.IPv6DefaultGatewayStatus.DisplayState;
				m_txtStatus.Text = m_portPageModel.StringLoader.GetDefaultGatewayStatusItem(m_portPageModel.IPv6DefaultGatewayStatus.Value.ToString());

				// The two half editors are filled only when interface ID coupling is on. Otherwise
				// they keep their earlier text.
				if (m_portPageModel.InterfaceIDStatusTyped.Value)
				{
					string ipAddress = (string)(m_portPageModel.IPv6GlobalAddress.Value);
					string firsthalf = "";
					string secondhalf = "";

					// The stored global address is cut into its eight groups, a compressed form
					// such as "fe80::1" expanded first, and rebuilt as two four-group halves, for
					// example "2001:db8:0:1:2:3:4:5" gives "2001:db8:0:1" and "2:3:4:5".
					string[] fields = Ping.IPConfig.SplitIpv6Groups(ipAddress);

					// The loops read fields 0 to 7. The split must return at least eight entries,
					// or an IndexOutOfRangeException propagates out of the refresh.
					for (int i = 0; i < 4; i++)
					{
						firsthalf += fields[i] + COLON_SEPRATOR;
					}

					for (int j = 4; j < 8; j++)
					{
						secondhalf += fields[j] + COLON_SEPRATOR;
					}

					// Each loop leaves a trailing colon, as in "2001:db8:0:1:", which TrimEnd
					// removes.
					m_editIpv6GlobalAddressFirstHalf.Text = firsthalf.TrimEnd(COLON_SEPRATOR.ToCharArray());
					m_editIpv6GlobalAddressSecondHalf.Text = secondhalf.TrimEnd(COLON_SEPRATOR.ToCharArray());
				}

				// Runs after the values are set, so the global address editors end up with their
				// final display states.
				SetIpV6Control();
			}

			// When VLAN status is off, the VLAN combo shows None at index 0. When it is on, the
			// stacked VLAN index is shifted by one, so model index 1 selects combo index 2.
			m_cbVlanMode.DisplayState = (DisplayState)m_portPageModel.VlanStatus.DisplayState;
			if (m_portPageModel.VlanStatusTyped.Value)
			{
				m_cbVlanMode.SelectedIndex = (m_portPageModel.StackedVlan.SelectedIndex + 1);
			}
			else
			{
				m_cbVlanMode.SelectedIndex = 0;
			}

			// The VLAN fields are refreshed whatever the IP version.
			m_txtVlan1Id.DisplayState = (DisplayState)m_portPageModel.Vlan1Id.DisplayState;
			m_txtVlan1Id.Text = m_portPageModel.Vlan1Id.Value;

			m_cbVlan1Priority.DisplayState = (DisplayState)m_portPageModel.Vlan1Priority.DisplayState;
			m_cbVlan1Priority.SelectedIndex = m_portPageModel.Vlan1Priority.SelectedIndex;

			m_cbVlan1Type.DisplayState = (DisplayState)m_portPageModel.Vlan1Type.DisplayState;
			m_cbVlan1Type.SelectedIndex = m_portPageModel.Vlan1Type.SelectedIndex;

			m_cbVlan1Drop.DisplayState = (DisplayState)m_portPageModel.Vlan1EligibleBitStatus.DisplayState;
			m_cbVlan1Drop.SafeSelectedItem = m_portPageModel.Vlan1EligibleBitStatus.Value;

			m_txtVlan2Id.DisplayState = (DisplayState)m_portPageModel.Vlan2Id.DisplayState;
			m_txtVlan2Id.Text = m_portPageModel.Vlan2Id.Value;

			m_cbVlan2Priority.DisplayState = (DisplayState)m_portPageModel.Vlan2Priority.DisplayState;
			m_cbVlan2Priority.SelectedIndex = m_portPageModel.Vlan2Priority.SelectedIndex;

			m_cbVlan2Type.DisplayState = (DisplayState)m_portPageModel.Vlan2Type.DisplayState;
			m_cbVlan2Type.SelectedIndex = m_portPageModel.Vlan2Type.SelectedIndex;

			m_cbVlan2Drop.DisplayState = (DisplayState)m_portPageModel.Vlan2EligibleBitStatus.DisplayState;
			m_cbVlan2Drop.SafeSelectedItem = m_portPageModel.Vlan2EligibleBitStatus.Value;
		}

		/// <summary>
		/// Load the language specific strings to the controls.
		/// </summary>
		protected override void LoadStrings()
		{
			// Group box and separator titles come from the globalization service, while most field
			// labels come from the model's Label texts.
			m_gbIP.Text = m_globalizationServices.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Title.Ip");
			m_cbDefaultGateway.LabelText = m_portPageModel.StringLoader.AddressMode;
			m_cbDHCP.LabelText = m_portPageModel.DHCPStatus.Label;
			m_gbMacAddress.Text = m_globalizationServices.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.Title.Mac");
			m_sepDefaultGateway.Text = m_globalizationServices.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.DefaultGateway");
			// Both the IPv4 and IPv6 gateway separators use the same string key.
			m_sepIpv4DegaultGateway.Text = m_globalizationServices.GetString(LanguageInterfaceSetup.ID, "InterfaceSetup.DefaultGateway");

			m_txtMacAddress.LabelText = m_portPageModel.MacAddress.Label;
			m_editIPAddress.LabelText = m_portPageModel.IpAddress.Label;
			m_editSubnetMask.LabelText = m_portPageModel.SubnetMask.Label;
			m_editDefaultGateway.LabelText = m_portPageModel.StringLoader.Address;
			m_txtDHCPSerAdd.LabelText = m_portPageModel.DhcpServerAddress.Label; 
			m_dtDHCPLeaseObtained.LabelText = m_portPageModel.DhcpLeaseObtainedTyped.Label;
			m_dtDHCPLeaseExpires.LabelText = m_portPageModel.DhcpLeaseExpiresTyped.Label;

			m_cbIPv.LabelText = m_portPageModel.IPVersion.Label;
			m_cbLinkMode.LabelText = m_portPageModel.LinkLocalMode.Label;
			m_cbGlobalMode.LabelText = m_portPageModel.GlobalMode.Label;
            m_cbGlobalInterfaceId.LabelText = m_portPageModel.InterfaceIDStatus.Label;
			m_sepLinkLocal.Text = m_portPageModel.StringLoader.LinkLocalAddress;
			m_sepGlobal.Text = m_portPageModel.StringLoader.GlobalAddress;
			m_editIpv6PrefixMask.LabelText = m_portPageModel.IPv6PrefixMaskAddress.Label;
			m_editIpv6LinkAddress.LabelText = m_portPageModel.IPv6LinkLocalAddress.Label;
			m_editIpv6GlobalAddress.LabelText = m_portPageModel.IPv6GlobalAddress.Label;
			// Only the first-half editor gets a label text. In the designer, the second half, the
			// first half and the full address box all share one label control.
			m_editIpv6GlobalAddressFirstHalf.LabelText = m_portPageModel.StringLoader.Address;

            m_editDefaultGatewayAddress.LabelText = m_portPageModel.StringLoader.Address;
            m_cbMode.LabelText = m_portPageModel.StringLoader.AddressMode;

			// VLAN group titles come from the Ethernet design string table rather than the
			// interface setup table.
			m_gpVlan1.Text = m_globalizationServices.GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.Vlan.Vlan1Title"); 
			m_gpVlan2.Text = m_globalizationServices.GetString(LanguageDesign_Ethernet.ID, "Design.Ethernet.Vlan.Vlan2Title"); 
			m_cbVlan1Drop.LabelText = m_portPageModel.Vlan1EligibleBitStatus.Label;
			m_cbVlan1Priority.LabelText = m_portPageModel.Vlan1Priority.Label;
			m_cbVlan1Type.LabelText = m_portPageModel.Vlan1Type.Label;

			m_cbVlan2Drop.LabelText = m_portPageModel.Vlan2EligibleBitStatus.Label;
			m_cbVlan2Priority.LabelText = m_portPageModel.Vlan2Priority.Label;
			m_cbVlan2Type.LabelText = m_portPageModel.Vlan2Type.Label;
			m_cbVlanMode.LabelText = m_portPageModel.StackedVlan.Label;

			m_txtVlan1Id.LabelText = m_portPageModel.Vlan1Id.Label;
			m_txtVlan2Id.LabelText = m_portPageModel.Vlan2Id.Label;
		}

        /// <summary>
        /// Shows the IP4 or IPv6 control.
        /// </summary>
        /// <param name="m_ipv4selected">true when IPv4 is selected</param>
        private void ShowIPAddressControl(bool m_ipv4selected)
        {
            // The unused panel is taken out of the IP group box and the other one is added at (1,
            // 40), just below the IP version combo, which spans y 15 to 38. A control has only one
            // parent, so the first Add moves the panel off the page where the designer placed it.
            if (m_ipv4selected == false)
            {
                m_gbIP.Controls.Remove(m_pnlIpV4);
                m_gbIP.Controls.Add(m_pnlIpV6);
                m_pnlIpV6.Location = new Point(1, 40);
            }
            else
            {
                m_gbIP.Controls.Remove(m_pnlIpV6);
                m_gbIP.Controls.Add(m_pnlIpV4);
                m_pnlIpV4.Location = new Point(1, 40);
            }
        }

		#endregion // Ethernet Port Methods.

		#region Validation Exception Handlers

		#region Ipv4

		/// <summary>
		/// Validates the subnet mask.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="textInputValidationArgs">Retrieves the subnetmask entered by the user</param>
		private void ValidateSubnetMask(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// The preset list is copied into a local because a property can't be passed by ref. A
			// replacement list set by the validator is not stored back into m_presetSettings.
			ITextInputPresets presets = m_presetSettings.SubnetMaskPresets;
			m_virtualKbValidator.ValidateInputValue(m_portPageModel.SubnetMask, ref textInputValidationArgs, ref presets); 
		}

		/// <summary>
		/// Validates the IP address.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="textInputValidationArgs">Retrieves the IP address entered by the user</param>
		private void ValidateIpAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// Same pattern as the subnet mask, using the IPv4 address presets and the IpAddress
			// model value.
			ITextInputPresets presets = m_presetSettings.Ipv4AddressPresets;
			m_virtualKbValidator.ValidateInputValue(m_portPageModel.IpAddress, ref textInputValidationArgs, ref presets);
		}

        #endregion Ipv4

        #region Ipv6

        #region Link

        /// <summary>
        /// Validates the ipv6 link local address.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="textInputValidationArgs">Retrieves the ipv6 link local address by the user</param>
        private void ValidateIpv6LinkAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Uses the link-local preset list and writes through the IPv6 link-local model value.
            ITextInputPresets presets = m_presetSettings.Ipv6LinkAddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.IPv6LinkLocalAddress, ref textInputValidationArgs, ref presets);
        }

        #endregion Link

        #region Global

        /// <summary>
        /// Validates the ipv6 global address.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="textInputValidationArgs">Retrieves the ipv6 global address entered by the user</param>
        private void ValidateIpv6GlobalAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Handles the full global address box; the first-half editor has its own validator
            // below.
            ITextInputPresets presets = m_presetSettings.Ipv6GlobalAddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.IPv6GlobalAddress, ref textInputValidationArgs, ref presets);
        }

        /// <summary>
        /// Validates the ipv6 Prefix length.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="textInputValidationArgs">Retrieves the Prefix Length entered by the user</param>
        private void ValidateIpv6PrefixMask(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            try
            {
                // The model setter is the validation: IsValid becomes true only if the setter
                // returns without throwing.
                m_portPageModel.IPv6PrefixMaskAddress.Value = textInputValidationArgs.EnteredValue;
                textInputValidationArgs.IsValid = true;
            }
            catch (COMException)
            {
                // A COMException and any other exception both show the same invalid prefix mask
                // message, and IsValid is not set to true.
                ClientExceptionHandler.Handle(m_globalizationServices.GetString(LanguageDesign.ID, "Design.ArgumentException.InvalidPrefixMask"), m_globalizationServices.GetString(LanguageDesign.ID, "Design.InvalidValue"));
            }
            catch (Exception)
            {
                ClientExceptionHandler.Handle(m_globalizationServices.GetString(LanguageDesign.ID, "Design.ArgumentException.InvalidPrefixMask"), m_globalizationServices.GetString(LanguageDesign.ID, "Design.InvalidValue"));
            }
        }

        /// <summary>
        /// Validates the ipv6 global address first half.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="textInputValidationArgs">Retrieves the  first half of the ipv6 global address entered by the user</param>
        private void ValidateIpv6GlobalAddressFirstHalf(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            try
            {
                // The model receives the full address: the entered first half joined to the
                // current second-half text. For example, "2001:db8:0:1" and "2:3:4:5" give
                // "2001:db8:0:1:2:3:4:5".
                m_portPageModel.IPv6GlobalAddress.Value = textInputValidationArgs.EnteredValue + COLON_SEPRATOR + m_editIpv6GlobalAddressSecondHalf.Text;
                textInputValidationArgs.IsValid = true;
                bool isCatchUp = false;
                // The check uses string Equals, so it is exact and case-sensitive. "2001:DB8:0:1"
                // and "2001:db8:0:1" are stored as separate presets.
                foreach (TextInputPreset item in ipv6GlobalAddressFirstHalfPresets)
                {
                    if (textInputValidationArgs.EnteredValue.Equals(item.StringValue))
                    {
                        isCatchUp = true;
                        break;
                    }
                }

                if (isCatchUp == false)
                {
                    // When the list holds ten or more entries, the oldest one at index 0 is
                    // dropped before the new value is appended. With ten entries, adding a new
                    // value leaves ten.
                    if (ipv6GlobalAddressFirstHalfPresets.Count >= 10)
                    {
                        ipv6GlobalAddressFirstHalfPresets.RemoveAt(0);
                    }
                    ipv6GlobalAddressFirstHalfPresets.Add(new TextInputPreset(textInputValidationArgs.EnteredValue));
                }
            }
            catch (Exception exception)
            {
                // If the setter throws, nothing is added to the presets and the error is reported
                // with the global address Min and Max.
                ClientExceptionHandler.Handle(exception, m_portPageModel.IPv6GlobalAddress.Min, m_portPageModel.IPv6GlobalAddress.Max);
            }
        }

        #endregion Global

        #region Default Gateway

        /// <summary>
        /// Validates the default gateway address.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="textInputValidationArgs">Retrieves the default gateway address entered by the user </param>
        private void ValidateDefaultGatewayAddress(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Covers the IPv6 default gateway box. ValidateDefaultGateway below covers the IPv4
            // gateway box.
            ITextInputPresets presets = m_presetSettings.DefaultGatewayAddressPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.DefaultGatewayAddress, ref textInputValidationArgs, ref presets);
        }

        /// <summary>
        /// Validates the default gateway.
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="textInputValidationArgs">Retrieves the default gateway entered by the user</param>
        private void ValidateDefaultGateway(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Writes through GatewayAddress, the same model value SetEthernetPortControls shows in
            // the IPv4 gateway box.
            ITextInputPresets presets = m_presetSettings.DefaultGatewayPresets;
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.GatewayAddress, ref textInputValidationArgs, ref presets);
        }

        #endregion Default Gateway

        #endregion Ipv6

        #region VLAN

        #region VLAN1
        /// <summary>
        /// Validates the Vlan1 ID.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="textInputValidationArgs">Retrieves the Vlan1 id entered by the user</param>
        private void ValidateVlan1Id(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // VLAN IDs pass no preset list, matching the integer input managers created for them.
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.Vlan1Id, ref textInputValidationArgs);
        }

        #endregion VLAN1

        #region VLAN2

        /// <summary>
        /// Validates The Vlan2 Id.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="textInputValidationArgs">Retrieves the Vlan2 id entered by the user</param>
        private void ValidateVlan2Id(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKbValidator.ValidateInputValue(m_portPageModel.Vlan2Id, ref textInputValidationArgs);
        }

        #endregion VLAN2

        #endregion VLAN

		#endregion //Validation Exception Handlers

		#region Virtual Keyboard

		/// <summary>
		/// Sets the virtual keyboard for the controls.
		/// </summary>
		private void SetVirtualKeyboard()
		{
			// One factory builds every input manager. Each binds the model's Min, Max and label, a
			// preset list and one of the validation callbacks above. It must run after
			// OnInitializeView has set the models and preset settings.
			VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();

			#region Ipv4

			// IPv4 boxes get IP address managers; the IPv6 boxes below get IPv6 managers.
			m_editSubnetMask.TextInputManager = virtualKeyboardFactory.CreateIpAddressTextInputManager(m_portPageModel.SubnetMask.Min, m_portPageModel.SubnetMask.Max, m_portPageModel.SubnetMask.Label, m_presetSettings.SubnetMaskPresets, new TextInputValidationMethod(ValidateSubnetMask));
			m_editIPAddress.TextInputManager = virtualKeyboardFactory.CreateIpAddressTextInputManager(m_portPageModel.IpAddress.Min, m_portPageModel.IpAddress.Max, m_portPageModel.IpAddress.Label, m_presetSettings.Ipv4AddressPresets, new TextInputValidationMethod(ValidateIpAddress));

			#endregion Ipv4

			#region Ipv6

			#region Default Gateway

			// The IPv4 gateway box uses the shared Address string as its label, not a model label.
			m_editDefaultGateway.TextInputManager = virtualKeyboardFactory.CreateIpAddressTextInputManager(m_portPageModel.GatewayAddress.Min, m_portPageModel.GatewayAddress.Max, m_portPageModel.StringLoader.Address, m_presetSettings.DefaultGatewayPresets, new TextInputValidationMethod(ValidateDefaultGateway));

			m_editIpv6LinkAddress.TextInputManager = virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.IPv6LinkLocalAddress.Min, m_portPageModel.IPv6LinkLocalAddress.Max, m_portPageModel.IPv6LinkLocalAddress.Label, m_presetSettings.Ipv6LinkAddressPresets, new TextInputValidationMethod(ValidateIpv6LinkAddress));

			m_editIpv6GlobalAddress.TextInputManager = virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.IPv6GlobalAddress.Min, m_portPageModel.IPv6GlobalAddress.Max, m_portPageModel.IPv6GlobalAddress.Label, m_presetSettings.Ipv6GlobalAddressPresets, new TextInputValidationMethod(ValidateIpv6GlobalAddress));

			// The prefix mask editor's callback writes directly to the model instead of using the
			// shared validator.
			m_editIpv6PrefixMask.TextInputManager = virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.IPv6PrefixMaskAddress.Min, m_portPageModel.IPv6PrefixMaskAddress.Max, m_portPageModel.IPv6PrefixMaskAddress.Label, m_presetSettings.Ipv6PrefixMaskPresets, new TextInputValidationMethod(ValidateIpv6PrefixMask));

			// Unlike the other editors, this one uses the static shared preset list, so values
			// remembered in one NetworkPage instance appear in every instance.
			m_editIpv6GlobalAddressFirstHalf.TextInputManager = virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.IPv6GlobalAddress.Min, m_portPageModel.IPv6GlobalAddress.Max, true, m_portPageModel.IPv6GlobalAddress.Label, ipv6GlobalAddressFirstHalfPresets, new TextInputValidationMethod(ValidateIpv6GlobalAddressFirstHalf));

			// The IPv6 gateway address uses the DefaultGatewayAddress model value and its own
			// preset list.
			m_editDefaultGatewayAddress.TextInputManager = virtualKeyboardFactory.CreateIpv6AddressTextInputManager(m_portPageModel.DefaultGatewayAddress.Min, m_portPageModel.DefaultGatewayAddress.Max, m_portPageModel.StringLoader.Address, m_presetSettings.DefaultGatewayAddressPresets, new TextInputValidationMethod(ValidateDefaultGatewayAddress));

			#endregion Default Gateway

			#endregion Ipv6

			#region VLAN

			#region VLAN1

			// Convert.ToInt32 turns the model's Min and Max into integer bounds. If either can't
			// be converted, the exception escapes OnInitializeView, since this runs last there.
			m_txtVlan1Id.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(
				MaskStrings.SevenDigitsMask, 
				Convert.ToInt32(m_portPageModel.Vlan1Id.Min), 
				Convert.ToInt32(m_portPageModel.Vlan1Id.Max), 
				m_portPageModel.Vlan1Id.Label, 
				new TextInputValidationMethod(ValidateVlan1Id));

			#endregion VLAN1

			#region VLAN2

			// Same integer setup as VLAN 1, bound to the VLAN 2 ID model value.
			m_txtVlan2Id.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(
				MaskStrings.SevenDigitsMask, 
				Convert.ToInt32(m_portPageModel.Vlan2Id.Min), 
				Convert.ToInt32(m_portPageModel.Vlan2Id.Max), 
				m_portPageModel.Vlan2Id.Label, 
				new TextInputValidationMethod(ValidateVlan2Id));

			#endregion VLAN2

			#endregion VLAN
		}

		#endregion // VirtualKeyboard

		#region Events Methods

		/// <summary>
		/// Dhcp selection changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbDHCP_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// The selected string is one of the Max or Min entries, and the model decides what
				// it means. On failure, the combo keeps showing the rejected choice until
				// SetEthernetPortControls next runs.
				m_portPageModel.DHCPStatus.Value = (string)m_cbDHCP.SelectedItem;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// Link local address selection changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbLinkMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// The combo index equals the model's item index, since the list was filled from
				// the same items.
				m_portPageModel.LinkLocalMode.SelectedIndex = m_cbLinkMode.SelectedIndex;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// Global address selection changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbGlobalMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_portPageModel.GlobalMode.SelectedIndex = m_cbGlobalMode.SelectedIndex;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// IPv selection changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbIPv_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// Changing the IP version only updates the model. The panel swap happens when the
				// controls are next refreshed.
				m_portPageModel.IPVersion.SelectedIndex = m_cbIPv.SelectedIndex;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// Global interface id selection changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbGlobalInterfaceId_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_portPageModel.InterfaceIDStatus.Value = (string)m_cbGlobalInterfaceId.SelectedItem;
			}
            catch (Exception exception)
            {
                ClientExceptionHandler.Handle(exception);
            }
			// Runs outside the try, so the global address editors are restyled from whatever value
			// the model now holds, even when the new choice was rejected.
			SetInterfaceIdValue();
		}

		/// <summary>
		/// Sets the display states of the full global address box and its two halves, which the
		/// designer places at the same position, (83, 112). The result depends on whether
		/// GlobalMode is at index 0 and on interface ID coupling.
		/// </summary>
		private void SetInterfaceIdValue()
		{
			// Coupling only matters at GlobalMode index 0. Any other mode makes both halves
			// editable and marks the shared address label Unapplicable.
			if (m_portPageModel.GlobalMode.SelectedIndex == 0)
			{
				DisplayState globalAddressValue = (DisplayState)m_portPageModel.IPv6GlobalAddress.DisplayState;
				if (m_portPageModel.InterfaceIDStatusTyped.Value)
				{
					// With coupling on, the full box is editable, the first half follows the
					// global address state, and the second half is read-only.
					m_editIpv6GlobalAddress.DisplayState = DisplayState.Editable;
					if (globalAddressValue == DisplayState.Unsupported)
					{
						m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Unsupported;
					}
					else
					{
						m_editIpv6GlobalAddressFirstHalf.DisplayState = globalAddressValue;
					}
					m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.ReadOnly;
				}
				else
				{
					// With coupling off, both halves start editable. An unsupported global address
					// then marks the shared label Unsupported; otherwise the first half takes the
					// global address state.
					m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Editable;
					m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Editable;
					if (globalAddressValue == DisplayState.Unsupported)
					{
						m_lblEditIpv6GlobalAddress.DisplayState = DisplayState.Unsupported;
					}
					else
					{
						m_editIpv6GlobalAddressFirstHalf.DisplayState = globalAddressValue;
					}
				}
			}
			else
			{
				m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Editable;
				m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Editable;
				m_lblEditIpv6GlobalAddress.DisplayState = DisplayState.Unapplicable;
			}
		}

		/// <summary>
		/// Gateway selection changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbDefaultGateway_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// Same string write-back as the DHCP handler, for the IPv4 gateway mode.
				m_portPageModel.GatewayStatus.Value = (string)m_cbDefaultGateway.SelectedItem;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// Mode selection changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// Index write-back for the IPv6 default gateway mode; the list order matches the
				// model's items.
				m_portPageModel.DefaultGatewayAddressMode.SelectedIndex = m_cbMode.SelectedIndex;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// VLAN changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbVlanMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// Combo index 0 is the leading None entry: it turns VLAN status off and leaves
				// StackedVlan unchanged. Any other index turns VLAN status on and selects the
				// stacked item one lower, so combo index 2 sets model index 1.
				Boolean selectedIndex = (m_cbVlanMode.SelectedIndex != 0);
				m_portPageModel.VlanStatusTyped.Value = selectedIndex;
				if (selectedIndex == true)
				{
					m_portPageModel.StackedVlan.SelectedIndex = m_cbVlanMode.SelectedIndex - 1;
				}
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// VLAN 1 Priority changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbVlan1Priority_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// Priority and type handlers copy the index straight across, since those lists
				// were filled from the model's items without an offset.
				m_portPageModel.Vlan1Priority.SelectedIndex = m_cbVlan1Priority.SelectedIndex;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// VLAN 2 priority changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbVlan2Priority_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_portPageModel.Vlan2Priority.SelectedIndex = m_cbVlan2Priority.SelectedIndex;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// VLAN 1 Type changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbVlan1Type_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_portPageModel.Vlan1Type.SelectedIndex = m_cbVlan1Type.SelectedIndex;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// VLAN 2 type changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbVlan2Type_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_portPageModel.Vlan2Type.SelectedIndex = m_cbVlan2Type.SelectedIndex;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// VLAN1 Drop bit selection changed event handler.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbVlan1Drop_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// Drop eligible combos hold the Max and Min strings, so the selected item is
				// written back as a string.
				m_portPageModel.Vlan1EligibleBitStatus.Value = (string)m_cbVlan1Drop.SelectedItem;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		/// <summary>
		/// VLAN2 drop bit selection changed event handler
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">Event Args</param>
		private void m_cbVlan2Drop_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_portPageModel.Vlan2EligibleBitStatus.Value = (string)m_cbVlan2Drop.SelectedItem;
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		#endregion // Events Methods

		#region Enabling and Disabling of Vlan Controls

		/// <summary>
		/// Enables the Vlan1 dependent controls.
		/// </summary>
		/// <param name="enable">It determines whether the control is to be enabled/disabled</param>
		private void EnableVlan1(bool enable)
		{
			// Only Enabled is changed; the DisplayState set during refresh is left as it is.
			m_txtVlan1Id.Enabled = enable;
			m_cbVlan1Drop.Enabled = enable;
			m_cbVlan1Priority.Enabled = enable;
			m_cbVlan1Type.Enabled = enable;
		}

		/// <summary>
		/// Enables the Vlan2 dependent controls
		/// </summary>
		/// <param name="enable">It determines whether the control is to be enabled/disabled</param>
		private void EnableVlan2(bool enable)
		{
			// Mirrors EnableVlan1 for the four VLAN 2 controls.
			m_txtVlan2Id.Enabled = enable;
			m_cbVlan2Drop.Enabled = enable;
			m_cbVlan2Priority.Enabled = enable;
			m_cbVlan2Type.Enabled = enable;
		}

		#endregion // Enabling and Disabling of Vlan Controls

		#region Protocol Framework Overrides

		/// <summary>
		/// Initialize the view.
		/// </summary>
		protected override void OnInitializeView()
		{
			// Both models come from the provider by type with the identifier 1 and are requested
			// here. Dispose later calls Release on each of them.
			m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
			m_rscPageModel = (RscPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(RscPageModel), 1));
			m_portPageModel.Request();
			m_rscPageModel.Request();
			// The models, validator and services are all set before base.OnInitializeView and the
			// first refresh, because LoadStrings, RegisterForEvents and the validators use them
			// without null checks.
			m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
			m_globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
			m_presetSettings = WorkContext.Services.GetService<IPresetSettings>();
			base.OnInitializeView(); 
			// The first fill runs here rather than waiting for ModelChanged. SetVirtualKeyboard
			// comes last because it reads the model's Min, Max and labels and the preset settings.
			UpdateEthernetPortControls(); 
			SetVirtualKeyboard();
		}

		#endregion //Protocol Framework Overrides
	}
}
