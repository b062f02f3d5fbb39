/*
 * Shows and edits the IP settings of the traffic stream that is currently selected, and switches
 * the page between an IPv4 layout and an IPv6 layout. On view initialization the page fetches two
 * page models from the provider and requests them, then reads the IP version from the port model,
 * builds the virtual keyboards and lays out the controls. After that, each ModelChanged event from
 * the stream model refills the combo boxes and reapplies the layout. Every read and write goes
 * through SelectedStream, which looks up the stream model's current selection at each call. Combo
 * box commits and keyboard validators write back into the stream model, and Dispose releases both
 * requested models.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Port.Presentation;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
	/// <summary>
	/// Keeps this page out of the designer toolbox; it is only created in code.
	/// </summary>
	[ToolboxItem(false)]
	public class IPConfigMultiStream : ProtocolPage
	{
		/// <summary>
		/// Static, so one list is shared by every instance of this page and entries added by
		/// ValidateIpv6GlobalAddressFirstHalf stay offered on later pages. That method drops the
		/// first entry before adding whenever the list holds ten or more.
		/// </summary>
		static readonly ITextInputPresets ipv6GlobalAddressFirstHalfPresets = new TextInputPresets(1);
		// This is being used
		EIpVersion m_ipVersion;
		// Hold a reference to the Pagemodel's got from the container
		EtherSamMacIpUdpPageModel m_etherSamMacIpUdpPageModelLR;

		/// <summary>
		/// Supplies the IP version and the default gateway address label; released together with
		/// the stream model in Dispose.
		/// </summary>
		EthernetPortPageModel m_portPageModel;
	    /// <summary>
	    /// Preset lists from the work context services, handed to the keyboards and to the
	    /// validators.
	    /// </summary>
	    IPresetSettings m_presetSettings;
        /// <summary>
        /// Created in OnInitializeView with the page's ClientExceptionHandler, so validation
        /// failures are reported through the same handler as combo box errors.
        /// </summary>
        VirtualKBValidator m_virtualKbValidator;

		#region Construction

        /// <summary>
        /// Default constructor
        /// </summary>
		public IPConfigMultiStream()
		{
			// Only builds the controls; the page models are fetched later in OnInitializeView, so
			// nothing here may touch a model.
			InitializeComponent();
		}

        /// <summary>
        /// Registers the controls for automation.
        /// </summary>
		protected override void RegisterControlsForAutomation()
		{
			// Each editable and status control is registered so automation can reach it; the base
			// call comes last and adds the base class's own controls.
			RegisterControl(m_editSubnetMask);
			RegisterControl(m_editIPAddress);
			RegisterControl(m_editDefaultGatwayAddress);
			RegisterControl(m_editDefaultGatwayStatus);
			RegisterControl(m_cbDefaultGateway);
			RegisterControl(m_editIpv6LinkAddress);
			RegisterControl(m_txtLinkStatus);
			RegisterControl(m_cbLinkMode);
			RegisterControl(m_editIpv6PrefixMask);
			RegisterControl(m_cbGlobalInterfaceId);
			RegisterControl(m_editIpv6GlobalAddress);
			RegisterControl(m_txtGlobalStatus);
			RegisterControl(m_cbGlobalMode);
			RegisterControl(m_cbMode);
            RegisterControl(m_editIpv6GlobalAddressFirstHalf);
			RegisterControl(m_editIpv6GlobalAddressSecondHalf);
			base.RegisterControlsForAutomation();
		}

        /// <summary>
        /// registers events
        /// </summary>
		protected override void RegisterForEvents()
		{
			// Forces an immediate repaint before the page starts listening to model changes.
			Invalidate();
			Update();
            // Requires GetPageModels to have set the field first, otherwise this throws.
            m_etherSamMacIpUdpPageModelLR.ModelChanged += new EventHandler(m_multiStreamPageModel_ModelChanged);

		}

        /// <summary>
        /// unregister events
        /// </summary>
		protected override void UnregisterForEvents()
		{
            // Removing a fresh delegate works because delegates compare equal by target and
            // method.
            m_etherSamMacIpUdpPageModelLR.ModelChanged -= new EventHandler(m_multiStreamPageModel_ModelChanged);
		}

        /// <summary>
        /// Handles the ModelChanged event of the m_multiStreamPageModel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void m_multiStreamPageModel_ModelChanged(object sender, EventArgs e)
		{
			// Any model change reloads the combo items and reapplies the layout for the stored
			// m_ipVersion.
			UpdatePingControls();
		}

		#endregion Construction

		#region Interface

        /// <summary>
        /// Selected traffic stream
        /// </summary>
		public ETrafficStreamIdentifier SelectedStream
		{
			// Evaluated on every access rather than cached, so each getter and setter in this page
			// addresses whichever stream the model has selected at that moment.
			get { return m_etherSamMacIpUdpPageModelLR.Stream.SelectedValue; }
		}

        #endregion Interface

		#region Event Handling

        /// <summary>
        /// Event Handling for Mode Combo Box
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
		private void m_cbLinkMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// The combo box index goes straight to the model as the selected index. Any
				// failure is passed to the handler instead of escaping the event.
				m_etherSamMacIpUdpPageModelLR.LinkLocalMode.SetSelectedIndex(SelectedStream, m_cbLinkMode.SelectedIndex);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

        /// <summary>
        /// Event Handling for Global Mode Combo Box
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
		private void m_cbGlobalMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_etherSamMacIpUdpPageModelLR.GlobalMode.SetSelectedIndex(SelectedStream, m_cbGlobalMode.SelectedIndex);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

        /// <summary>
        /// Event Handling for Global Interface ID Combo Box
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
		private void m_cbGlobalInterfaceId_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// The cast assumes the combo items are strings.
				m_etherSamMacIpUdpPageModelLR.InterfaceIdStatus.SetValue(SelectedStream, (string)m_cbGlobalInterfaceId.SelectedItem);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
			// Runs even when SetValue failed, so the address fields' states are recomputed from
			// whatever the model now holds.
			SetInterfaceIdValue();
		}

        /// <summary>
        /// Event Handling for Default Gateway Combo Box
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
		private void m_cbDefaultGateway_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// Writes the chosen gateway item text for the current stream; errors go to the
				// handler.
				m_etherSamMacIpUdpPageModelLR.GatewayStatus.SetValue(SelectedStream, (string)m_cbDefaultGateway.SelectedItem);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

        /// <summary>
        /// Event Handling for DefaultGateway Address Mode Combo Box
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
		private void m_cbMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// Commits the IPv6 default gateway address mode index for the current stream.
				m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddressMode.SetSelectedIndex(SelectedStream, m_cbMode.SelectedIndex);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		#endregion Event Handling

		#region Button Enabling/Hiding

        /// <summary>
        /// Update UI controls
        /// </summary>
		private void UpdatePingControls()
		{

			// Items are filled before the layout selects values, so the SelectedIndex and
			// SafeSelectedItem assignments in the IPv4 and IPv6 setters find their entries.
			LoadEthernetPortControls();
			setIPConfigControl(m_ipVersion);
		}

        /// <summary>
        /// Load Controls in Panel
        /// </summary>
		private void LoadEthernetPortControls()
		{

			// Cleared first so repeated ModelChanged events do not pile up entries; the combo ends
			// with exactly two items, GetMax then GetMin.
			m_cbDefaultGateway.Items.Clear();
			m_cbDefaultGateway.Items.Add(m_etherSamMacIpUdpPageModelLR.GatewayStatus.GetMax(SelectedStream));
			m_cbDefaultGateway.Items.Add(m_etherSamMacIpUdpPageModelLR.GatewayStatus.GetMin(SelectedStream));
			// Default Gateway Mode
			m_cbMode.FillFromList(m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddressMode.GetItems(SelectedStream));

			// IPV6 Linklocal Mode
			m_cbLinkMode.FillFromList(m_etherSamMacIpUdpPageModelLR.LinkLocalMode.GetItems(SelectedStream));
			// IPv6 Global Mode
			m_cbGlobalMode.FillFromList(m_etherSamMacIpUdpPageModelLR.GlobalMode.GetItems(SelectedStream));
			// Interface Id Combo
			m_cbGlobalInterfaceId.Items.Clear();
			// Same two-item pattern for the interface ID combo: the maximum first, the minimum
			// second.
			m_cbGlobalInterfaceId.Items.Add(m_etherSamMacIpUdpPageModelLR.InterfaceIdStatus.GetMax(SelectedStream));
			m_cbGlobalInterfaceId.Items.Add(m_etherSamMacIpUdpPageModelLR.InterfaceIdStatus.GetMin(SelectedStream));
		}


        /// <summary>
        /// Sets Controls for IPV4
        /// </summary>
		private void SetIPV4Controls()
		{
			// Each control gets its display state and then its value from the matching stream
			// model property.
			m_cbDefaultGateway.DisplayState = m_etherSamMacIpUdpPageModelLR.GatewayStatus.GetDisplayState(SelectedStream);
			m_cbDefaultGateway.SafeSelectedItem = m_etherSamMacIpUdpPageModelLR.GatewayStatus.GetValue(SelectedStream);

			m_editIPAddress.DisplayState = m_etherSamMacIpUdpPageModelLR.IpAddress.GetDisplayState(SelectedStream);
			m_editIPAddress.Text = m_etherSamMacIpUdpPageModelLR.IpAddress.GetValue(SelectedStream);

			m_editSubnetMask.DisplayState = m_etherSamMacIpUdpPageModelLR.SubnetMask.GetDisplayState(SelectedStream);
			m_editSubnetMask.Text = m_etherSamMacIpUdpPageModelLR.SubnetMask.GetValue(SelectedStream);

			m_editDefaultGatwayAddress.DisplayState = m_etherSamMacIpUdpPageModelLR.GatewayAddress.GetDisplayState(SelectedStream);
			m_editDefaultGatwayAddress.Text = m_etherSamMacIpUdpPageModelLR.GatewayAddress.GetValue(SelectedStream);
		}


        /// <summary>
        /// Sets Controls for IPV6
        /// </summary>
		private void SetIPV6Controls()
		{
			// Mode combos are driven by index, so the item lists loaded by
			// LoadEthernetPortControls must match the model's index order.
			m_cbLinkMode.DisplayState = m_etherSamMacIpUdpPageModelLR.LinkLocalMode.GetDisplayState(SelectedStream);
			m_cbLinkMode.SelectedIndex = m_etherSamMacIpUdpPageModelLR.LinkLocalMode.GetSelectedIndex(SelectedStream);

			m_cbGlobalMode.DisplayState = m_etherSamMacIpUdpPageModelLR.GlobalMode.GetDisplayState(SelectedStream);
			m_cbGlobalMode.SelectedIndex = m_etherSamMacIpUdpPageModelLR.GlobalMode.GetSelectedIndex(SelectedStream);

			m_cbGlobalInterfaceId.DisplayState = m_etherSamMacIpUdpPageModelLR.InterfaceIdStatus.GetDisplayState(SelectedStream);
			m_cbGlobalInterfaceId.SafeSelectedItem = m_etherSamMacIpUdpPageModelLR.InterfaceIdStatus.GetValue(SelectedStream);

			m_editIpv6PrefixMask.DisplayState = m_etherSamMacIpUdpPageModelLR.IPv6PrefixMaskAddress.GetDisplayState(SelectedStream);
			m_editIpv6PrefixMask.Text = m_etherSamMacIpUdpPageModelLR.IPv6PrefixMaskAddress.GetValue(SelectedStream);

			m_editIpv6LinkAddress.DisplayState = m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetDisplayState(SelectedStream);
			m_editIpv6LinkAddress.Text = m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetValue(SelectedStream);

			m_editIpv6GlobalAddress.DisplayState = m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetDisplayState(SelectedStream);
			m_editIpv6GlobalAddress.Text = m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetValue(SelectedStream);

			m_txtLinkStatus.DisplayState = m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddressStatus.GetDisplayState(SelectedStream);
			// The raw status value is turned into a string and mapped through StringLoader to its
			// display text; the global and gateway status fields follow the same pattern.
			m_txtLinkStatus.Text = m_etherSamMacIpUdpPageModelLR.StringLoader.GetAddressStatusItem(m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddressStatus.GetValue(SelectedStream).ToString());

			m_txtGlobalStatus.DisplayState = m_etherSamMacIpUdpPageModelLR.IPv6GlobalAddressStatus.GetDisplayState(SelectedStream);
			m_txtGlobalStatus.Text = m_etherSamMacIpUdpPageModelLR.StringLoader.GetAddressStatusItem(m_etherSamMacIpUdpPageModelLR.IPv6GlobalAddressStatus.GetValue(SelectedStream).ToString());
		
			// In IPv6 the shared gateway field shows DefaultGatewayAddress, while the IPv4 setter
			// fills the same control from GatewayAddress.
			m_editDefaultGatwayAddress.DisplayState = m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddress.GetDisplayState(SelectedStream);
			m_editDefaultGatwayAddress.Text = m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddress.GetValue(SelectedStream);


			m_cbMode.DisplayState = m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddressMode.GetDisplayState(SelectedStream);
			m_cbMode.SelectedIndex = m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddressMode.GetSelectedIndex(SelectedStream);

			m_editDefaultGatwayStatus.DisplayState = m_etherSamMacIpUdpPageModelLR.IPv6DefaultGatewayStatus.GetDisplayState(SelectedStream);
			m_editDefaultGatwayStatus.Text = m_etherSamMacIpUdpPageModelLR.StringLoader.GetDefaultGatewayStatusItem(m_etherSamMacIpUdpPageModelLR.IPv6DefaultGatewayStatus.GetValue(SelectedStream).ToString());

			// The two half fields are filled only when the typed interface ID flag is true;
			// otherwise they keep their earlier text.
			if (m_etherSamMacIpUdpPageModelLR.InterfaceIdStatusTyped.GetValue(SelectedStream))
			{
				string ipv6Address = m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetValue(SelectedStream);
				string ipv6AddressFirstHalf = "";
				string ipv6AddressSecondHalf = "";

				// The stored address is split into eight colon-separated groups, a compressed form
				// expanded first. For example, "2001:db8:0:0:1:2:3:4" gives "2001:db8:0:0" as the
				// first half and "1:2:3:4" as the second.
				string[] ipv6AddressParts = Ping.IPConfig.SplitIpv6Groups(ipv6Address);
				// Indexes 0 to 7 are read, so the split result must hold at least eight groups or
				// this throws.
				for (int i = 0; i < 4; i++)
				{
					ipv6AddressFirstHalf = ipv6AddressFirstHalf + ipv6AddressParts[i] + ":";
				}
				for (int i = 4; i < 8; i++)
				{
					ipv6AddressSecondHalf = ipv6AddressSecondHalf + ipv6AddressParts[i] + ":";
				}
				// TrimEnd removes the single trailing colon added by the loop, so each half shows
				// four groups joined by colons.
				m_editIpv6GlobalAddressFirstHalf.Text = ipv6AddressFirstHalf.TrimEnd(':');
				m_editIpv6GlobalAddressSecondHalf.Text = ipv6AddressSecondHalf.TrimEnd(':');
			}
			// Runs last so the interface ID rules override the display state the model gave the
			// global address field above.
			SetInterfaceIdValue();
		}


        /// <summary>
        /// Set IPv4/IPv6 Controls visible
        /// </summary>
        /// <param name="ipVersion"></param>
		private void setIPConfigControl(EIpVersion ipVersion)
		{
			// The IPv6 layout moves the link-local, global and gateway panels into m_gpIPV4,
			// removes the DHCP panel and enlarges the group box to 492 by 310.
			if (ipVersion == EIpVersion.IpVersionV6)
			{
				m_pnlGlobalIPV6Address.Visible = true;
				m_pnlLinkLocalIPV6Address.Visible = true;
				m_editDefaultGatwayStatus.Visible = true;
				// Widened to 318 for IPv6 addresses; the IPv4 branch narrows it to 154.
				m_editDefaultGatwayAddress.Size = new Size(318, 22);

				m_pnlLinkLocalIPV6Address.Location = new System.Drawing.Point(4, 0);
				m_cbDefaultGateway.Visible = false;
				m_cbMode.Visible = true;
				m_pnlDefaultGetway.Size = new Size(486, 80);
				m_gpIPV4.Size = new Size(492, 310);
				// Adding a panel that currently sits on the page reparents it into the group box,
				// as WinForms allows only one parent per control.
				m_gpIPV4.Controls.Remove(m_pnlDHCP);
				m_gpIPV4.Controls.Add(m_pnlLinkLocalIPV6Address);
				m_gpIPV4.Controls.Add(m_pnlGlobalIPV6Address);
				m_gpIPV4.Controls.Add(m_pnlDefaultGetway);

				// Locations are set after Add because they are relative to the group box that now
				// holds the panels.
				m_pnlLinkLocalIPV6Address.Location = new System.Drawing.Point(2, 16);
				m_pnlGlobalIPV6Address.Location = new System.Drawing.Point(4, 91);
				m_pnlDefaultGetway.Location = new System.Drawing.Point(4, 218);
				// Values are loaded only after the layout is built.
				SetIPV6Controls();
			}
			else
			{
				// The IPv4 layout hides the IPv6 panels and status field, shows the gateway enable
				// combo instead of the mode combo, and shrinks the group box to 328 by 156.
				m_pnlGlobalIPV6Address.Visible = false;
				m_pnlLinkLocalIPV6Address.Visible = false;
				m_editDefaultGatwayStatus.Visible = false;
				m_cbDefaultGateway.Visible = true;
				m_cbMode.Visible = false;
				m_editDefaultGatwayAddress.Size = new Size(154, 22);

				m_gpIPV4.Location = new System.Drawing.Point(4, 0);
				// 486 / 6.75 evaluates to 72, giving a height of 72 before the next Size
				// assignment sets 315 by 72.
				m_pnlDefaultGetway.Size = new Size(486, Convert.ToInt32(486 / 6.75));
				m_gpIPV4.Size = new Size(328, 156);
				// Removing a panel that is not in the group box does nothing. On the first IPv4
				// layout the IPv6 panels therefore stay on the page, only hidden.
				m_gpIPV4.Controls.Remove(m_pnlLinkLocalIPV6Address);
				m_gpIPV4.Controls.Remove(m_pnlGlobalIPV6Address);
				// The gateway panel is removed and added again after m_pnlDHCP so it follows the
				// DHCP panel in the group box.
				m_gpIPV4.Controls.Remove(m_pnlDefaultGetway);
				m_lblDegaultGateway.Size = new Size(309, 18);
				m_pnlDefaultGetway.Size = new Size(315, 72);
				m_pnlDHCP.Size = new Size(315, 57);
				m_gpIPV4.Controls.Add(m_pnlDHCP);
				m_gpIPV4.Controls.Add(m_pnlDefaultGetway);

				m_pnlDHCP.Location = new System.Drawing.Point(6, 16);
				m_pnlDefaultGetway.Location = new System.Drawing.Point(6, 78);
				// Loads IPv4 values after the layout is in place.
				SetIPV4Controls();
			}
		}

        /// <summary>
        /// Set Interface Id Value
        /// </summary>
		private void SetInterfaceIdValue()
		{
			// With global mode index 0 and the typed interface ID true, the full address field
			// becomes pending and the halves read-only. With index 0 and the flag false, the
			// halves become pending. With any other index, the halves become pending and
			// m_lblGlobalIPv6Address read-only. Only display states change here, never text.
			if (m_etherSamMacIpUdpPageModelLR.GlobalMode.GetSelectedIndex(SelectedStream) == 0)
			{
				if (m_etherSamMacIpUdpPageModelLR.InterfaceIdStatusTyped.GetValue(SelectedStream))
				{
					m_editIpv6GlobalAddress.DisplayState = DisplayState.Pending;
					m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.ReadOnly;
					m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.ReadOnly;
                    m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.ReadOnly;		 

				}
				else 
				{
					m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Pending;
					m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Pending;
                    m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.ReadOnly;	 

				}
			}
			else 
			{
				m_lblGlobalIPv6Address.DisplayState = DisplayState.ReadOnly;
				m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Pending;
				m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Pending; 
				 
			}
		}

        /// <summary>
        /// Load Standard Strings
        /// </summary>
		protected override void LoadStrings()
		{
			// Labels come from the stream model, except the gateway address label, which comes
			// from the port model's StringLoader.
			m_pnlLinkLocalIPV6Address.Text = m_etherSamMacIpUdpPageModelLR.StringLoader.IpGroupHeader;
			m_gpIPV4.Text = m_etherSamMacIpUdpPageModelLR.StringLoader.IpGroupHeader;
            m_pnlDefaultGetway.Text = m_etherSamMacIpUdpPageModelLR.GatewayStatus.Label;
			m_editIPAddress.LabelText = m_etherSamMacIpUdpPageModelLR.IpAddress.Label;
			m_editSubnetMask.LabelText = m_etherSamMacIpUdpPageModelLR.SubnetMask.Label;
			m_editDefaultGatwayAddress.LabelText = m_portPageModel.StringLoader.Address;
			m_editIpv6PrefixMask.LabelText = m_etherSamMacIpUdpPageModelLR.IPv6PrefixMaskAddress.Label;
			m_editIpv6LinkAddress.LabelText = m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.Label;
			m_editIpv6GlobalAddressFirstHalf.LabelText = m_etherSamMacIpUdpPageModelLR.IpAddress.Label;
			m_cbMode.LabelText = m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddressMode.Label;
			m_cbDefaultGateway.LabelText = m_etherSamMacIpUdpPageModelLR.GlobalMode.Label;
			m_cbLinkMode.LabelText = m_etherSamMacIpUdpPageModelLR.LinkLocalMode.Label;
			m_cbGlobalMode.LabelText = m_etherSamMacIpUdpPageModelLR.GlobalMode.Label;
			m_cbGlobalInterfaceId.LabelText = m_etherSamMacIpUdpPageModelLR.InterfaceIdStatus.Label;
			m_editIpv6GlobalAddress.LabelText = m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.Label;
		}

		#endregion Button Enabling/Hiding

		#region Virtual Keyboard Methods (Validation)

        /// <summary>
        /// Validate Subnet Mask
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">TextInputValidationArgs</param>
		private void ValidateSubnetMask(object sender, TextInputValidationArgs textInputValidationArgs)
		{

			// The preset list is copied into a local because ValidateInputValue takes it by ref;
			// the model property and SelectedStream decide what is accepted.
			ITextInputPresets subnetMaskAddressPresets = m_presetSettings.SubnetMaskPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamMacIpUdpPageModelLR.SubnetMask, ref textInputValidationArgs, ref subnetMaskAddressPresets);
		}

        /// <summary>
        /// Validate Ip Address
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">TextInputValidationArgs</param>
		private void ValidateIpAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{

			ITextInputPresets ipAddressPresets = m_presetSettings.Ipv4AddressPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamMacIpUdpPageModelLR.IpAddress, ref textInputValidationArgs, ref ipAddressPresets);
		}

        /// <summary>
        /// Validate Ipv6 Link-Local Address
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">TextInputValidationArgs</param>
		private void ValidateIPv6LinkLocalAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			ITextInputPresets presets = m_presetSettings.Ipv6LinkAddressPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress, ref textInputValidationArgs, ref presets);
		}

        /// <summary>
        /// Validate Ipv6 Global Address
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">TextInputValidationArgs</param>
		private void ValidateIPv6GlobalAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			ITextInputPresets presets = m_presetSettings.Ipv6GlobalAddressPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress, ref textInputValidationArgs, ref presets);
		}

        /// <summary>
        /// Validate IPV6 Prefix mask
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">TextInputValidationArgs</param>
		private void ValidateIPv6PrefixMaskAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			ITextInputPresets presets = m_presetSettings.Ipv6PrefixMaskPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamMacIpUdpPageModelLR.IPv6PrefixMaskAddress, ref textInputValidationArgs, ref presets);
		}

        /// <summary>
        /// Validate Ipv6 global address Firsthalf
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">TextInputValidationArgs</param>
		private void ValidateIpv6GlobalAddressFirstHalf(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			try
			{
                // Builds the full address from the entered first half, a colon and the current
                // second-half text. For example, "fe80:0:0:0" with "a:b:c:d" writes
                // "fe80:0:0:0:a:b:c:d". IsValid is set only if SetValue returns without throwing.
                m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.SetValue(SelectedStream, textInputValidationArgs.EnteredValue + ":" + m_editIpv6GlobalAddressSecondHalf.Text);
				textInputValidationArgs.IsValid = true;
				bool isInserted = false;
				// A value already present, by exact string equality, is not added again.
				foreach (TextInputPreset p in ipv6GlobalAddressFirstHalfPresets)
				{
					if (textInputValidationArgs.EnteredValue.Equals(p.StringValue))
					{
						isInserted = true;
						break;
					}
				}
				if (!isInserted)
				{
					// Keeps the list short. With ten entries, the first is removed and the new
					// value appended, so the count stays at ten.
					if (ipv6GlobalAddressFirstHalfPresets.Count >= 10)
					{
						ipv6GlobalAddressFirstHalfPresets.RemoveAt(0);
					}
					ipv6GlobalAddressFirstHalfPresets.Add(new TextInputPreset(textInputValidationArgs.EnteredValue));
				}
			}
			catch (Exception exception)
			{
				// Reports the failure with the model's minimum and maximum for the global address
				// of the current stream.
				ClientExceptionHandler.Handle(exception, m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetMax(SelectedStream));
			}
		}
    
        /// <summary>
        /// Validate DefaultGatewayAddressV6 address
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">TextInputValidationArgs</param>
		private void ValidateDefaultGatewayAddressV6(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// The IPv6 gateway keyboard validates against DefaultGatewayAddress with its own
			// preset list.
			ITextInputPresets Ipv6DefautGatewayAddressPresets = m_presetSettings.DefaultGatewayAddressPresets;
            m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddress, ref textInputValidationArgs, ref Ipv6DefautGatewayAddressPresets);
		}

        /// <summary>
        /// Validate DefaultGatewayAddressV4
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="textInputValidationArgs">TextInputValidationArgs</param>
		private void ValidateDefaultGatewayAddressV4(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// The IPv4 gateway keyboard validates against GatewayAddress with
			// DefaultGatewayPresets.
			ITextInputPresets Ipv6DefautGatewayAddressPresets = m_presetSettings.DefaultGatewayPresets;
            m_virtualKbValidator.ValidateInputValue(SelectedStream, m_etherSamMacIpUdpPageModelLR.GatewayAddress, ref textInputValidationArgs, ref Ipv6DefautGatewayAddressPresets);
		}

        /// <summary>
        /// Sets the Virtual keyboard
        /// </summary>
		private void SetVirtualKeyboard()
		{
			// Keyboards take the minimum and maximum of the stream selected at this call. Nothing
			// in this page rebuilds them when the stream or model changes.
			VirtualKeyboardFactory keyboardFactory = new VirtualKeyboardFactory();
			m_editSubnetMask.TextInputManager = keyboardFactory.CreateIpAddressTextInputManager(m_etherSamMacIpUdpPageModelLR.SubnetMask.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.SubnetMask.GetMax(SelectedStream),
								m_etherSamMacIpUdpPageModelLR.SubnetMask.Label, m_presetSettings.SubnetMaskPresets, ValidateSubnetMask);
			m_editIPAddress.TextInputManager = keyboardFactory.CreateIpAddressTextInputManager(m_etherSamMacIpUdpPageModelLR.IpAddress.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.IpAddress.GetMax(SelectedStream),
								m_etherSamMacIpUdpPageModelLR.IpAddress.Label, m_presetSettings.Ipv4AddressPresets, ValidateIpAddress);

			m_editIpv6LinkAddress.TextInputManager = keyboardFactory.CreateIpv6AddressTextInputManager(m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.GetMax(SelectedStream),
								m_etherSamMacIpUdpPageModelLR.IPv6LinkLocalAddress.Label, m_presetSettings.Ipv6LinkAddressPresets, ValidateIPv6LinkLocalAddress);
			m_editIpv6GlobalAddress.TextInputManager = keyboardFactory.CreateIpv6AddressTextInputManager(m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetMax(SelectedStream),
								m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.Label, m_presetSettings.Ipv6GlobalAddressPresets, ValidateIPv6GlobalAddress);
			m_editIpv6PrefixMask.TextInputManager = keyboardFactory.CreateIpv6AddressTextInputManager(m_etherSamMacIpUdpPageModelLR.IPv6PrefixMaskAddress.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.IPv6PrefixMaskAddress.GetMax(SelectedStream),
								m_etherSamMacIpUdpPageModelLR.IPv6PrefixMaskAddress.Label, m_presetSettings.Ipv6PrefixMaskPresets, ValidateIPv6PrefixMaskAddress);
			// The first-half keyboard uses the shared static preset list instead of a service
			// list, and its validator writes the combined address.
			m_editIpv6GlobalAddressFirstHalf.TextInputManager = keyboardFactory.CreateIpv6AddressTextInputManager(m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.GetMax(SelectedStream), true,
								m_etherSamMacIpUdpPageModelLR.IpV6GlobalAddress.Label, ipv6GlobalAddressFirstHalfPresets, ValidateIpv6GlobalAddressFirstHalf);

			// Picks the gateway keyboard from m_ipVersion, so this must run after OnInitializeView
			// has read the version.
			if (m_ipVersion == EIpVersion.IpVersionV6)
			{
				m_editDefaultGatwayAddress.TextInputManager = keyboardFactory.CreateIpv6AddressTextInputManager(m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddress.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.DefaultGatewayAddress.GetMax(SelectedStream),
								m_etherSamMacIpUdpPageModelLR.StringLoader.Address, m_presetSettings.DefaultGatewayAddressPresets, ValidateDefaultGatewayAddressV6);
			}
			else
			{
				m_editDefaultGatwayAddress.TextInputManager = keyboardFactory.CreateIpAddressTextInputManager(m_etherSamMacIpUdpPageModelLR.GatewayAddress.GetMin(SelectedStream), m_etherSamMacIpUdpPageModelLR.GatewayAddress.GetMax(SelectedStream),
								m_etherSamMacIpUdpPageModelLR.StringLoader.Address, m_presetSettings.DefaultGatewayPresets, ValidateDefaultGatewayAddressV4);
			}
		}

        /// <summary>
        /// Get Page Models
        /// </summary>
		void GetPageModels()
		{
			// Both models are looked up with the ID 1 and cast to their concrete types.
			m_etherSamMacIpUdpPageModelLR = (EtherSamMacIpUdpPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EtherSamMacIpUdpPageModel), 1));
			m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(new PageModelID(typeof(EthernetPortPageModel), 1));
		}
		/// <summary>
		/// Request the server
		/// </summary>
		void RequestPageModels()
		{
			// Each Request here is matched by a Release in Dispose.
			m_portPageModel.Request();
			m_etherSamMacIpUdpPageModelLR.Request();
		}

        /// <summary>
        /// Update the text controls
        /// </summary>
		private void UpdateTextControls()
		{
			// The layout is applied once, then again inside UpdatePingControls after the combo
			// items are reloaded.
			setIPConfigControl(m_ipVersion);
			UpdatePingControls();
		}

        /// <summary>
        /// Initialize the view
        /// </summary>
		protected override void OnInitializeView()
		{

			// Models are fetched and requested, and the validator and presets set, before the base
			// implementation runs, so the fields are ready for it.
			GetPageModels();
			RequestPageModels();
            m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);
			m_presetSettings = WorkContext.Services.GetService<IPresetSettings>();
			base.OnInitializeView();
			// The selected index is cast directly to EIpVersion. It must be read before
			// SetVirtualKeyboard and the layout, which both depend on it.
			m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;
			SetVirtualKeyboard();
			UpdateTextControls();
		}
		#endregion

        /// <summary>
        /// Implement dispose logic for the container
        /// </summary>
        /// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Disposes designer components only on an explicit dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Releases the page models requested in RequestPageModels.
			if (disposing && m_portPageModel != null)
			{
				// Releases the models requested in RequestPageModels. m_portPageModel is then
				// cleared so a second Dispose does not release them again.
				m_etherSamMacIpUdpPageModelLR.Release();
				m_portPageModel.Release();
				m_portPageModel = null;
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Both IPv6 panels start as direct children of the page; setIPConfigControl later moves
		/// them into the group box or leaves them hidden.
		/// </summary>
		private void InitializeComponent()
		{
			m_pnlGlobalIPV6Address = new XPanel();
			m_sepGlobal = new A200CompUISeparator();
			m_lblGlobalIPv6FullAddress = new A200CompUILabel();
			m_editIpv6GlobalAddressSecondHalf = new A200CompUITextBox();
			m_editIpv6GlobalAddressFirstHalf = new A200CompUITextBox();
			m_editIpv6PrefixMask = new A200CompUITextBox();
			m_lblPrefixMask = new A200CompUILabel();
			m_cbGlobalInterfaceId = new A200CompUIComboBox();
			m_lblInterfaceID = new A200CompUILabel();
			m_editIpv6GlobalAddress = new A200CompUITextBox();
			m_lblGlobalIPv6Address = new A200CompUILabel();
			m_txtGlobalStatus = new A200CompUIReadOnlyTextBox();
			m_lblGlobalMode = new A200CompUILabel();
			m_cbGlobalMode = new A200CompUIComboBox();
			m_pnlLinkLocalIPV6Address = new XPanel();
			m_sepLinkLocal = new A200CompUISeparator();
			m_editIpv6LinkAddress = new A200CompUITextBox();
			m_lblIpv6LinkAddress = new A200CompUILabel();
			m_txtLinkStatus = new A200CompUIReadOnlyTextBox();
			m_cbLinkMode = new A200CompUIComboBox();
			m_lblLinkMode = new A200CompUILabel();
			m_lblAddress = new A200CompUILabel();
			m_pnlDefaultGetway = new XPanel();
			m_lblDegaultGateway = new A200CompUISeparator();
			m_cbMode = new A200CompUIComboBox();
			m_lblMode = new A200CompUILabel();
			m_editDefaultGatwayAddress = new A200CompUITextBox();
			m_editDefaultGatwayStatus = new A200CompUIReadOnlyTextBox();
			m_cbDefaultGateway = new A200CompUIComboBox();
			m_gpIPV4 = new A200CompUIGroupBox();
			m_pnlDHCP = new XPanel();
			m_editSubnetMask = new A200CompUITextBox();
			m_lblSubNetMask = new A200CompUILabel();
			m_editIPAddress = new A200CompUITextBox();
			m_lblIPAddress = new A200CompUILabel();
			m_pnlGlobalIPV6Address.SuspendLayout();
			m_pnlLinkLocalIPV6Address.SuspendLayout();
			m_pnlDefaultGetway.SuspendLayout();
			m_gpIPV4.SuspendLayout();
			m_pnlDHCP.SuspendLayout();
			SuspendLayout();
			// 
			// m_pnlGlobalIPV6Address
			// 
			m_pnlGlobalIPV6Address.Controls.Add(m_sepGlobal);
			m_pnlGlobalIPV6Address.Controls.Add(m_lblGlobalIPv6FullAddress);
			m_pnlGlobalIPV6Address.Controls.Add(m_editIpv6GlobalAddressSecondHalf);
			m_pnlGlobalIPV6Address.Controls.Add(m_editIpv6GlobalAddressFirstHalf);
			m_pnlGlobalIPV6Address.Controls.Add(m_editIpv6PrefixMask);
			m_pnlGlobalIPV6Address.Controls.Add(m_lblPrefixMask);
			m_pnlGlobalIPV6Address.Controls.Add(m_cbGlobalInterfaceId);
			m_pnlGlobalIPV6Address.Controls.Add(m_lblInterfaceID);
			m_pnlGlobalIPV6Address.Controls.Add(m_editIpv6GlobalAddress);
			m_pnlGlobalIPV6Address.Controls.Add(m_lblGlobalIPv6Address);
			m_pnlGlobalIPV6Address.Controls.Add(m_txtGlobalStatus);
			m_pnlGlobalIPV6Address.Controls.Add(m_cbGlobalMode);
			m_pnlGlobalIPV6Address.Controls.Add(m_lblGlobalMode);
			m_pnlGlobalIPV6Address.Location = new System.Drawing.Point(523, 346);
			m_pnlGlobalIPV6Address.Name = "m_pnlGlobalIPV6Address";
			m_pnlGlobalIPV6Address.Size = new Size(484, 129);
			m_pnlGlobalIPV6Address.TabIndex = 2;
			m_pnlGlobalIPV6Address.Text = "Global IPV6 Address";
			// 
			// m_sepGlobal
			// 
			m_sepGlobal.DisplayState = DisplayState.ReadOnly;
			m_sepGlobal.ForeColor = Color.FromArgb(0, 0, 0);
			m_sepGlobal.Location = new System.Drawing.Point(4, 0);
			m_sepGlobal.Name = "m_sepGlobal";
			m_sepGlobal.Size = new Size(472, 18);
			m_sepGlobal.TabIndex = 81;
			m_sepGlobal.Text = "Global IPv6 Address";
			m_sepGlobal.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_lblGlobalIPv6FullAddress
			// 
			m_lblGlobalIPv6FullAddress.AvsRegistrationName = null;
			m_lblGlobalIPv6FullAddress.BackColor = Color.FromArgb(242, 242, 242);
			m_lblGlobalIPv6FullAddress.ControlIDString = "GlobalIPv6Address";
			m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.ReadOnly;
			m_lblGlobalIPv6FullAddress.Font = new Font("Tahoma", 9.25f);
			m_lblGlobalIPv6FullAddress.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblGlobalIPv6FullAddress.Location = new System.Drawing.Point(12, 48);
			m_lblGlobalIPv6FullAddress.Name = "m_lblGlobalIPv6FullAddress";
			m_lblGlobalIPv6FullAddress.Size = new Size(130, 21);
			m_lblGlobalIPv6FullAddress.TabIndex = 40;
			// 
			// m_editIpv6GlobalAddressSecondHalf
			// 
			m_editIpv6GlobalAddressSecondHalf.AvsRegistrationName = null;
			m_editIpv6GlobalAddressSecondHalf.ControlIDString = "Ipv6GlobalAddressSecondHalf";
			m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.ReadOnly;
			m_editIpv6GlobalAddressSecondHalf.Label = null;
			m_editIpv6GlobalAddressSecondHalf.Location = new System.Drawing.Point(318, 47);
			m_editIpv6GlobalAddressSecondHalf.Name = "m_editIpv6GlobalAddressSecondHalf";
			m_editIpv6GlobalAddressSecondHalf.Size = new Size(154, 22);
			m_editIpv6GlobalAddressSecondHalf.TabIndex = 39;
			m_editIpv6GlobalAddressSecondHalf.TextInputManager = null;
			// 
			// m_editIpv6GlobalAddressFirstHalf
			// 
			m_editIpv6GlobalAddressFirstHalf.AvsRegistrationName = null;
			m_editIpv6GlobalAddressFirstHalf.ControlIDString = "Ipv6GlobalAddressFirstHalf";
			m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.ReadOnly;
			m_editIpv6GlobalAddressFirstHalf.Label = null;
			m_editIpv6GlobalAddressFirstHalf.Location = new System.Drawing.Point(155, 47);
			m_editIpv6GlobalAddressFirstHalf.Name = "m_editIpv6GlobalAddressFirstHalf";
			m_editIpv6GlobalAddressFirstHalf.Size = new Size(154, 22);
			m_editIpv6GlobalAddressFirstHalf.TabIndex = 13;
			m_editIpv6GlobalAddressFirstHalf.TextInputManager = null;
			// 
			// m_editIpv6PrefixMask
			// 
			m_editIpv6PrefixMask.AvsRegistrationName = null;
			m_editIpv6PrefixMask.ControlIDString = "PrefixMask";
			m_editIpv6PrefixMask.DisplayState = DisplayState.ReadOnly;
			m_editIpv6PrefixMask.Label = m_lblPrefixMask;
			m_editIpv6PrefixMask.Location = new System.Drawing.Point(155, 104);
			m_editIpv6PrefixMask.Name = "m_editIpv6PrefixMask";
			m_editIpv6PrefixMask.Size = new Size(318, 22);
			m_editIpv6PrefixMask.TabIndex = 38;
			m_editIpv6PrefixMask.TextInputManager = null;
			// 
			// m_lblPrefixMask
			// 
			m_lblPrefixMask.AvsRegistrationName = null;
			m_lblPrefixMask.BackColor = Color.FromArgb(242, 242, 242);
			m_lblPrefixMask.ControlIDString = "PrefixMask";
			m_lblPrefixMask.DisplayState = DisplayState.ReadOnly;
			m_lblPrefixMask.Font = new Font("Tahoma", 9.25f);
			m_lblPrefixMask.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblPrefixMask.Location = new System.Drawing.Point(12, 105);
			m_lblPrefixMask.Name = "m_lblPrefixMask";
			m_lblPrefixMask.Size = new Size(129, 21);
			m_lblPrefixMask.TabIndex = 37;
			m_lblPrefixMask.Text = "Prefix Mask";
			// 
			// m_cbGlobalInterfaceId
			// 
			m_cbGlobalInterfaceId.AvsRegistrationName = null;
			m_cbGlobalInterfaceId.ControlIDString = "GlobalInterfaceId";
			m_cbGlobalInterfaceId.DisplayState = DisplayState.ReadOnly;
			m_cbGlobalInterfaceId.DropDownHeight = 243;
			m_cbGlobalInterfaceId.DropDownStyle = ComboBoxStyle.DropDownList;
			m_cbGlobalInterfaceId.ForeColor = Color.FromArgb(0, 0, 0);
			m_cbGlobalInterfaceId.FormattingEnabled = true;
			m_cbGlobalInterfaceId.Label = m_lblInterfaceID;
			m_cbGlobalInterfaceId.Location = new System.Drawing.Point(155, 75);
			m_cbGlobalInterfaceId.Name = "m_cbGlobalInterfaceId";
			m_cbGlobalInterfaceId.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbGlobalInterfaceId.Size = new Size(155, 23);
			m_cbGlobalInterfaceId.TabIndex = 36;
			m_cbGlobalInterfaceId.SelectionChangeCommitted += new EventHandler(m_cbGlobalInterfaceId_SelectionChangeCommitted);
			// 
			// m_lblInterfaceID
			// 
			m_lblInterfaceID.AvsRegistrationName = null;
			m_lblInterfaceID.BackColor = Color.FromArgb(242, 242, 242);
			m_lblInterfaceID.ControlIDString = "InterfaceID";
			m_lblInterfaceID.DisplayState = DisplayState.ReadOnly;
			m_lblInterfaceID.Font = new Font("Tahoma", 9.25f);
			m_lblInterfaceID.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblInterfaceID.Location = new System.Drawing.Point(12, 76);
			m_lblInterfaceID.Name = "m_lblInterfaceID";
			m_lblInterfaceID.Size = new Size(130, 21);
			m_lblInterfaceID.TabIndex = 35;
			m_lblInterfaceID.Text = "Interface ID Coupled";
			// 
			// m_editIpv6GlobalAddress
			// 
			m_editIpv6GlobalAddress.AvsRegistrationName = null;
			m_editIpv6GlobalAddress.ControlIDString = "Ipv6GlobalAddress";
			m_editIpv6GlobalAddress.DisplayState = DisplayState.ReadOnly;
			m_editIpv6GlobalAddress.Label = m_lblGlobalIPv6FullAddress;
			m_editIpv6GlobalAddress.Location = new System.Drawing.Point(155, 47);
			m_editIpv6GlobalAddress.Name = "m_editIpv6GlobalAddress";
			m_editIpv6GlobalAddress.Size = new Size(318, 22);
			m_editIpv6GlobalAddress.TabIndex = 33;
			m_editIpv6GlobalAddress.TextInputManager = null;
			// 
			// m_lblGlobalIPv6Address
			// 
			m_lblGlobalIPv6Address.AvsRegistrationName = null;
			m_lblGlobalIPv6Address.BackColor = Color.FromArgb(242, 242, 242);
			m_lblGlobalIPv6Address.ControlIDString = "GlobalIPv6Address";
			m_lblGlobalIPv6Address.DisplayState = DisplayState.ReadOnly;
			m_lblGlobalIPv6Address.Font = new Font("Tahoma", 9.25f);
			m_lblGlobalIPv6Address.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblGlobalIPv6Address.Location = new System.Drawing.Point(13, 47);
			m_lblGlobalIPv6Address.Name = "m_lblGlobalIPv6Address";
			m_lblGlobalIPv6Address.Size = new Size(146, 21);
			m_lblGlobalIPv6Address.TabIndex = 32;
			// 
			// m_txtGlobalStatus
			// 
			m_txtGlobalStatus.AvsRegistrationName = null;
			m_txtGlobalStatus.BackColor = Color.FromArgb(242, 242, 242);
			m_txtGlobalStatus.ControlIDString = "GlobalStatus";
			m_txtGlobalStatus.DisplayState = DisplayState.ReadOnly;
			m_txtGlobalStatus.Label = m_lblGlobalMode;
			m_txtGlobalStatus.Location = new System.Drawing.Point(318, 18);
			m_txtGlobalStatus.Name = "m_txtGlobalStatus";
			m_txtGlobalStatus.ReadOnly = true;
			m_txtGlobalStatus.Size = new Size(154, 22);
			m_txtGlobalStatus.TabIndex = 31;
			m_txtGlobalStatus.TabStop = false;
			m_txtGlobalStatus.TextInputManager = null;
			// 
			// m_lblGlobalMode
			// 
			m_lblGlobalMode.AvsRegistrationName = null;
			m_lblGlobalMode.BackColor = Color.FromArgb(242, 242, 242);
			m_lblGlobalMode.ControlIDString = "GlobalIPV6Mode";
			m_lblGlobalMode.DisplayState = DisplayState.ReadOnly;
			m_lblGlobalMode.Font = new Font("Tahoma", 9.25f);
			m_lblGlobalMode.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblGlobalMode.Location = new System.Drawing.Point(12, 19);
			m_lblGlobalMode.Name = "m_lblGlobalMode";
			m_lblGlobalMode.Size = new Size(116, 21);
			m_lblGlobalMode.TabIndex = 29;
			m_lblGlobalMode.Text = "Mode";
			// 
			// m_cbGlobalMode
			// 
			m_cbGlobalMode.AvsRegistrationName = null;
			m_cbGlobalMode.ControlIDString = "GlobalMode";
			m_cbGlobalMode.DisplayState = DisplayState.ReadOnly;
			m_cbGlobalMode.DropDownHeight = 243;
			m_cbGlobalMode.DropDownStyle = ComboBoxStyle.DropDownList;
			m_cbGlobalMode.ForeColor = Color.FromArgb(0, 0, 0);
			m_cbGlobalMode.FormattingEnabled = true;
			m_cbGlobalMode.Label = m_lblGlobalMode;
			m_cbGlobalMode.Location = new System.Drawing.Point(155, 18);
			m_cbGlobalMode.Name = "m_cbGlobalMode";
			m_cbGlobalMode.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbGlobalMode.Size = new Size(154, 23);
			m_cbGlobalMode.TabIndex = 30;
			m_cbGlobalMode.SelectionChangeCommitted += new EventHandler(m_cbGlobalMode_SelectionChangeCommitted);
			// 
			// m_pnlLinkLocalIPV6Address
			// 
			m_pnlLinkLocalIPV6Address.Controls.Add(m_sepLinkLocal);
			m_pnlLinkLocalIPV6Address.Controls.Add(m_editIpv6LinkAddress);
			m_pnlLinkLocalIPV6Address.Controls.Add(m_lblIpv6LinkAddress);
			m_pnlLinkLocalIPV6Address.Controls.Add(m_txtLinkStatus);
			m_pnlLinkLocalIPV6Address.Controls.Add(m_cbLinkMode);
			m_pnlLinkLocalIPV6Address.Controls.Add(m_lblLinkMode);
			m_pnlLinkLocalIPV6Address.Location = new System.Drawing.Point(523, 478);
			m_pnlLinkLocalIPV6Address.Name = "m_pnlLinkLocalIPV6Address";
			m_pnlLinkLocalIPV6Address.Size = new Size(484, 76);
			m_pnlLinkLocalIPV6Address.TabIndex = 0;
			// 
			// m_sepLinkLocal
			// 
			m_sepLinkLocal.DisplayState = DisplayState.ReadOnly;
			m_sepLinkLocal.ForeColor = Color.FromArgb(0, 0, 0);
			m_sepLinkLocal.Location = new System.Drawing.Point(4, 3);
			m_sepLinkLocal.Name = "m_sepLinkLocal";
			m_sepLinkLocal.Size = new Size(472, 18);
			m_sepLinkLocal.TabIndex = 80;
			m_sepLinkLocal.Text = "Link-Local IPv6 Address";
			m_sepLinkLocal.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_editIpv6LinkAddress
			// 
			m_editIpv6LinkAddress.AvsRegistrationName = null;
			m_editIpv6LinkAddress.ControlIDString = "Ipv6LinkAddress";
			m_editIpv6LinkAddress.DisplayState = DisplayState.ReadOnly;
			m_editIpv6LinkAddress.Label = m_lblIpv6LinkAddress;
			m_editIpv6LinkAddress.Location = new System.Drawing.Point(155, 52);
			m_editIpv6LinkAddress.Name = "m_editIpv6LinkAddress";
			m_editIpv6LinkAddress.Size = new Size(318, 22);
			m_editIpv6LinkAddress.TabIndex = 27;
			m_editIpv6LinkAddress.TextInputManager = null;
			// 
			// m_lblIpv6LinkAddress
			// 
			m_lblIpv6LinkAddress.AvsRegistrationName = null;
			m_lblIpv6LinkAddress.BackColor = Color.FromArgb(242, 242, 242);
			m_lblIpv6LinkAddress.ControlIDString = "Address";
			m_lblIpv6LinkAddress.DisplayState = DisplayState.ReadOnly;
			m_lblIpv6LinkAddress.Font = new Font("Tahoma", 9.25f);
			m_lblIpv6LinkAddress.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblIpv6LinkAddress.Location = new System.Drawing.Point(12, 53);
			m_lblIpv6LinkAddress.Name = "m_lblIpv6LinkAddress";
			m_lblIpv6LinkAddress.Size = new Size(116, 21);
			m_lblIpv6LinkAddress.TabIndex = 26;
			m_lblIpv6LinkAddress.Text = "Address";
			// 
			// m_txtLinkStatus
			// 
			m_txtLinkStatus.AvsRegistrationName = null;
			m_txtLinkStatus.BackColor = Color.FromArgb(242, 242, 242);
			m_txtLinkStatus.ControlIDString = "LinkStatus";
			m_txtLinkStatus.DisplayState = DisplayState.ReadOnly;
			m_txtLinkStatus.Label = m_lblIpv6LinkAddress;
			m_txtLinkStatus.Location = new System.Drawing.Point(318, 24);
			m_txtLinkStatus.Name = "m_txtLinkStatus";
			m_txtLinkStatus.ReadOnly = true;
			m_txtLinkStatus.Size = new Size(154, 22);
			m_txtLinkStatus.TabIndex = 25;
			m_txtLinkStatus.TabStop = false;
			m_txtLinkStatus.TextInputManager = null;
			// 
			// m_cbLinkMode
			// 
			m_cbLinkMode.AvsRegistrationName = null;
			m_cbLinkMode.ControlIDString = "LinkMode";
			m_cbLinkMode.DisplayState = DisplayState.ReadOnly;
			m_cbLinkMode.DropDownHeight = 243;
			m_cbLinkMode.DropDownStyle = ComboBoxStyle.DropDownList;
			m_cbLinkMode.ForeColor = Color.FromArgb(0, 0, 0);
			m_cbLinkMode.FormattingEnabled = true;
			m_cbLinkMode.Label = m_lblLinkMode;
			m_cbLinkMode.Location = new System.Drawing.Point(155, 24);
			m_cbLinkMode.Name = "m_cbLinkMode";
			m_cbLinkMode.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbLinkMode.Size = new Size(154, 23);
			m_cbLinkMode.TabIndex = 23;
			m_cbLinkMode.SelectionChangeCommitted += new EventHandler(m_cbLinkMode_SelectionChangeCommitted);
			// 
			// m_lblLinkMode
			// 
			m_lblLinkMode.AvsRegistrationName = null;
			m_lblLinkMode.BackColor = Color.FromArgb(242, 242, 242);
			m_lblLinkMode.ControlIDString = "LinkMode";
			m_lblLinkMode.DisplayState = DisplayState.ReadOnly;
			m_lblLinkMode.Font = new Font("Tahoma", 9.25f);
			m_lblLinkMode.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblLinkMode.Location = new System.Drawing.Point(12, 25);
			m_lblLinkMode.Name = "m_lblLinkMode";
			m_lblLinkMode.Size = new Size(94, 21);
			m_lblLinkMode.TabIndex = 22;
			m_lblLinkMode.Text = "Mode";
			// 
			// m_lblAddress
			// 
			m_lblAddress.AvsRegistrationName = null;
			m_lblAddress.BackColor = Color.FromArgb(242, 242, 242);
			m_lblAddress.ControlIDString = "Address";
			m_lblAddress.DisplayState = DisplayState.ReadOnly;
			m_lblAddress.Font = new Font("Tahoma", 9.25f);
			m_lblAddress.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblAddress.Location = new System.Drawing.Point(12, 49);
			m_lblAddress.Name = "m_lblAddress";
			m_lblAddress.Size = new Size(75, 21);
			m_lblAddress.TabIndex = 22;
			// 
			// m_pnlDefaultGetway
			// 
			m_pnlDefaultGetway.Controls.Add(m_lblDegaultGateway);
			m_pnlDefaultGetway.Controls.Add(m_cbMode);
			m_pnlDefaultGetway.Controls.Add(m_editDefaultGatwayAddress);
			m_pnlDefaultGetway.Controls.Add(m_editDefaultGatwayStatus);
			m_pnlDefaultGetway.Controls.Add(m_lblAddress);
			m_pnlDefaultGetway.Controls.Add(m_cbDefaultGateway);
			m_pnlDefaultGetway.Controls.Add(m_lblMode);
			m_pnlDefaultGetway.Location = new System.Drawing.Point(6, 74);
			m_pnlDefaultGetway.Name = "m_pnlDefaultGetway";
			m_pnlDefaultGetway.Size = new Size(484, 72);
			m_pnlDefaultGetway.TabIndex = 1;
			// 
			// m_lblDegaultGateway
			// 
			m_lblDegaultGateway.DisplayState = DisplayState.ReadOnly;
			m_lblDegaultGateway.ForeColor = SystemColors.ControlText;
			m_lblDegaultGateway.Location = new System.Drawing.Point(4, 0);
			m_lblDegaultGateway.Name = "m_lblDegaultGateway";
			m_lblDegaultGateway.Size = new Size(472, 18);
			m_lblDegaultGateway.TabIndex = 79;
			m_lblDegaultGateway.Text = "Default Gateway";
			m_lblDegaultGateway.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// m_cbMode
			// 
			m_cbMode.AvsRegistrationName = null;
			m_cbMode.ControlIDString = "Mode";
			m_cbMode.DisplayState = DisplayState.ReadOnly;
			m_cbMode.DropDownHeight = 243;
			m_cbMode.DropDownStyle = ComboBoxStyle.DropDownList;
			m_cbMode.ForeColor = Color.FromArgb(0, 0, 0);
			m_cbMode.FormattingEnabled = true;
			m_cbMode.Label = m_lblMode;
			m_cbMode.Location = new System.Drawing.Point(155, 20);
			m_cbMode.Name = "m_cbMode";
			m_cbMode.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbMode.Size = new Size(154, 23);
			m_cbMode.TabIndex = 25;
			m_cbMode.SelectionChangeCommitted += new EventHandler(m_cbMode_SelectionChangeCommitted);
			// 
			// m_lblMode
			// 
			m_lblMode.AvsRegistrationName = null;
			m_lblMode.BackColor = Color.FromArgb(242, 242, 242);
			m_lblMode.ControlIDString = "Mode";
			m_lblMode.DisplayState = DisplayState.ReadOnly;
			m_lblMode.Font = new Font("Tahoma", 9.25f);
			m_lblMode.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblMode.Location = new System.Drawing.Point(12, 21);
			m_lblMode.Name = "m_lblMode";
			m_lblMode.Size = new Size(116, 21);
			m_lblMode.TabIndex = 20;
			m_lblMode.Text = "Mode";
			// 
			// m_editDefaultGatwayAddress
			// 
			m_editDefaultGatwayAddress.AvsRegistrationName = null;
			m_editDefaultGatwayAddress.ControlIDString = "DefaultGatwayAddress";
			m_editDefaultGatwayAddress.DisplayState = DisplayState.ReadOnly;
			m_editDefaultGatwayAddress.Label = m_lblAddress;
			m_editDefaultGatwayAddress.Location = new System.Drawing.Point(155, 48);
			m_editDefaultGatwayAddress.Name = "m_editDefaultGatwayAddress";
			m_editDefaultGatwayAddress.Size = new Size(317, 22);
			m_editDefaultGatwayAddress.TabIndex = 24;
			m_editDefaultGatwayAddress.TextInputManager = null;
			// 
			// m_editDefaultGatwayStatus
			// 
			m_editDefaultGatwayStatus.AvsRegistrationName = null;
			m_editDefaultGatwayStatus.BackColor = Color.FromArgb(242, 242, 242);
			m_editDefaultGatwayStatus.ControlIDString = "TotalTransmitRate";
			m_editDefaultGatwayStatus.DisplayState = DisplayState.ReadOnly;
			m_editDefaultGatwayStatus.Label = m_lblAddress;
			m_editDefaultGatwayStatus.Location = new System.Drawing.Point(318, 20);
			m_editDefaultGatwayStatus.Name = "m_editDefaultGatwayStatus";
			m_editDefaultGatwayStatus.ReadOnly = true;
			m_editDefaultGatwayStatus.Size = new Size(154, 22);
			m_editDefaultGatwayStatus.TabIndex = 23;
			m_editDefaultGatwayStatus.TabStop = false;
			m_editDefaultGatwayStatus.TextInputManager = null;
			// 
			// m_cbDefaultGateway
			// 
			m_cbDefaultGateway.AvsRegistrationName = null;
			m_cbDefaultGateway.ControlIDString = "DefaultGateway";
			m_cbDefaultGateway.DisplayState = DisplayState.ReadOnly;
			m_cbDefaultGateway.DropDownHeight = 243;
			m_cbDefaultGateway.DropDownStyle = ComboBoxStyle.DropDownList;
			m_cbDefaultGateway.ForeColor = Color.FromArgb(0, 0, 0);
			m_cbDefaultGateway.FormattingEnabled = true;
			m_cbDefaultGateway.Label = m_lblMode;
			m_cbDefaultGateway.Location = new System.Drawing.Point(155, 20);
			m_cbDefaultGateway.Name = "m_cbDefaultGateway";
			m_cbDefaultGateway.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbDefaultGateway.Size = new Size(154, 23);
			m_cbDefaultGateway.TabIndex = 21;
			m_cbDefaultGateway.SelectionChangeCommitted += new EventHandler(m_cbDefaultGateway_SelectionChangeCommitted);
			// 
			// m_gpIPV4
			// 
			m_gpIPV4.AvsRegistrationName = null;
			m_gpIPV4.ControlIDString = "a200CompUIGroupBox1";
			m_gpIPV4.Controls.Add(m_pnlDHCP);
			m_gpIPV4.Controls.Add(m_pnlDefaultGetway);
			m_gpIPV4.DisplayState = DisplayState.ReadOnly;
			m_gpIPV4.Location = new System.Drawing.Point(4, 0);
			m_gpIPV4.Name = "m_gpIPV4";
			m_gpIPV4.Size = new Size(492, 153);
			m_gpIPV4.TabIndex = 0;
			m_gpIPV4.TabStop = false;
			// 
			// m_pnlDHCP
			// 
			m_pnlDHCP.Controls.Add(m_editSubnetMask);
			m_pnlDHCP.Controls.Add(m_lblSubNetMask);
			m_pnlDHCP.Controls.Add(m_editIPAddress);
			m_pnlDHCP.Controls.Add(m_lblIPAddress);
			m_pnlDHCP.Location = new System.Drawing.Point(6, 16);
			m_pnlDHCP.Name = "m_pnlDHCP";
			m_pnlDHCP.Size = new Size(315, 57);
			m_pnlDHCP.TabIndex = 71;
			// 
			// m_editSubnetMask
			// 
			m_editSubnetMask.AvsRegistrationName = null;
			m_editSubnetMask.ControlIDString = "SubnetMask";
			m_editSubnetMask.DisplayState = DisplayState.ReadOnly;
			m_editSubnetMask.Label = m_lblSubNetMask;
			m_editSubnetMask.Location = new System.Drawing.Point(155, 32);
			m_editSubnetMask.Name = "m_editSubnetMask";
			m_editSubnetMask.Size = new Size(154, 22);
			m_editSubnetMask.TabIndex = 77;
			m_editSubnetMask.TextInputManager = null;
			// 
			// m_lblSubNetMask
			// 
			m_lblSubNetMask.AvsRegistrationName = null;
			m_lblSubNetMask.BackColor = Color.FromArgb(242, 242, 242);
			m_lblSubNetMask.ControlIDString = "a200CompUILabel4";
			m_lblSubNetMask.DisplayState = DisplayState.ReadOnly;
			m_lblSubNetMask.Font = new Font("Tahoma", 9.25f);
			m_lblSubNetMask.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblSubNetMask.Location = new System.Drawing.Point(4, 32);
			m_lblSubNetMask.Name = "m_lblSubNetMask";
			m_lblSubNetMask.Size = new Size(88, 21);
			m_lblSubNetMask.TabIndex = 76;
			m_lblSubNetMask.Text = "Subnet Mask";
			// 
			// m_editIPAddress
			// 
			m_editIPAddress.AvsRegistrationName = null;
			m_editIPAddress.ControlIDString = "IPAddress";
			m_editIPAddress.DisplayState = DisplayState.ReadOnly;
			m_editIPAddress.Label = m_lblIPAddress;
			m_editIPAddress.Location = new System.Drawing.Point(155, 6);
			m_editIPAddress.Name = "m_editIPAddress";
			m_editIPAddress.Size = new Size(154, 22);
			m_editIPAddress.TabIndex = 75;
			m_editIPAddress.TextInputManager = null;
			// 
			// m_lblIPAddress
			// 
			m_lblIPAddress.AvsRegistrationName = null;
			m_lblIPAddress.BackColor = Color.FromArgb(242, 242, 242);
			m_lblIPAddress.ControlIDString = "a200CompUILabel4";
			m_lblIPAddress.DisplayState = DisplayState.ReadOnly;
			m_lblIPAddress.Font = new Font("Tahoma", 9.25f);
			m_lblIPAddress.ForeColor = Color.FromArgb(0, 0, 0);
			m_lblIPAddress.Location = new System.Drawing.Point(4, 6);
			m_lblIPAddress.Name = "m_lblIPAddress";
			m_lblIPAddress.Size = new Size(88, 21);
			m_lblIPAddress.TabIndex = 74;
			m_lblIPAddress.Text = "IP Address ";
			// 
			// IPConfigMultiStream
			// 
			BackColor = Color.FromArgb(242, 242, 242);
			Controls.Add(m_pnlLinkLocalIPV6Address);
			Controls.Add(m_pnlGlobalIPV6Address);
			Controls.Add(m_gpIPV4);
			Name = "IPConfigMultiStream";
			Size = new Size(1089, 619);
			m_pnlGlobalIPV6Address.ResumeLayout(false);
			m_pnlLinkLocalIPV6Address.ResumeLayout(false);
			m_pnlDefaultGetway.ResumeLayout(false);
			m_gpIPV4.ResumeLayout(false);
			m_pnlDHCP.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

        #region Visual Controls

		private IContainer components;
		/// <summary>
		/// Despite its name, it holds the DHCP and gateway panels in IPv4 and the link-local,
		/// global and gateway panels in IPv6.
		/// </summary>
		private A200CompUIGroupBox m_gpIPV4;
		/// <summary>
		/// Gateway panel shared by both layouts; only its size, position and visible children
		/// change.
		/// </summary>
		private XPanel m_pnlDefaultGetway;
		private A200CompUITextBox m_editDefaultGatwayAddress;
		private A200CompUILabel m_lblAddress;
		private A200CompUIReadOnlyTextBox m_editDefaultGatwayStatus;
		/// <summary>
		/// Visible only in the IPv4 layout, holding the two GatewayStatus items.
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
		/// Visible only in the IPv6 layout, holding the gateway address mode items.
		/// </summary>
		private A200CompUIComboBox m_cbMode;
		/// <summary>
		/// Editable first four groups of the global address; its keyboard writes the combined
		/// address.
		/// </summary>
		private A200CompUITextBox m_editIpv6GlobalAddressFirstHalf;
		/// <summary>
		/// Last four groups of the global address, read when the first half is validated.
		/// </summary>
		private A200CompUITextBox m_editIpv6GlobalAddressSecondHalf;
		private A200CompUILabel m_lblGlobalIPv6FullAddress;
		private A200CompUISeparator m_lblDegaultGateway;
		private A200CompUISeparator m_sepLinkLocal;
		private A200CompUISeparator m_sepGlobal;
		private XPanel m_pnlDHCP;
		private A200CompUITextBox m_editSubnetMask;
		private A200CompUILabel m_lblSubNetMask;
		private A200CompUITextBox m_editIPAddress;
		private A200CompUILabel m_lblIPAddress;

        #endregion
	}
}
