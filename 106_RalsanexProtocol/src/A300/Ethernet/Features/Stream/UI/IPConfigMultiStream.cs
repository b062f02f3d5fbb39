/*
 * A Windows Forms page that shows and edits the IPv4 or IPv6 addressing of whichever traffic
 * stream the multi-stream page model has selected. OnInitializeView fetches and requests two page
 * models for port side one. It reads the IP version once from the port model, attaches
 * virtual-keyboard input managers, and then lays out and fills the controls. User changes flow
 * back to the model in two ways: combo-box commits write directly for the selected stream, and
 * typed text goes through validator callbacks. Every ModelChanged event refills the combo items
 * and then re-applies the layout and values. The requests made at initialization are released in
 * Dispose.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI
{
	using Ralsanex.Kernos.UI.Automation;
	using Ralsanex.Kernos.UI.Framework;
	using Ralsanex.Kernos.UI.Framework.Controls;
	using Ralsanex.Kernos.UI.Framework.TextInput;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Protocol.Design.Presentation;
	using Ralsanex.Protocol.Design.UI;
	using Ralsanex.Protocol.DetectionTypes;
	using Ralsanex.Protocol.Instrument.Interop;
	using Ralsanex.Protocol.Services.UI;
	using Ralsanex.Protocol.Services.UI.Controls;
	using Ralsanex.Protocol.Stream.Presentation;
	using Ralsanex.Protocol.Port.Presentation;

	/// <summary>
	/// Page for configuring the IP settings of the selected traffic stream.
	/// </summary>
	[ToolboxItem(false)]
	public class IPConfigMultiStream: ProtocolPage
	{
		/// <summary>
		/// Read once in OnInitializeView from the port model's IPVersion selected index. It picks
		/// both the panel layout and the gateway keyboard type, and nothing in this class writes it
		/// again afterwards.
		/// </summary>
		private EIpVersion m_ipVersion;

		#region Models

		/// <summary>
		/// Holds every per-stream setting. Each get and set here is keyed by SelectedStream.
		/// </summary>
		private TrafficGenMultiStreamConfigPageModel m_multiStreamPageModel;
		/// <summary>
		/// Used only for the IP version and for the gateway address label string.
		/// </summary>
		private EthernetPortPageModel m_portPageModel;

		#endregion

		/// <summary>
		/// Provides the shared preset lists that the validators and keyboard managers use for each
		/// address field.
		/// </summary>
		private IPresetSettings m_presetSettings;

		/// <summary>
		/// Recently entered first halves of the global address. Because it is static, entries
		/// outlive a single page instance, and ValidateIpv6GlobalAddressFirstHalf caps it at 10
		/// entries.
		/// </summary>
		private static readonly ITextInputPresets ipv6GlobalAddressFirstHalfPresets = new TextInputPresets(1);

		/// <summary>
		/// Created in OnInitializeView with the page's ClientExceptionHandler. All but one of the
		/// validators pass their entered text through it.
		/// </summary>
		private VirtualKBValidator m_virtualKbValidator;

		#region Controls

		private IContainer components;
		private A200CompUIGroupBox m_gpIPV4;
		private XPanel m_pnlDefaultGetway;
		private A200CompUITextBox m_editDefaultGatwayAddress;
		private A200CompUILabel m_lblAddress;
		private A200CompUIReadOnlyTextBox m_editDefaultGatwayStatus;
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
		private A200CompUIComboBox m_cbMode;
		private A200CompUITextBox m_editIpv6GlobalAddressFirstHalf;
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

		#region Constructor

		/// <summary>
		/// Only builds the controls. The models are not fetched until OnInitializeView, so nothing
		/// that reads a model can run from here.
		/// </summary>
		public IPConfigMultiStream()
		{
			InitializeComponent();
		}

		#endregion

		#region Abstract method overrides

		/// <summary>
		/// Register all application controls
		/// </summary>
		protected override void RegisterControlsForAutomation()
		{
			// Gives every editable and status control a handle for automation before the base
			// class registers its own controls.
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
		/// Register to Models events
		/// </summary>
		protected override void RegisterForEvents()
		{
			// Forces a synchronous repaint before the handler is attached.
			Invalidate();
			Update();

			// UnregisterForEvents must remove this same handler, or a released model would keep
			// calling into this page.
			m_multiStreamPageModel.ModelChanged += m_multiStreamPageModel_ModelChanged;
		}

		/// <summary>
		/// UnRegister from Models events
		/// </summary>
		protected override void UnregisterForEvents()
		{
			// The models are released in Dispose.
			m_multiStreamPageModel.ModelChanged -= m_multiStreamPageModel_ModelChanged;
		}

		#endregion

		#region Model Event Handlers
		private void m_multiStreamPageModel_ModelChanged(object sender, EventArgs e)
		{
			// Any model change, including a change of selected stream, refills the combo items and
			// reloads every value.
			UpdatePingControls();
		}
		#endregion

		#region Public Properties
		public ETrafficStreamIdentifier SelectedStream
		{
			get
			{
				// Read afresh on each access, so every call made inside a method goes to whichever
				// stream is selected at that moment.
				return (m_multiStreamPageModel.Stream.SelectedValue);
			}
		}
		#endregion

		#region Form control event handlers
		private void m_cbLinkMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// SelectionChangeCommitted fires only on user selection, not when SetIPV6Controls
			// assigns SelectedIndex, so this write does not loop back. Model errors are handed to
			// ClientExceptionHandler instead of escaping the UI event.
			try
			{
				m_multiStreamPageModel.LinkLocalMode.SetSelectedIndex(SelectedStream, m_cbLinkMode.SelectedIndex);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		private void m_cbGlobalMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				m_multiStreamPageModel.GlobalMode.SetSelectedIndex(SelectedStream, m_cbGlobalMode.SelectedIndex);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		private void m_cbGlobalInterfaceId_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// The combo's items are the strings from GetMax and GetMin, so the selected item
				// is written back as one of those two values.
				m_multiStreamPageModel.InterfaceIdStatus.SetValue(SelectedStream, (string)m_cbGlobalInterfaceId.SelectedItem);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
			// Runs even if SetValue threw, so the global-address editors are re-shown or re-hidden
			// from whatever the model now holds.
			SetInterfaceIdValue();
		}

		private void m_cbDefaultGateway_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// The item string is one of the GetMax and GetMin values loaded in
				// LoadEthernetPortControls.
				m_multiStreamPageModel.GatewayStatus.SetValue(SelectedStream, (string)m_cbDefaultGateway.SelectedItem);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}

		private void m_cbMode_SelectionChangeCommitted(object sender, EventArgs e)
		{
			try
			{
				// In the IPv6 layout this combo is bound to DefaultGatewayAddressMode. In the IPv4
				// layout it is hidden.
				m_multiStreamPageModel.DefaultGatewayAddressMode.SetSelectedIndex(SelectedStream, m_cbMode.SelectedIndex);
			}
			catch (Exception exception)
			{
				ClientExceptionHandler.Handle(exception);
			}
		}
		#endregion

		#region Load form controls

		/// <summary>
		/// UpdatePingControls
		/// </summary>
		private void UpdatePingControls()
		{
			// Items must be reloaded first, because setIPConfigControl selects an entry by index
			// or by value from these lists.
			LoadEthernetPortControls();
			setIPConfigControl(m_ipVersion);
		}

		/// <summary>
		/// LoadEthernetPortControls
		/// </summary>
		private void LoadEthernetPortControls()
		{
			// Cleared on every refresh so repeated ModelChanged events do not pile up duplicates.
			// After the two Adds, index 0 is the Max value and index 1 is the Min.
			m_cbDefaultGateway.Items.Clear();
			m_cbDefaultGateway.Items.Add(m_multiStreamPageModel.GatewayStatus.GetMax(SelectedStream));
			m_cbDefaultGateway.Items.Add(m_multiStreamPageModel.GatewayStatus.GetMin(SelectedStream));

			m_cbMode.FillFromList(m_multiStreamPageModel.DefaultGatewayAddressMode.GetItems(SelectedStream));
			m_cbLinkMode.FillFromList(m_multiStreamPageModel.LinkLocalMode.GetItems(SelectedStream));
			m_cbGlobalMode.FillFromList(m_multiStreamPageModel.GlobalMode.GetItems(SelectedStream));

			// Same two-item pattern as the gateway combo: Max at index 0, Min at index 1.
			m_cbGlobalInterfaceId.Items.Clear();
			m_cbGlobalInterfaceId.Items.Add(m_multiStreamPageModel.InterfaceIdStatus.GetMax(SelectedStream));
			m_cbGlobalInterfaceId.Items.Add(m_multiStreamPageModel.InterfaceIdStatus.GetMin(SelectedStream));
		}

		/// <summary>
		/// For each IPv4 field, the display state is set from the model for the current stream
		/// before the value.
		/// </summary>
		private void SetIPV4Controls()
		{
			m_cbDefaultGateway.DisplayState = m_multiStreamPageModel.GatewayStatus.GetDisplayState(SelectedStream);
			m_cbDefaultGateway.SafeSelectedItem = m_multiStreamPageModel.GatewayStatus.GetValue(SelectedStream);

			m_editIPAddress.DisplayState = m_multiStreamPageModel.IpAddress.GetDisplayState(SelectedStream);
			m_editIPAddress.Text = m_multiStreamPageModel.IpAddress.GetValue(SelectedStream);

			m_editSubnetMask.DisplayState = m_multiStreamPageModel.SubnetMask.GetDisplayState(SelectedStream);
			m_editSubnetMask.Text = m_multiStreamPageModel.SubnetMask.GetValue(SelectedStream);

			m_editDefaultGatwayAddress.DisplayState = m_multiStreamPageModel.GatewayAddress.GetDisplayState(SelectedStream);
			m_editDefaultGatwayAddress.Text = m_multiStreamPageModel.GatewayAddress.GetValue(SelectedStream);
		}

		/// <summary>
		/// Loads the IPv6 fields for the current stream. It reuses m_editDefaultGatwayAddress and
		/// m_cbMode, binding them to DefaultGatewayAddress and DefaultGatewayAddressMode rather
		/// than to the IPv4 GatewayAddress.
		/// </summary>
		private void SetIPV6Controls()
		{
			m_cbLinkMode.DisplayState = m_multiStreamPageModel.LinkLocalMode.GetDisplayState(SelectedStream);
			m_cbLinkMode.SelectedIndex = m_multiStreamPageModel.LinkLocalMode.GetSelectedIndex(SelectedStream);

			m_cbGlobalMode.DisplayState = m_multiStreamPageModel.GlobalMode.GetDisplayState(SelectedStream);
			m_cbGlobalMode.SelectedIndex = m_multiStreamPageModel.GlobalMode.GetSelectedIndex(SelectedStream);

			m_cbGlobalInterfaceId.DisplayState = m_multiStreamPageModel.InterfaceIdStatus.GetDisplayState(SelectedStream);
			m_cbGlobalInterfaceId.SafeSelectedItem = m_multiStreamPageModel.InterfaceIdStatus.GetValue(SelectedStream);

			m_editIpv6PrefixMask.DisplayState = m_multiStreamPageModel.IPv6PrefixMaskAddress.GetDisplayState(SelectedStream);
			m_editIpv6PrefixMask.Text = m_multiStreamPageModel.IPv6PrefixMaskAddress.GetValue(SelectedStream);

			m_editIpv6LinkAddress.DisplayState = m_multiStreamPageModel.IPv6LinkLocalAddress.GetDisplayState(SelectedStream);
			m_editIpv6LinkAddress.Text = m_multiStreamPageModel.IPv6LinkLocalAddress.GetValue( SelectedStream );

			m_editIpv6GlobalAddress.DisplayState = m_multiStreamPageModel.IpV6GlobalAddress.GetDisplayState(SelectedStream);
			m_editIpv6GlobalAddress.Text = m_multiStreamPageModel.IpV6GlobalAddress.GetValue(SelectedStream);

			m_txtLinkStatus.DisplayState = m_multiStreamPageModel.IPv6LinkLocalAddressStatus.GetDisplayState(SelectedStream);
			// The raw status value is turned into a string, and StringLoader maps that string to
			// the text shown.
			m_txtLinkStatus.Text = m_multiStreamPageModel.StringLoader.GetAddressStatusItem(m_multiStreamPageModel.IPv6LinkLocalAddressStatus.GetValue(SelectedStream).ToString());

			m_txtGlobalStatus.DisplayState = m_multiStreamPageModel.IPv6GlobalAddressStatus.GetDisplayState(SelectedStream);
			m_txtGlobalStatus.Text = m_multiStreamPageModel.StringLoader.GetAddressStatusItem( m_multiStreamPageModel.IPv6GlobalAddressStatus.GetValue( SelectedStream ).ToString());

			m_editDefaultGatwayAddress.DisplayState = m_multiStreamPageModel.DefaultGatewayAddress.GetDisplayState(SelectedStream);
			m_editDefaultGatwayAddress.Text = m_multiStreamPageModel.DefaultGatewayAddress.GetValue(SelectedStream);

			m_cbMode.DisplayState = m_multiStreamPageModel.DefaultGatewayAddressMode.GetDisplayState(SelectedStream);
			m_cbMode.SelectedIndex = m_multiStreamPageModel.DefaultGatewayAddressMode.GetSelectedIndex(SelectedStream);

			m_editDefaultGatwayStatus.DisplayState = m_multiStreamPageModel.IPv6DefaultGatewayStatus.GetDisplayState(SelectedStream);
			// Uses the default-gateway status lookup, not the address-status lookup used for the
			// two lines above.
			m_editDefaultGatwayStatus.Text = m_multiStreamPageModel.StringLoader.GetDefaultGatewayStatusItem(m_multiStreamPageModel.IPv6DefaultGatewayStatus.GetValue(SelectedStream).ToString());

            // When the interface ID is typed, the global address is shown as two halves: the first
            // four colon-separated groups and the last four, a compressed form expanded to eight
            // groups first. For example, "2001:db8:0:0:1:2:3:4" shows as "2001:db8:0:0" and
            // "1:2:3:4".
            if (m_multiStreamPageModel.InterfaceIdStatusTyped.GetValue(SelectedStream))
            {
                string ipv6globaladdress = m_multiStreamPageModel.IpV6GlobalAddress.GetValue(SelectedStream);
                string ipv6globaladdressfvalue = "";
                string ipv6globaladdresssvalue = "";
                // The loops read indexes 0 to 7, so the split must return at least eight groups.
                string[] ipv6globaladdressflag = Ping.IPConfig.SplitIpv6Groups(ipv6globaladdress);
                for (int i = 0; i < 4; i++)
                {
                    ipv6globaladdressfvalue = ipv6globaladdressfvalue + ipv6globaladdressflag[i] + ":";
                }
                for (int j = 4; j < 8; j++)
                {
                    ipv6globaladdresssvalue = ipv6globaladdresssvalue + ipv6globaladdressflag[j] + ":";
                }
                // TrimEnd drops the colon appended after the last group. For example,
                // "2001:db8:0:0:" becomes "2001:db8:0:0".
                m_editIpv6GlobalAddressFirstHalf.Text = ipv6globaladdressfvalue.TrimEnd(new char[] { ':' });
                m_editIpv6GlobalAddressSecondHalf.Text = ipv6globaladdresssvalue.TrimEnd(new char[] { ':' });
            }
            // Runs after the halves are filled, so it decides which of the single box and the two
            // halves is shown.
            SetInterfaceIdValue();
		}

		/// <summary>
		/// Any version other than IpVersionV6 takes the IPv4 layout. Each branch re-parents panels
		/// into m_gpIPV4, resizes them, and then loads the matching values.
		/// </summary>
		private void setIPConfigControl(EIpVersion ipVersion)
		{
			if (ipVersion == EIpVersion.IpVersionV6)
			{
				//make visible
				m_pnlGlobalIPV6Address.Visible = true;
				m_pnlLinkLocalIPV6Address.Visible = true;
				m_editDefaultGatwayStatus.Visible = true;
				m_editDefaultGatwayAddress.Size = new System.Drawing.Size(318, 22);

				m_pnlLinkLocalIPV6Address.Location = new System.Drawing.Point(4, 0);

				//make invisible
				m_cbDefaultGateway.Visible = false;
				// m_cbMode and m_cbDefaultGateway sit at the same spot in the gateway panel, so
				// exactly one of them is visible in each layout.
				m_cbMode.Visible = true;

				m_pnlDefaultGetway.Size = new System.Drawing.Size(486, 80);				
				// The three panels are stacked at y 16, 91 and 218. The gateway panel is 80 high,
				// so it ends at 298, inside the 310-high group box.
				m_gpIPV4.Size = new System.Drawing.Size(492, 310);
				// The DHCP panel holds the IPv4 address and subnet boxes, which have no place in
				// the IPv6 layout.
				m_gpIPV4.Controls.Remove(m_pnlDHCP);
				// In the designer these IPv6 panels are children of the page itself. Adding them
				// here moves them into the group box.
				m_gpIPV4.Controls.Add(m_pnlLinkLocalIPV6Address);
				m_gpIPV4.Controls.Add(m_pnlGlobalIPV6Address);
				m_gpIPV4.Controls.Add(m_pnlDefaultGetway);

				m_pnlLinkLocalIPV6Address.Location = new System.Drawing.Point(2, 16);
				m_pnlGlobalIPV6Address.Location = new System.Drawing.Point(4, 91);
				m_pnlDefaultGetway.Location = new System.Drawing.Point(4, 218);

				//load controls
				SetIPV6Controls();
			}
			else
			{
				//make invisible
				m_pnlGlobalIPV6Address.Visible = false;
				m_pnlLinkLocalIPV6Address.Visible = false;
				m_editDefaultGatwayStatus.Visible = false;

				//make visible
				m_cbDefaultGateway.Visible = true;
				m_cbMode.Visible = false;

				//resize only given controls when switching from ipsix to ipv4
				m_editDefaultGatwayAddress.Size = new System.Drawing.Size(154, 22);
				m_gpIPV4.Location = new System.Drawing.Point( 4 , 0 );
				m_pnlDefaultGetway.Size = new System.Drawing.Size(486, 72);			
				m_gpIPV4.Size = new System.Drawing.Size(328, 156);
				// Once removed, the IPv6 panels belong to no container and are hidden, until the
				// IPv6 branch adds them back.
				m_gpIPV4.Controls.Remove(m_pnlLinkLocalIPV6Address);
				m_gpIPV4.Controls.Remove(m_pnlGlobalIPV6Address);
				m_gpIPV4.Controls.Remove(m_pnlDefaultGetway);

				m_lblDegaultGateway.Size = new System.Drawing.Size(309, 18);
				// This final size wins over the 486 width set three lines above.
				m_pnlDefaultGetway.Size = new System.Drawing.Size(315, 72);
				m_pnlDHCP.Size = new System.Drawing.Size(315, 57);

				//change the layout of the controls
				m_gpIPV4.Controls.Add(m_pnlDHCP);
				m_gpIPV4.Controls.Add(m_pnlDefaultGetway);

				// DHCP runs from y 16 to 73 and the gateway panel from 78 to 150, both inside the
				// 156-high group box. At 6 plus 315, the width fits the 328-wide box.
				m_pnlDHCP.Location = new System.Drawing.Point(6, 16);
				m_pnlDefaultGetway.Location = new System.Drawing.Point(6, 78);

				//load control
				SetIPV4Controls();
			}
		}

		/// <summary>
		/// DisplayState.Unsupported is used here to hide a control. When GlobalMode index 0 is
		/// selected and the interface ID is typed, the two halves replace the single global-address
		/// box. In every other case the halves are hidden.
		/// </summary>
		private void SetInterfaceIdValue()
		{
			if (m_multiStreamPageModel.GlobalMode.GetSelectedIndex(SelectedStream) == 0)
			{

				// In this branch the single box is not set back to visible. Only SetIPV6Controls
				// restores its display state from the model.
				if (m_multiStreamPageModel.InterfaceIdStatusTyped.GetValue(SelectedStream))
				{
					//make invisible
					m_editIpv6GlobalAddress.DisplayState = DisplayState.Unsupported;

					//make visible
					m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Editable;
					m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Editable;
                    m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.Editable;

				}
				else
				{
					//make invisible
					m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Unsupported;
					m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Unsupported;
					m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.Editable;
				}
			}
			// if interface is manual
			else
			{
				m_lblGlobalIPv6Address.DisplayState = DisplayState.Editable;
				m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Unsupported;
				m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Unsupported;
			}
		}
		#endregion

		#region Init Text controls
		protected override void LoadStrings()
		{
			// The link-local panel and the group box share the same header string.
			m_pnlLinkLocalIPV6Address.Text = m_multiStreamPageModel.StringLoader.IpGroupHeader;
			m_gpIPV4.Text = m_multiStreamPageModel.StringLoader.IpGroupHeader;

			m_pnlDefaultGetway.Text = m_multiStreamPageModel.GatewayStatus.Label;
			m_editIPAddress.LabelText = m_multiStreamPageModel.IpAddress.Label;
			m_editSubnetMask.LabelText = m_multiStreamPageModel.SubnetMask.Label;
			// The gateway address label comes from the port model, while every other label comes
			// from the multi-stream model.
			m_editDefaultGatwayAddress.LabelText = m_portPageModel.StringLoader.Address;

			m_editIpv6PrefixMask.LabelText = m_multiStreamPageModel.IPv6PrefixMaskAddress.Label;
			m_editIpv6LinkAddress.LabelText = m_multiStreamPageModel.IPv6LinkLocalAddress.Label;
			m_editIpv6GlobalAddressFirstHalf.LabelText = m_multiStreamPageModel.IpAddress.Label;
			m_cbMode.LabelText = m_multiStreamPageModel.DefaultGatewayAddressMode.Label;	
			m_cbDefaultGateway.LabelText = m_multiStreamPageModel.GlobalMode.Label;
			m_cbLinkMode.LabelText = m_multiStreamPageModel.LinkLocalMode.Label;
			m_cbGlobalMode.LabelText = m_multiStreamPageModel.GlobalMode.Label;
			m_cbGlobalInterfaceId.LabelText = m_multiStreamPageModel.InterfaceIdStatus.Label;
			m_editIpv6GlobalAddress.LabelText = m_multiStreamPageModel.IpV6GlobalAddress.Label;
		}  
		#endregion

		#region Virtual Keyboard
		private void ValidateSubnetMask(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			// ValidateInputValue takes the presets by ref, and a property cannot be passed by ref,
			// so the list goes through a local. Any reassignment by the callee stays in that
			// local.
			var presetSetting = m_presetSettings.SubnetMaskPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_multiStreamPageModel.SubnetMask, ref textInputValidationArgs, ref presetSetting );
		}

		private void ValidateIpAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			var presetSetting = m_presetSettings.Ipv4AddressPresets;
			m_virtualKbValidator.ValidateInputValue( SelectedStream, m_multiStreamPageModel.IpAddress, ref textInputValidationArgs, ref presetSetting );	
			
		}

		private void ValidateIPv6LinkLocalAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			var presetSetting = m_presetSettings.Ipv6LinkAddressPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_multiStreamPageModel.IPv6LinkLocalAddress, ref textInputValidationArgs, ref presetSetting);
		}

		private void ValidateIPv6GlobalAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			var presetSetting = m_presetSettings.Ipv6GlobalAddressPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_multiStreamPageModel.IpV6GlobalAddress, ref textInputValidationArgs, ref presetSetting);
		}

		private void ValidateIPv6PrefixMaskAddress(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			var presetSetting = m_presetSettings.Ipv6PrefixMaskPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_multiStreamPageModel.IPv6PrefixMaskAddress, ref textInputValidationArgs, ref presetSetting);
		}

		/// <summary>
		/// Builds the full global address from the typed first half and the current second-half
		/// text. It then records the first half in the static recent-entries list.
		/// </summary>
		private void ValidateIpv6GlobalAddressFirstHalf(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			try
			{
					// For example, "2001:db8:0:0" typed with "1:2:3:4" in the second box stores
					// "2001:db8:0:0:1:2:3:4". If SetValue throws, the lines below it are skipped,
					// so IsValid is not set true here.
					m_multiStreamPageModel.IpV6GlobalAddress.SetValue( SelectedStream , textInputValidationArgs.EnteredValue + ':' + m_editIpv6GlobalAddressSecondHalf.Text);
					textInputValidationArgs.IsValid = true;

					// Add this entry to the presets if not already present
					bool entryFound = false;
					// An exact, case-sensitive string match keeps an entry from being listed
					// twice.
					foreach( TextInputPreset preset in ipv6GlobalAddressFirstHalfPresets )
					{
						if( textInputValidationArgs.EnteredValue.Equals( preset.StringValue ) )
						{
							entryFound = true;
							break;
						}
					}

					if( !entryFound )
					{
						// Remove the oldest entry
						if( ipv6GlobalAddressFirstHalfPresets.Count >= 10 )
						{
							// Entries are appended at the end, so index 0 is the oldest. Removing
							// it before the Add keeps the list at 10 or fewer.
							ipv6GlobalAddressFirstHalfPresets.RemoveAt( 0 );
						}

						ipv6GlobalAddressFirstHalfPresets.Add( new TextInputPreset( textInputValidationArgs.EnteredValue ) );
					}
			}
			catch( Exception exHost )
			{
				// Passes the model's Min and Max for the global address along with the error.
				ClientExceptionHandler.Handle( exHost, m_multiStreamPageModel.IpV6GlobalAddress.GetMin( SelectedStream), m_multiStreamPageModel.IpV6GlobalAddress.GetMax( SelectedStream) );
			}
		}

		private void ValidateDefaultGatewayAddressV6(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			var presetSetting = m_presetSettings.DefaultGatewayAddressPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_multiStreamPageModel.DefaultGatewayAddress, ref textInputValidationArgs, ref presetSetting);
		}

		private void ValidateDefaultGatewayAddressV4(object sender, TextInputValidationArgs textInputValidationArgs)
		{
			var presetSetting = m_presetSettings.DefaultGatewayPresets;
			m_virtualKbValidator.ValidateInputValue(SelectedStream, m_multiStreamPageModel.GatewayAddress, ref textInputValidationArgs, ref presetSetting);
		}

		/// <summary>
		/// Attaches an input manager to each address box, carrying the Min, Max, label and presets
		/// of the stream selected at that moment. It is called only from OnInitializeView, so those
		/// bounds are not rebuilt when the stream changes later.
		/// </summary>
		private void SetVirtualKeyboard()
		{
			var tiff = new VirtualKeyboardFactory();

			m_editSubnetMask.TextInputManager = tiff.CreateIpAddressTextInputManager(
				m_multiStreamPageModel.SubnetMask.GetMin(SelectedStream),
				m_multiStreamPageModel.SubnetMask.GetMax(SelectedStream),
				m_multiStreamPageModel.SubnetMask.Label,
				m_presetSettings.SubnetMaskPresets,
				ValidateSubnetMask );

			m_editIPAddress.TextInputManager = tiff.CreateIpAddressTextInputManager(
				m_multiStreamPageModel.IpAddress.GetMin( SelectedStream ),
				m_multiStreamPageModel.IpAddress.GetMax( SelectedStream ),
				m_multiStreamPageModel.IpAddress.Label,
				m_presetSettings.Ipv4AddressPresets,
				ValidateIpAddress );

			m_editIpv6LinkAddress.TextInputManager = tiff.CreateIpv6AddressTextInputManager(
				m_multiStreamPageModel.IPv6LinkLocalAddress.GetMin(SelectedStream),
				m_multiStreamPageModel.IPv6LinkLocalAddress.GetMax(SelectedStream),
				m_multiStreamPageModel.IPv6LinkLocalAddress.Label,
				m_presetSettings.Ipv6LinkAddressPresets,
				ValidateIPv6LinkLocalAddress);
			
			m_editIpv6GlobalAddress.TextInputManager = tiff.CreateIpv6AddressTextInputManager(
				m_multiStreamPageModel.IpV6GlobalAddress.GetMin( SelectedStream),
				m_multiStreamPageModel.IpV6GlobalAddress.GetMax( SelectedStream),
				m_multiStreamPageModel.IpV6GlobalAddress.Label,
				m_presetSettings.Ipv6GlobalAddressPresets,
				ValidateIPv6GlobalAddress);

			m_editIpv6PrefixMask.TextInputManager = tiff.CreateIpv6AddressTextInputManager(
				m_multiStreamPageModel.IPv6PrefixMaskAddress.GetMin( SelectedStream ),
				m_multiStreamPageModel.IPv6PrefixMaskAddress.GetMax( SelectedStream ),
				m_multiStreamPageModel.IPv6PrefixMaskAddress.Label,
				m_presetSettings.Ipv6PrefixMaskPresets,
				ValidateIPv6PrefixMaskAddress );

			m_editIpv6GlobalAddressFirstHalf.TextInputManager = tiff.CreateIpv6AddressTextInputManager( m_multiStreamPageModel.IpV6GlobalAddress.GetMin( SelectedStream ),
					m_multiStreamPageModel.IpV6GlobalAddress.GetMax( SelectedStream ),
					true,
				m_multiStreamPageModel.IpV6GlobalAddress.Label,
				ipv6GlobalAddressFirstHalfPresets,
				ValidateIpv6GlobalAddressFirstHalf );

			//if ip version is using v6
			if (m_ipVersion == EIpVersion.IpVersionV6)
			{
				m_editDefaultGatwayAddress.TextInputManager = tiff.CreateIpv6AddressTextInputManager(
					m_multiStreamPageModel.DefaultGatewayAddress.GetMin( SelectedStream ),
					m_multiStreamPageModel.DefaultGatewayAddress.GetMax( SelectedStream ),
					m_multiStreamPageModel.StringLoader.Address,
					m_presetSettings.DefaultGatewayAddressPresets,
					ValidateDefaultGatewayAddressV6 );
			}			
			else
			{
				m_editDefaultGatwayAddress.TextInputManager = tiff.CreateIpAddressTextInputManager(
					m_multiStreamPageModel.GatewayAddress.GetMin( SelectedStream ),
					m_multiStreamPageModel.GatewayAddress.GetMax( SelectedStream ),
					m_multiStreamPageModel.StringLoader.Address,
					m_presetSettings.DefaultGatewayPresets,
					ValidateDefaultGatewayAddressV4 );
			}
		}
		#endregion

		#region Initialization
		private void GetPageModels()
		{
			// Both models are keyed by type and port side one. The casts throw if the provider
			// returns a different type.
			m_multiStreamPageModel = (TrafficGenMultiStreamConfigPageModel)PageModelProvider.GetPageModel(
				new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), (int)EInstrumentPortSide.sideOne) );
			
			m_portPageModel = (EthernetPortPageModel)PageModelProvider.GetPageModel(
				new PageModelID(typeof(EthernetPortPageModel), (int)EInstrumentPortSide.sideOne) );
		}

		/// <summary>
		/// Each Request here is paired with a Release in Dispose.
		/// </summary>
		private void RequestPageModels()
		{
			// Dispose releases these in the reverse order.
			m_portPageModel.Request();
			m_multiStreamPageModel.Request();
		}

		private void UpdateTextControls()
		{
			// This first pass sets values before any combo items exist. UpdatePingControls then
			// refills the items and applies the layout and values again.
			setIPConfigControl(m_ipVersion);
			UpdatePingControls();
		}

		protected override void OnInitializeView()
		{
			// The models and helpers must exist before the base initialization and before anything
			// below reads them.
			GetPageModels();
			RequestPageModels();

			m_virtualKbValidator = new VirtualKBValidator( ClientExceptionHandler );
			m_presetSettings = WorkContext.Services.GetService<IPresetSettings>();

			base.OnInitializeView();

			// Assumes the port model's IPVersion index order matches the EIpVersion values. It
			// must be read before SetVirtualKeyboard and UpdateTextControls, because both branch
			// on it.
			m_ipVersion = (EIpVersion)m_portPageModel.IPVersion.SelectedIndex;
			SetVirtualKeyboard();
			UpdateTextControls();		
		}
		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			//release models
			if (disposing && m_portPageModel != null)
			{
				m_multiStreamPageModel.Release();
				m_portPageModel.Release();
				m_portPageModel = null;
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// In the designer layout the group box holds the DHCP and gateway panels, while the IPv6
		/// panels sit on the page at x 523; setIPConfigControl rearranges them at run time. All
		/// five combo handlers are wired here, but the text validators are attached later in
		/// SetVirtualKeyboard.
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
			m_pnlGlobalIPV6Address.Size = new System.Drawing.Size(484, 129);
			m_pnlGlobalIPV6Address.TabIndex = 2;
			m_pnlGlobalIPV6Address.Text = "Global IPV6 Address";
			// 
			// m_sepGlobal
			// 
			m_sepGlobal.DisplayState = DisplayState.Editable;
			m_sepGlobal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_sepGlobal.Location = new System.Drawing.Point(4, 0);
			m_sepGlobal.Name = "m_sepGlobal";
			m_sepGlobal.Size = new System.Drawing.Size(472, 18);
			m_sepGlobal.TabIndex = 81;
			m_sepGlobal.Text = "Global IPv6 Address";
			m_sepGlobal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblGlobalIPv6FullAddress
			// 
			m_lblGlobalIPv6FullAddress.AvsRegistrationName = null;
			m_lblGlobalIPv6FullAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblGlobalIPv6FullAddress.ControlIDString = "GlobalIPv6Address";
			m_lblGlobalIPv6FullAddress.DisplayState = DisplayState.Editable;
			m_lblGlobalIPv6FullAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblGlobalIPv6FullAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblGlobalIPv6FullAddress.Location = new System.Drawing.Point(12, 48);
			m_lblGlobalIPv6FullAddress.Name = "m_lblGlobalIPv6FullAddress";
			m_lblGlobalIPv6FullAddress.Size = new System.Drawing.Size(130, 21);
			m_lblGlobalIPv6FullAddress.TabIndex = 40;
			// 
			// m_editIpv6GlobalAddressSecondHalf
			// 
			m_editIpv6GlobalAddressSecondHalf.AvsRegistrationName = null;
			m_editIpv6GlobalAddressSecondHalf.ControlIDString = "Ipv6GlobalAddressSecondHalf";
			m_editIpv6GlobalAddressSecondHalf.DisplayState = DisplayState.Editable;
			m_editIpv6GlobalAddressSecondHalf.Label = null;
			m_editIpv6GlobalAddressSecondHalf.Location = new System.Drawing.Point(318, 47);
			m_editIpv6GlobalAddressSecondHalf.Name = "m_editIpv6GlobalAddressSecondHalf";
			m_editIpv6GlobalAddressSecondHalf.Size = new System.Drawing.Size(154, 22);
			m_editIpv6GlobalAddressSecondHalf.TabIndex = 39;
			m_editIpv6GlobalAddressSecondHalf.TextInputManager = null;
			// 
			// m_editIpv6GlobalAddressFirstHalf
			// 
			m_editIpv6GlobalAddressFirstHalf.AvsRegistrationName = null;
			m_editIpv6GlobalAddressFirstHalf.ControlIDString = "Ipv6GlobalAddressFirstHalf";
			m_editIpv6GlobalAddressFirstHalf.DisplayState = DisplayState.Editable;
			m_editIpv6GlobalAddressFirstHalf.Label = null;
			m_editIpv6GlobalAddressFirstHalf.Location = new System.Drawing.Point(155, 47);
			m_editIpv6GlobalAddressFirstHalf.Name = "m_editIpv6GlobalAddressFirstHalf";
			m_editIpv6GlobalAddressFirstHalf.Size = new System.Drawing.Size(154, 22);
			m_editIpv6GlobalAddressFirstHalf.TabIndex = 13;
			m_editIpv6GlobalAddressFirstHalf.TextInputManager = null;
			// 
			// m_editIpv6PrefixMask
			// 
			m_editIpv6PrefixMask.AvsRegistrationName = null;
			m_editIpv6PrefixMask.ControlIDString = "PrefixMask";
			m_editIpv6PrefixMask.DisplayState = DisplayState.Editable;
			m_editIpv6PrefixMask.Label = m_lblPrefixMask;
			m_editIpv6PrefixMask.Location = new System.Drawing.Point(155, 104);
			m_editIpv6PrefixMask.Name = "m_editIpv6PrefixMask";
			m_editIpv6PrefixMask.Size = new System.Drawing.Size(318, 22);
			m_editIpv6PrefixMask.TabIndex = 38;
			m_editIpv6PrefixMask.TextInputManager = null;
			// 
			// m_lblPrefixMask
			// 
			m_lblPrefixMask.AvsRegistrationName = null;
			m_lblPrefixMask.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblPrefixMask.ControlIDString = "PrefixMask";
			m_lblPrefixMask.DisplayState = DisplayState.Editable;
			m_lblPrefixMask.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblPrefixMask.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblPrefixMask.Location = new System.Drawing.Point(12, 105);
			m_lblPrefixMask.Name = "m_lblPrefixMask";
			m_lblPrefixMask.Size = new System.Drawing.Size(129, 21);
			m_lblPrefixMask.TabIndex = 37;
			m_lblPrefixMask.Text = "Prefix Mask";
			// 
			// m_cbGlobalInterfaceId
			// 
			m_cbGlobalInterfaceId.AvsRegistrationName = null;
			m_cbGlobalInterfaceId.ControlIDString = "GlobalInterfaceId";
			m_cbGlobalInterfaceId.DisplayState = DisplayState.Editable;
			m_cbGlobalInterfaceId.DropDownHeight = 243;
			m_cbGlobalInterfaceId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cbGlobalInterfaceId.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_cbGlobalInterfaceId.FormattingEnabled = true;
			m_cbGlobalInterfaceId.Label = m_lblInterfaceID;
			m_cbGlobalInterfaceId.Location = new System.Drawing.Point(155, 75);
			m_cbGlobalInterfaceId.Name = "m_cbGlobalInterfaceId";
			m_cbGlobalInterfaceId.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbGlobalInterfaceId.Size = new System.Drawing.Size(155, 23);
			m_cbGlobalInterfaceId.TabIndex = 36;
			m_cbGlobalInterfaceId.SelectionChangeCommitted += new EventHandler(m_cbGlobalInterfaceId_SelectionChangeCommitted);
			// 
			// m_lblInterfaceID
			// 
			m_lblInterfaceID.AvsRegistrationName = null;
			m_lblInterfaceID.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblInterfaceID.ControlIDString = "InterfaceID";
			m_lblInterfaceID.DisplayState = DisplayState.Editable;
			m_lblInterfaceID.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblInterfaceID.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblInterfaceID.Location = new System.Drawing.Point(12, 76);
			m_lblInterfaceID.Name = "m_lblInterfaceID";
			m_lblInterfaceID.Size = new System.Drawing.Size(130, 21);
			m_lblInterfaceID.TabIndex = 35;
			m_lblInterfaceID.Text = "Interface ID Coupled";
			// 
			// m_editIpv6GlobalAddress
			// 
			m_editIpv6GlobalAddress.AvsRegistrationName = null;
			m_editIpv6GlobalAddress.ControlIDString = "Ipv6GlobalAddress";
			m_editIpv6GlobalAddress.DisplayState = DisplayState.Editable;
			m_editIpv6GlobalAddress.Label = m_lblGlobalIPv6FullAddress;
			m_editIpv6GlobalAddress.Location = new System.Drawing.Point(155, 47);
			m_editIpv6GlobalAddress.Name = "m_editIpv6GlobalAddress";
			m_editIpv6GlobalAddress.Size = new System.Drawing.Size(318, 22);
			m_editIpv6GlobalAddress.TabIndex = 33;
			m_editIpv6GlobalAddress.TextInputManager = null;
			// 
			// m_lblGlobalIPv6Address
			// 
			m_lblGlobalIPv6Address.AvsRegistrationName = null;
			m_lblGlobalIPv6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblGlobalIPv6Address.ControlIDString = "GlobalIPv6Address";
			m_lblGlobalIPv6Address.DisplayState = DisplayState.Editable;
			m_lblGlobalIPv6Address.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblGlobalIPv6Address.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblGlobalIPv6Address.Location = new System.Drawing.Point(13, 47);
			m_lblGlobalIPv6Address.Name = "m_lblGlobalIPv6Address";
			m_lblGlobalIPv6Address.Size = new System.Drawing.Size(146, 21);
			m_lblGlobalIPv6Address.TabIndex = 32;
			// 
			// m_txtGlobalStatus
			// 
			m_txtGlobalStatus.AvsRegistrationName = null;
			m_txtGlobalStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_txtGlobalStatus.ControlIDString = "GlobalStatus";
			m_txtGlobalStatus.DisplayState = DisplayState.Editable;
			m_txtGlobalStatus.Label = m_lblGlobalMode;
			m_txtGlobalStatus.Location = new System.Drawing.Point(318, 18);
			m_txtGlobalStatus.Name = "m_txtGlobalStatus";
			m_txtGlobalStatus.ReadOnly = true;
			m_txtGlobalStatus.Size = new System.Drawing.Size(154, 22);
			m_txtGlobalStatus.TabIndex = 31;
			m_txtGlobalStatus.TabStop = false;
			m_txtGlobalStatus.TextInputManager = null;
			// 
			// m_lblGlobalMode
			// 
			m_lblGlobalMode.AvsRegistrationName = null;
			m_lblGlobalMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblGlobalMode.ControlIDString = "GlobalIPV6Mode";
			m_lblGlobalMode.DisplayState = DisplayState.Editable;
			m_lblGlobalMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblGlobalMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblGlobalMode.Location = new System.Drawing.Point(12, 19);
			m_lblGlobalMode.Name = "m_lblGlobalMode";
			m_lblGlobalMode.Size = new System.Drawing.Size(116, 21);
			m_lblGlobalMode.TabIndex = 29;
			m_lblGlobalMode.Text = "Mode";
			// 
			// m_cbGlobalMode
			// 
			m_cbGlobalMode.AvsRegistrationName = null;
			m_cbGlobalMode.ControlIDString = "GlobalMode";
			m_cbGlobalMode.DisplayState = DisplayState.Editable;
			m_cbGlobalMode.DropDownHeight = 243;
			m_cbGlobalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cbGlobalMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_cbGlobalMode.FormattingEnabled = true;
			m_cbGlobalMode.Label = m_lblGlobalMode;
			m_cbGlobalMode.Location = new System.Drawing.Point(155, 18);
			m_cbGlobalMode.Name = "m_cbGlobalMode";
			m_cbGlobalMode.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbGlobalMode.Size = new System.Drawing.Size(154, 23);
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
			m_pnlLinkLocalIPV6Address.Size = new System.Drawing.Size(484, 76);
			m_pnlLinkLocalIPV6Address.TabIndex = 0;
			// 
			// m_sepLinkLocal
			// 
			m_sepLinkLocal.DisplayState = DisplayState.Editable;
			m_sepLinkLocal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_sepLinkLocal.Location = new System.Drawing.Point(4, 3);
			m_sepLinkLocal.Name = "m_sepLinkLocal";
			m_sepLinkLocal.Size = new System.Drawing.Size(472, 18);
			m_sepLinkLocal.TabIndex = 80;
			m_sepLinkLocal.Text = "Link-Local IPv6 Address";
			m_sepLinkLocal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_editIpv6LinkAddress
			// 
			m_editIpv6LinkAddress.AvsRegistrationName = null;
			m_editIpv6LinkAddress.ControlIDString = "Ipv6LinkAddress";
			m_editIpv6LinkAddress.DisplayState = DisplayState.Editable;
			m_editIpv6LinkAddress.Label = m_lblIpv6LinkAddress;
			m_editIpv6LinkAddress.Location = new System.Drawing.Point(155, 52);
			m_editIpv6LinkAddress.Name = "m_editIpv6LinkAddress";
			m_editIpv6LinkAddress.Size = new System.Drawing.Size(318, 22);
			m_editIpv6LinkAddress.TabIndex = 27;
			m_editIpv6LinkAddress.TextInputManager = null;
			// 
			// m_lblIpv6LinkAddress
			// 
			m_lblIpv6LinkAddress.AvsRegistrationName = null;
			m_lblIpv6LinkAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblIpv6LinkAddress.ControlIDString = "Address";
			m_lblIpv6LinkAddress.DisplayState = DisplayState.Editable;
			m_lblIpv6LinkAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblIpv6LinkAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblIpv6LinkAddress.Location = new System.Drawing.Point(12, 53);
			m_lblIpv6LinkAddress.Name = "m_lblIpv6LinkAddress";
			m_lblIpv6LinkAddress.Size = new System.Drawing.Size(116, 21);
			m_lblIpv6LinkAddress.TabIndex = 26;
			m_lblIpv6LinkAddress.Text = "Address";
			// 
			// m_txtLinkStatus
			// 
			m_txtLinkStatus.AvsRegistrationName = null;
			m_txtLinkStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_txtLinkStatus.ControlIDString = "LinkStatus";
			m_txtLinkStatus.DisplayState = DisplayState.Editable;
			m_txtLinkStatus.Label = m_lblIpv6LinkAddress;
			m_txtLinkStatus.Location = new System.Drawing.Point(318, 24);
			m_txtLinkStatus.Name = "m_txtLinkStatus";
			m_txtLinkStatus.ReadOnly = true;
			m_txtLinkStatus.Size = new System.Drawing.Size(154, 22);
			m_txtLinkStatus.TabIndex = 25;
			m_txtLinkStatus.TabStop = false;
			m_txtLinkStatus.TextInputManager = null;
			// 
			// m_cbLinkMode
			// 
			m_cbLinkMode.AvsRegistrationName = null;
			m_cbLinkMode.ControlIDString = "LinkMode";
			m_cbLinkMode.DisplayState = DisplayState.Editable;
			m_cbLinkMode.DropDownHeight = 243;
			m_cbLinkMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cbLinkMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_cbLinkMode.FormattingEnabled = true;
			m_cbLinkMode.Label = m_lblLinkMode;
			m_cbLinkMode.Location = new System.Drawing.Point(155, 24);
			m_cbLinkMode.Name = "m_cbLinkMode";
			m_cbLinkMode.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbLinkMode.Size = new System.Drawing.Size(154, 23);
			m_cbLinkMode.TabIndex = 23;
			m_cbLinkMode.SelectionChangeCommitted += new EventHandler(m_cbLinkMode_SelectionChangeCommitted);
			// 
			// m_lblLinkMode
			// 
			m_lblLinkMode.AvsRegistrationName = null;
			m_lblLinkMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblLinkMode.ControlIDString = "LinkMode";
			m_lblLinkMode.DisplayState = DisplayState.Editable;
			m_lblLinkMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblLinkMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblLinkMode.Location = new System.Drawing.Point(12, 25);
			m_lblLinkMode.Name = "m_lblLinkMode";
			m_lblLinkMode.Size = new System.Drawing.Size(94, 21);
			m_lblLinkMode.TabIndex = 22;
			m_lblLinkMode.Text = "Mode";
			// 
			// m_lblAddress
			// 
			m_lblAddress.AvsRegistrationName = null;
			m_lblAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblAddress.ControlIDString = "Address";
			m_lblAddress.DisplayState = DisplayState.Editable;
			m_lblAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblAddress.Location = new System.Drawing.Point(12, 49);
			m_lblAddress.Name = "m_lblAddress";
			m_lblAddress.Size = new System.Drawing.Size(75, 21);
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
			m_pnlDefaultGetway.Size = new System.Drawing.Size(484, 72);
			m_pnlDefaultGetway.TabIndex = 1;
			// 
			// m_lblDegaultGateway
			// 
			m_lblDegaultGateway.DisplayState = DisplayState.Editable;
			m_lblDegaultGateway.ForeColor = System.Drawing.SystemColors.ControlText;
			m_lblDegaultGateway.Location = new System.Drawing.Point(4, 0);
			m_lblDegaultGateway.Name = "m_lblDegaultGateway";
			m_lblDegaultGateway.Size = new System.Drawing.Size(472, 18);
			m_lblDegaultGateway.TabIndex = 79;
			m_lblDegaultGateway.Text = "Default Gateway";
			m_lblDegaultGateway.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbMode
			// 
			m_cbMode.AvsRegistrationName = null;
			m_cbMode.ControlIDString = "Mode";
			m_cbMode.DisplayState = DisplayState.Editable;
			m_cbMode.DropDownHeight = 243;
			m_cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cbMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_cbMode.FormattingEnabled = true;
			m_cbMode.Label = m_lblMode;
			m_cbMode.Location = new System.Drawing.Point(155, 20);
			m_cbMode.Name = "m_cbMode";
			m_cbMode.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbMode.Size = new System.Drawing.Size(154, 23);
			m_cbMode.TabIndex = 25;
			m_cbMode.SelectionChangeCommitted += new EventHandler(m_cbMode_SelectionChangeCommitted);
			// 
			// m_lblMode
			// 
			m_lblMode.AvsRegistrationName = null;
			m_lblMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblMode.ControlIDString = "Mode";
			m_lblMode.DisplayState = DisplayState.Editable;
			m_lblMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblMode.Location = new System.Drawing.Point(12, 21);
			m_lblMode.Name = "m_lblMode";
			m_lblMode.Size = new System.Drawing.Size(116, 21);
			m_lblMode.TabIndex = 20;
			m_lblMode.Text = "Mode";
			// 
			// m_editDefaultGatwayAddress
			// 
			m_editDefaultGatwayAddress.AvsRegistrationName = null;
			m_editDefaultGatwayAddress.ControlIDString = "DefaultGatwayAddress";
			m_editDefaultGatwayAddress.DisplayState = DisplayState.Editable;
			m_editDefaultGatwayAddress.Label = m_lblAddress;
			m_editDefaultGatwayAddress.Location = new System.Drawing.Point(155, 48);
			m_editDefaultGatwayAddress.Name = "m_editDefaultGatwayAddress";
			m_editDefaultGatwayAddress.Size = new System.Drawing.Size(317, 22);
			m_editDefaultGatwayAddress.TabIndex = 24;
			m_editDefaultGatwayAddress.TextInputManager = null;
			// 
			// m_editDefaultGatwayStatus
			// 
			m_editDefaultGatwayStatus.AvsRegistrationName = null;
			m_editDefaultGatwayStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_editDefaultGatwayStatus.ControlIDString = "TotalTransmitRate";
			m_editDefaultGatwayStatus.DisplayState = DisplayState.Editable;
			m_editDefaultGatwayStatus.Label = m_lblAddress;
			m_editDefaultGatwayStatus.Location = new System.Drawing.Point(318, 20);
			m_editDefaultGatwayStatus.Name = "m_editDefaultGatwayStatus";
			m_editDefaultGatwayStatus.ReadOnly = true;
			m_editDefaultGatwayStatus.Size = new System.Drawing.Size(154, 22);
			m_editDefaultGatwayStatus.TabIndex = 23;
			m_editDefaultGatwayStatus.TabStop = false;
			m_editDefaultGatwayStatus.TextInputManager = null;
			// 
			// m_cbDefaultGateway
			// 
			m_cbDefaultGateway.AvsRegistrationName = null;
			m_cbDefaultGateway.ControlIDString = "DefaultGateway";
			m_cbDefaultGateway.DisplayState = DisplayState.Editable;
			m_cbDefaultGateway.DropDownHeight = 243;
			m_cbDefaultGateway.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			m_cbDefaultGateway.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_cbDefaultGateway.FormattingEnabled = true;
			m_cbDefaultGateway.Label = m_lblMode;
			m_cbDefaultGateway.Location = new System.Drawing.Point(155, 20);
			m_cbDefaultGateway.Name = "m_cbDefaultGateway";
			m_cbDefaultGateway.NavigationStopCriteria = NavigationStopCriteria.UseTabStop;
			m_cbDefaultGateway.Size = new System.Drawing.Size(154, 23);
			m_cbDefaultGateway.TabIndex = 21;
			m_cbDefaultGateway.SelectionChangeCommitted += new EventHandler(m_cbDefaultGateway_SelectionChangeCommitted);
			// 
			// m_gpIPV4
			// 
			m_gpIPV4.AvsRegistrationName = null;
			m_gpIPV4.ControlIDString = "a200CompUIGroupBox1";
			m_gpIPV4.Controls.Add(m_pnlDHCP);
			m_gpIPV4.Controls.Add(m_pnlDefaultGetway);
			m_gpIPV4.DisplayState = DisplayState.Editable;
			m_gpIPV4.Location = new System.Drawing.Point(4, 0);
			m_gpIPV4.Name = "m_gpIPV4";
			m_gpIPV4.Size = new System.Drawing.Size(492, 153);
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
			m_pnlDHCP.Size = new System.Drawing.Size(315, 57);
			m_pnlDHCP.TabIndex = 71;
			// 
			// m_editSubnetMask
			// 
			m_editSubnetMask.AvsRegistrationName = null;
			m_editSubnetMask.ControlIDString = "SubnetMask";
			m_editSubnetMask.DisplayState = DisplayState.Editable;
			m_editSubnetMask.Label = m_lblSubNetMask;
			m_editSubnetMask.Location = new System.Drawing.Point(155, 32);
			m_editSubnetMask.Name = "m_editSubnetMask";
			m_editSubnetMask.Size = new System.Drawing.Size(154, 22);
			m_editSubnetMask.TabIndex = 77;
			m_editSubnetMask.TextInputManager = null;
			// 
			// m_lblSubNetMask
			// 
			m_lblSubNetMask.AvsRegistrationName = null;
			m_lblSubNetMask.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblSubNetMask.ControlIDString = "a200CompUILabel4";
			m_lblSubNetMask.DisplayState = DisplayState.Editable;
			m_lblSubNetMask.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblSubNetMask.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblSubNetMask.Location = new System.Drawing.Point(4, 32);
			m_lblSubNetMask.Name = "m_lblSubNetMask";
			m_lblSubNetMask.Size = new System.Drawing.Size(88, 21);
			m_lblSubNetMask.TabIndex = 76;
			m_lblSubNetMask.Text = "Subnet Mask";
			// 
			// m_editIPAddress
			// 
			m_editIPAddress.AvsRegistrationName = null;
			m_editIPAddress.ControlIDString = "IPAddress";
			m_editIPAddress.DisplayState = DisplayState.Editable;
			m_editIPAddress.Label = m_lblIPAddress;
			m_editIPAddress.Location = new System.Drawing.Point(155, 6);
			m_editIPAddress.Name = "m_editIPAddress";
			m_editIPAddress.Size = new System.Drawing.Size(154, 22);
			m_editIPAddress.TabIndex = 75;
			m_editIPAddress.TextInputManager = null;
			// 
			// m_lblIPAddress
			// 
			m_lblIPAddress.AvsRegistrationName = null;
			m_lblIPAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			m_lblIPAddress.ControlIDString = "a200CompUILabel4";
			m_lblIPAddress.DisplayState = DisplayState.Editable;
			m_lblIPAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			m_lblIPAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			m_lblIPAddress.Location = new System.Drawing.Point(4, 6);
			m_lblIPAddress.Name = "m_lblIPAddress";
			m_lblIPAddress.Size = new System.Drawing.Size(88, 21);
			m_lblIPAddress.TabIndex = 74;
			m_lblIPAddress.Text = "IP Address ";
			// 
			// IPConfigMultiStream
			// 
			BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			Controls.Add(m_pnlLinkLocalIPV6Address);
			Controls.Add(m_pnlGlobalIPV6Address);
			Controls.Add(m_gpIPV4);
			Name = "IPConfigMultiStream";
			Size = new System.Drawing.Size(1089, 619);
			m_pnlGlobalIPV6Address.ResumeLayout(false);
			m_pnlLinkLocalIPV6Address.ResumeLayout(false);
			m_pnlDefaultGetway.ResumeLayout(false);
			m_gpIPV4.ResumeLayout(false);
			m_pnlDHCP.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion

	}
}
