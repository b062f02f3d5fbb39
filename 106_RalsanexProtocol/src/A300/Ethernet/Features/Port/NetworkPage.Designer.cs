namespace Ralsanex.Protocol.A300.Ethernet.Features.Port
{
	partial class NetworkPage
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
			if (disposing && (m_portPageModel != null))
			{
				m_portPageModel.Release();
				m_rscPageModel.Release();
				m_portPageModel = null;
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
			this.m_lblIpVersion = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbIPv = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_pnlIpV6 = new Ralsanex.Kernos.Windows.Controls.XPanel();
			this.m_cbMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_editIpv6GlobalAddressFirstHalf = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblEditIpv6GlobalAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_editIpv6GlobalAddressSecondHalf = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_editDefaultGatewayAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblDefaultGatewayAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_editIpv6PrefixMask = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblEditIpv6PrefixMask = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbGlobalInterfaceId = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblGlobalInterfaceId = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_sepDefaultGateway = new Ralsanex.Protocol.Services.UI.Controls.A200CompUISeparator();
			this.m_cbGlobalMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblGlobalMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtGlobalStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_editIpv6GlobalAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_cbLinkMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblLinkMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtLinkStatus = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_editIpv6LinkAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblEditIpv6LinkAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_sepGlobal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUISeparator();
			this.m_sepLinkLocal = new Ralsanex.Protocol.Services.UI.Controls.A200CompUISeparator();
			this.m_pnlIpV4 = new Ralsanex.Kernos.Windows.Controls.XPanel();
			this.m_cbDefaultGateway = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblDefaultGatewayMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_editDefaultGateway = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblEditDefaultGatewayAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_sepIpv4DegaultGateway = new Ralsanex.Protocol.Services.UI.Controls.A200CompUISeparator();
			this.m_txtDHCPSerAdd = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblIPv4ServerAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_editSubnetMask = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblSubNetMask = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_editIPAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblIPAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_dtDHCPLeaseExpires = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblIPv4LeaseExpires = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_dtDHCPLeaseObtained = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox();
			this.m_lblIPv4LeaseObtained = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbDHCP = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblDHCP = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_gbIP = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_lblMacAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_txtMacAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_gbMacAddress = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_gpVlan1 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_txtVlan1Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblVlan1Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbVlan1Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblVlan1Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbVlan1Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblVlan1Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbVlan1Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblVlan1Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_gpVlan2 = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
			this.m_txtVlan2Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
			this.m_lblVlan2Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbVlan2Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblVlan2Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbVlan2Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblVlan2Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbVlan2Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_lblVlan2Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_lblVlanMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
			this.m_cbVlanMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
			this.m_pnlIpV6.SuspendLayout();
			this.m_pnlIpV4.SuspendLayout();
			this.m_gbIP.SuspendLayout();
			this.m_gbMacAddress.SuspendLayout();
			this.m_gpVlan1.SuspendLayout();
			this.m_gpVlan2.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblIpVersion
			// 
			this.m_lblIpVersion.AvsRegistrationName = null;
			this.m_lblIpVersion.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblIpVersion.ControlIDString = "IpVersion";
			this.m_lblIpVersion.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblIpVersion.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblIpVersion.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblIpVersion.Location = new System.Drawing.Point(6, 18);
			this.m_lblIpVersion.Name = "m_lblIpVersion";
			this.m_lblIpVersion.Size = new System.Drawing.Size(66, 20);
			this.m_lblIpVersion.TabIndex = 46;
			this.m_lblIpVersion.Text = "IP Version";
			// 
			// m_cbIPv
			// 
			this.m_cbIPv.AvsRegistrationName = null;
			this.m_cbIPv.ControlIDString = "IPversion";
			this.m_cbIPv.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbIPv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbIPv.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbIPv.FormattingEnabled = true;
			this.m_cbIPv.Label = this.m_lblIpVersion;
			this.m_cbIPv.Location = new System.Drawing.Point(111, 15);
			this.m_cbIPv.Name = "m_cbIPv";
			this.m_cbIPv.Size = new System.Drawing.Size(252, 23);
			this.m_cbIPv.TabIndex = 47;
			this.m_cbIPv.SelectionChangeCommitted += new System.EventHandler(this.m_cbIPv_SelectionChangeCommitted);
			// 
			// m_pnlIpV6
			// 
			this.m_pnlIpV6.Controls.Add(this.m_cbMode);
			this.m_pnlIpV6.Controls.Add(this.m_editIpv6GlobalAddressFirstHalf);
			this.m_pnlIpV6.Controls.Add(this.m_txtStatus);
			this.m_pnlIpV6.Controls.Add(this.m_editIpv6GlobalAddressSecondHalf);
			this.m_pnlIpV6.Controls.Add(this.m_editDefaultGatewayAddress);
			this.m_pnlIpV6.Controls.Add(this.m_editIpv6PrefixMask);
			this.m_pnlIpV6.Controls.Add(this.m_lblDefaultGatewayAddress);
			this.m_pnlIpV6.Controls.Add(this.m_lblEditIpv6PrefixMask);
			this.m_pnlIpV6.Controls.Add(this.m_lblMode);
			this.m_pnlIpV6.Controls.Add(this.m_cbGlobalInterfaceId);
			this.m_pnlIpV6.Controls.Add(this.m_sepDefaultGateway);
			this.m_pnlIpV6.Controls.Add(this.m_lblGlobalInterfaceId);
			this.m_pnlIpV6.Controls.Add(this.m_cbGlobalMode);
			this.m_pnlIpV6.Controls.Add(this.m_txtGlobalStatus);
			this.m_pnlIpV6.Controls.Add(this.m_editIpv6GlobalAddress);
			this.m_pnlIpV6.Controls.Add(this.m_lblEditIpv6GlobalAddress);
			this.m_pnlIpV6.Controls.Add(this.m_lblGlobalMode);
			this.m_pnlIpV6.Controls.Add(this.m_cbLinkMode);
			this.m_pnlIpV6.Controls.Add(this.m_txtLinkStatus);
			this.m_pnlIpV6.Controls.Add(this.m_editIpv6LinkAddress);
			this.m_pnlIpV6.Controls.Add(this.m_lblEditIpv6LinkAddress);
			this.m_pnlIpV6.Controls.Add(this.m_lblLinkMode);
			this.m_pnlIpV6.Controls.Add(this.m_sepGlobal);
			this.m_pnlIpV6.Controls.Add(this.m_sepLinkLocal);
			this.m_pnlIpV6.Location = new System.Drawing.Point(661, 22);
			this.m_pnlIpV6.Name = "m_pnlIpV6";
			this.m_pnlIpV6.Size = new System.Drawing.Size(379, 263);
			this.m_pnlIpV6.TabIndex = 50;
			// 
			// m_cbMode
			// 
			this.m_cbMode.AvsRegistrationName = null;
			this.m_cbMode.ControlIDString = "Mode";
			this.m_cbMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbMode.FormattingEnabled = true;
			this.m_cbMode.Label = this.m_lblMode;
			this.m_cbMode.Location = new System.Drawing.Point(83, 208);
			this.m_cbMode.Name = "m_cbMode";
			this.m_cbMode.Size = new System.Drawing.Size(139, 23);
			this.m_cbMode.TabIndex = 76;
			this.m_cbMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbMode_SelectionChangeCommitted);
			// 
			// m_lblMode
			// 
			this.m_lblMode.AvsRegistrationName = null;
			this.m_lblMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblMode.ControlIDString = "xLabel8";
			this.m_lblMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblMode.Location = new System.Drawing.Point(8, 211);
			this.m_lblMode.Name = "m_lblMode";
			this.m_lblMode.Size = new System.Drawing.Size(69, 19);
			this.m_lblMode.TabIndex = 74;
			this.m_lblMode.Text = "Mode";
			// 
			// m_editIpv6GlobalAddressFirstHalf
			// 
			this.m_editIpv6GlobalAddressFirstHalf.AvsRegistrationName = null;
			this.m_editIpv6GlobalAddressFirstHalf.ControlIDString = "Ipv6GlobalAddressFirstHalf";
			this.m_editIpv6GlobalAddressFirstHalf.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editIpv6GlobalAddressFirstHalf.Label = this.m_lblEditIpv6GlobalAddress;
			this.m_editIpv6GlobalAddressFirstHalf.Location = new System.Drawing.Point(83, 112);
			this.m_editIpv6GlobalAddressFirstHalf.Name = "m_editIpv6GlobalAddressFirstHalf";
			this.m_editIpv6GlobalAddressFirstHalf.Size = new System.Drawing.Size(144, 22);
			this.m_editIpv6GlobalAddressFirstHalf.TabIndex = 69;
			this.m_editIpv6GlobalAddressFirstHalf.TextInputManager = null;
			// 
			// m_lblEditIpv6GlobalAddress
			// 
			this.m_lblEditIpv6GlobalAddress.AvsRegistrationName = null;
			this.m_lblEditIpv6GlobalAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblEditIpv6GlobalAddress.ControlIDString = "xLabel3";
			this.m_lblEditIpv6GlobalAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblEditIpv6GlobalAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblEditIpv6GlobalAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblEditIpv6GlobalAddress.Location = new System.Drawing.Point(8, 113);
			this.m_lblEditIpv6GlobalAddress.Name = "m_lblEditIpv6GlobalAddress";
			this.m_lblEditIpv6GlobalAddress.Size = new System.Drawing.Size(69, 19);
			this.m_lblEditIpv6GlobalAddress.TabIndex = 55;
			this.m_lblEditIpv6GlobalAddress.Text = "Address";
			// 
			// m_txtStatus
			// 
			this.m_txtStatus.AvsRegistrationName = null;
			this.m_txtStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_txtStatus.ControlIDString = "TotalTransmitRate";
			this.m_txtStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_txtStatus.Label = null;
			this.m_txtStatus.Location = new System.Drawing.Point(232, 208);
			this.m_txtStatus.Multiline = true;
			this.m_txtStatus.Name = "m_txtStatus";
			this.m_txtStatus.ReadOnly = true;
			this.m_txtStatus.Size = new System.Drawing.Size(139, 23);
			this.m_txtStatus.TabIndex = 78;
			this.m_txtStatus.TextInputManager = null;
			// 
			// m_editIpv6GlobalAddressSecondHalf
			// 
			this.m_editIpv6GlobalAddressSecondHalf.AvsRegistrationName = null;
			this.m_editIpv6GlobalAddressSecondHalf.ControlIDString = "Ipv6GlobalAddressSecondHalf";
			this.m_editIpv6GlobalAddressSecondHalf.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editIpv6GlobalAddressSecondHalf.Label = this.m_lblEditIpv6GlobalAddress;
			this.m_editIpv6GlobalAddressSecondHalf.Location = new System.Drawing.Point(226, 112);
			this.m_editIpv6GlobalAddressSecondHalf.Name = "m_editIpv6GlobalAddressSecondHalf";
			this.m_editIpv6GlobalAddressSecondHalf.Size = new System.Drawing.Size(145, 22);
			this.m_editIpv6GlobalAddressSecondHalf.TabIndex = 68;
			this.m_editIpv6GlobalAddressSecondHalf.TextInputManager = null;
			// 
			// m_editDefaultGatewayAddress
			// 
			this.m_editDefaultGatewayAddress.AvsRegistrationName = null;
			this.m_editDefaultGatewayAddress.ControlIDString = "DefaultGatewayAddress";
			this.m_editDefaultGatewayAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editDefaultGatewayAddress.Label = this.m_lblDefaultGatewayAddress;
			this.m_editDefaultGatewayAddress.Location = new System.Drawing.Point(83, 235);
			this.m_editDefaultGatewayAddress.Name = "m_editDefaultGatewayAddress";
			this.m_editDefaultGatewayAddress.Size = new System.Drawing.Size(288, 22);
			this.m_editDefaultGatewayAddress.TabIndex = 77;
			this.m_editDefaultGatewayAddress.TextInputManager = null;
			// 
			// m_lblDefaultGatewayAddress
			// 
			this.m_lblDefaultGatewayAddress.AvsRegistrationName = null;
			this.m_lblDefaultGatewayAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblDefaultGatewayAddress.ControlIDString = "xLabel7";
			this.m_lblDefaultGatewayAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblDefaultGatewayAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblDefaultGatewayAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblDefaultGatewayAddress.Location = new System.Drawing.Point(8, 235);
			this.m_lblDefaultGatewayAddress.Name = "m_lblDefaultGatewayAddress";
			this.m_lblDefaultGatewayAddress.Size = new System.Drawing.Size(69, 19);
			this.m_lblDefaultGatewayAddress.TabIndex = 75;
			this.m_lblDefaultGatewayAddress.Text = "Address";
			// 
			// m_editIpv6PrefixMask
			// 
			this.m_editIpv6PrefixMask.AvsRegistrationName = null;
			this.m_editIpv6PrefixMask.ControlIDString = "PrefixMask";
			this.m_editIpv6PrefixMask.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editIpv6PrefixMask.Label = this.m_lblEditIpv6PrefixMask;
			this.m_editIpv6PrefixMask.Location = new System.Drawing.Point(83, 165);
			this.m_editIpv6PrefixMask.Name = "m_editIpv6PrefixMask";
			this.m_editIpv6PrefixMask.Size = new System.Drawing.Size(288, 22);
			this.m_editIpv6PrefixMask.TabIndex = 62;
			this.m_editIpv6PrefixMask.TextInputManager = null;
			// 
			// m_lblEditIpv6PrefixMask
			// 
			this.m_lblEditIpv6PrefixMask.AvsRegistrationName = null;
			this.m_lblEditIpv6PrefixMask.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblEditIpv6PrefixMask.ControlIDString = "xLabel6";
			this.m_lblEditIpv6PrefixMask.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblEditIpv6PrefixMask.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblEditIpv6PrefixMask.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblEditIpv6PrefixMask.Location = new System.Drawing.Point(8, 165);
			this.m_lblEditIpv6PrefixMask.Name = "m_lblEditIpv6PrefixMask";
			this.m_lblEditIpv6PrefixMask.Size = new System.Drawing.Size(77, 19);
			this.m_lblEditIpv6PrefixMask.TabIndex = 61;
			this.m_lblEditIpv6PrefixMask.Text = "Prefix Mask";
			// 
			// m_cbGlobalInterfaceId
			// 
			this.m_cbGlobalInterfaceId.AvsRegistrationName = null;
			this.m_cbGlobalInterfaceId.ControlIDString = "GlobalInterfaceId";
			this.m_cbGlobalInterfaceId.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbGlobalInterfaceId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbGlobalInterfaceId.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbGlobalInterfaceId.FormattingEnabled = true;
			this.m_cbGlobalInterfaceId.Label = this.m_lblGlobalInterfaceId;
			this.m_cbGlobalInterfaceId.Location = new System.Drawing.Point(232, 138);
			this.m_cbGlobalInterfaceId.Name = "m_cbGlobalInterfaceId";
			this.m_cbGlobalInterfaceId.Size = new System.Drawing.Size(139, 23);
			this.m_cbGlobalInterfaceId.TabIndex = 60;
			this.m_cbGlobalInterfaceId.SelectionChangeCommitted += new System.EventHandler(this.m_cbGlobalInterfaceId_SelectionChangeCommitted);
			// 
			// m_lblGlobalInterfaceId
			// 
			this.m_lblGlobalInterfaceId.AvsRegistrationName = null;
			this.m_lblGlobalInterfaceId.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblGlobalInterfaceId.ControlIDString = "xLabel5";
			this.m_lblGlobalInterfaceId.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblGlobalInterfaceId.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblGlobalInterfaceId.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblGlobalInterfaceId.Location = new System.Drawing.Point(8, 142);
			this.m_lblGlobalInterfaceId.Name = "m_lblGlobalInterfaceId";
			this.m_lblGlobalInterfaceId.Size = new System.Drawing.Size(145, 19);
			this.m_lblGlobalInterfaceId.TabIndex = 59;
			this.m_lblGlobalInterfaceId.Text = "Interface ID Coupled";
			// 
			// m_sepDefaultGateway
			// 
			this.m_sepDefaultGateway.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_sepDefaultGateway.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_sepDefaultGateway.Location = new System.Drawing.Point(4, 190);
			this.m_sepDefaultGateway.Name = "m_sepDefaultGateway";
			this.m_sepDefaultGateway.Size = new System.Drawing.Size(371, 18);
			this.m_sepDefaultGateway.TabIndex = 73;
			this.m_sepDefaultGateway.Text = "Default Gateway";
			this.m_sepDefaultGateway.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbGlobalMode
			// 
			this.m_cbGlobalMode.AvsRegistrationName = null;
			this.m_cbGlobalMode.ControlIDString = "GlobalMode";
			this.m_cbGlobalMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbGlobalMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbGlobalMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbGlobalMode.FormattingEnabled = true;
			this.m_cbGlobalMode.Label = this.m_lblGlobalMode;
			this.m_cbGlobalMode.Location = new System.Drawing.Point(83, 84);
			this.m_cbGlobalMode.Name = "m_cbGlobalMode";
			this.m_cbGlobalMode.Size = new System.Drawing.Size(139, 23);
			this.m_cbGlobalMode.TabIndex = 56;
			this.m_cbGlobalMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbGlobalMode_SelectionChangeCommitted);
			// 
			// m_lblGlobalMode
			// 
			this.m_lblGlobalMode.AvsRegistrationName = null;
			this.m_lblGlobalMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblGlobalMode.ControlIDString = "xLabel4";
			this.m_lblGlobalMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblGlobalMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblGlobalMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblGlobalMode.Location = new System.Drawing.Point(8, 87);
			this.m_lblGlobalMode.Name = "m_lblGlobalMode";
			this.m_lblGlobalMode.Size = new System.Drawing.Size(69, 19);
			this.m_lblGlobalMode.TabIndex = 54;
			this.m_lblGlobalMode.Text = "Mode";
			// 
			// m_txtGlobalStatus
			// 
			this.m_txtGlobalStatus.AvsRegistrationName = null;
			this.m_txtGlobalStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_txtGlobalStatus.ControlIDString = "GlobalStatus";
			this.m_txtGlobalStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_txtGlobalStatus.Label = null;
			this.m_txtGlobalStatus.Location = new System.Drawing.Point(232, 85);
			this.m_txtGlobalStatus.Multiline = true;
			this.m_txtGlobalStatus.Name = "m_txtGlobalStatus";
			this.m_txtGlobalStatus.ReadOnly = true;
			this.m_txtGlobalStatus.Size = new System.Drawing.Size(139, 23);
			this.m_txtGlobalStatus.TabIndex = 58;
			this.m_txtGlobalStatus.TabStop = false;
			this.m_txtGlobalStatus.TextInputManager = null;
			// 
			// m_editIpv6GlobalAddress
			// 
			this.m_editIpv6GlobalAddress.AvsRegistrationName = null;
			this.m_editIpv6GlobalAddress.ControlIDString = "Ipv6GlobalAddress";
			this.m_editIpv6GlobalAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editIpv6GlobalAddress.Label = this.m_lblEditIpv6GlobalAddress;
			this.m_editIpv6GlobalAddress.Location = new System.Drawing.Point(83, 112);
			this.m_editIpv6GlobalAddress.Name = "m_editIpv6GlobalAddress";
			this.m_editIpv6GlobalAddress.Size = new System.Drawing.Size(288, 22);
			this.m_editIpv6GlobalAddress.TabIndex = 57;
			this.m_editIpv6GlobalAddress.TextInputManager = null;
			// 
			// m_cbLinkMode
			// 
			this.m_cbLinkMode.AvsRegistrationName = null;
			this.m_cbLinkMode.ControlIDString = "LinkMode";
			this.m_cbLinkMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbLinkMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbLinkMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbLinkMode.FormattingEnabled = true;
			this.m_cbLinkMode.Label = this.m_lblLinkMode;
			this.m_cbLinkMode.Location = new System.Drawing.Point(83, 18);
			this.m_cbLinkMode.Name = "m_cbLinkMode";
			this.m_cbLinkMode.Size = new System.Drawing.Size(139, 23);
			this.m_cbLinkMode.TabIndex = 51;
			this.m_cbLinkMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbLinkMode_SelectionChangeCommitted);
			// 
			// m_lblLinkMode
			// 
			this.m_lblLinkMode.AvsRegistrationName = null;
			this.m_lblLinkMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblLinkMode.ControlIDString = "xLabel1";
			this.m_lblLinkMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblLinkMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblLinkMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblLinkMode.Location = new System.Drawing.Point(8, 21);
			this.m_lblLinkMode.Name = "m_lblLinkMode";
			this.m_lblLinkMode.Size = new System.Drawing.Size(69, 19);
			this.m_lblLinkMode.TabIndex = 50;
			this.m_lblLinkMode.Text = "Mode";
			// 
			// m_txtLinkStatus
			// 
			this.m_txtLinkStatus.AvsRegistrationName = null;
			this.m_txtLinkStatus.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_txtLinkStatus.ControlIDString = "LinkStatus";
			this.m_txtLinkStatus.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_txtLinkStatus.Label = null;
			this.m_txtLinkStatus.Location = new System.Drawing.Point(232, 18);
			this.m_txtLinkStatus.Multiline = true;
			this.m_txtLinkStatus.Name = "m_txtLinkStatus";
			this.m_txtLinkStatus.ReadOnly = true;
			this.m_txtLinkStatus.Size = new System.Drawing.Size(139, 23);
			this.m_txtLinkStatus.TabIndex = 53;
			this.m_txtLinkStatus.TabStop = false;
			this.m_txtLinkStatus.TextInputManager = null;
			// 
			// m_editIpv6LinkAddress
			// 
			this.m_editIpv6LinkAddress.AvsRegistrationName = null;
			this.m_editIpv6LinkAddress.ControlIDString = "Ipv6LinkAddress";
			this.m_editIpv6LinkAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editIpv6LinkAddress.Label = this.m_lblEditIpv6LinkAddress;
			this.m_editIpv6LinkAddress.Location = new System.Drawing.Point(83, 45);
			this.m_editIpv6LinkAddress.Name = "m_editIpv6LinkAddress";
			this.m_editIpv6LinkAddress.Size = new System.Drawing.Size(288, 22);
			this.m_editIpv6LinkAddress.TabIndex = 52;
			this.m_editIpv6LinkAddress.TextInputManager = null;
			// 
			// m_lblEditIpv6LinkAddress
			// 
			this.m_lblEditIpv6LinkAddress.AvsRegistrationName = null;
			this.m_lblEditIpv6LinkAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblEditIpv6LinkAddress.ControlIDString = "xLabel2";
			this.m_lblEditIpv6LinkAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblEditIpv6LinkAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblEditIpv6LinkAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblEditIpv6LinkAddress.Location = new System.Drawing.Point(8, 45);
			this.m_lblEditIpv6LinkAddress.Name = "m_lblEditIpv6LinkAddress";
			this.m_lblEditIpv6LinkAddress.Size = new System.Drawing.Size(69, 19);
			this.m_lblEditIpv6LinkAddress.TabIndex = 51;
			this.m_lblEditIpv6LinkAddress.Text = "Address";
			// 
			// m_sepGlobal
			// 
			this.m_sepGlobal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_sepGlobal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_sepGlobal.Location = new System.Drawing.Point(4, 67);
			this.m_sepGlobal.Name = "m_sepGlobal";
			this.m_sepGlobal.Size = new System.Drawing.Size(371, 18);
			this.m_sepGlobal.TabIndex = 1;
			this.m_sepGlobal.Text = "Global IPv6 Address";
			this.m_sepGlobal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_sepLinkLocal
			// 
			this.m_sepLinkLocal.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_sepLinkLocal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_sepLinkLocal.Location = new System.Drawing.Point(4, 0);
			this.m_sepLinkLocal.Name = "m_sepLinkLocal";
			this.m_sepLinkLocal.Size = new System.Drawing.Size(371, 18);
			this.m_sepLinkLocal.TabIndex = 0;
			this.m_sepLinkLocal.Text = "Link-Local IPv6 Address";
			this.m_sepLinkLocal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_pnlIpV4
			// 
			this.m_pnlIpV4.Controls.Add(this.m_cbDefaultGateway);
			this.m_pnlIpV4.Controls.Add(this.m_editDefaultGateway);
			this.m_pnlIpV4.Controls.Add(this.m_lblEditDefaultGatewayAddress);
			this.m_pnlIpV4.Controls.Add(this.m_lblDefaultGatewayMode);
			this.m_pnlIpV4.Controls.Add(this.m_sepIpv4DegaultGateway);
			this.m_pnlIpV4.Controls.Add(this.m_txtDHCPSerAdd);
			this.m_pnlIpV4.Controls.Add(this.m_lblIPv4ServerAddress);
			this.m_pnlIpV4.Controls.Add(this.m_editSubnetMask);
			this.m_pnlIpV4.Controls.Add(this.m_lblSubNetMask);
			this.m_pnlIpV4.Controls.Add(this.m_editIPAddress);
			this.m_pnlIpV4.Controls.Add(this.m_lblIPAddress);
			this.m_pnlIpV4.Controls.Add(this.m_dtDHCPLeaseExpires);
			this.m_pnlIpV4.Controls.Add(this.m_dtDHCPLeaseObtained);
			this.m_pnlIpV4.Controls.Add(this.m_lblIPv4LeaseExpires);
			this.m_pnlIpV4.Controls.Add(this.m_cbDHCP);
			this.m_pnlIpV4.Controls.Add(this.m_lblDHCP);
			this.m_pnlIpV4.Controls.Add(this.m_lblIPv4LeaseObtained);
			this.m_pnlIpV4.Location = new System.Drawing.Point(672, 310);
			this.m_pnlIpV4.Name = "m_pnlIpV4";
			this.m_pnlIpV4.Size = new System.Drawing.Size(371, 242);
			this.m_pnlIpV4.TabIndex = 70;
			// 
			// m_cbDefaultGateway
			// 
			this.m_cbDefaultGateway.AvsRegistrationName = null;
			this.m_cbDefaultGateway.ControlIDString = "DefaultGateway";
			this.m_cbDefaultGateway.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbDefaultGateway.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbDefaultGateway.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbDefaultGateway.FormattingEnabled = true;
			this.m_cbDefaultGateway.Label = this.m_lblDefaultGatewayMode;
			this.m_cbDefaultGateway.Location = new System.Drawing.Point(111, 185);
			this.m_cbDefaultGateway.Name = "m_cbDefaultGateway";
			this.m_cbDefaultGateway.Size = new System.Drawing.Size(252, 23);
			this.m_cbDefaultGateway.TabIndex = 81;
			this.m_cbDefaultGateway.SelectionChangeCommitted += new System.EventHandler(this.m_cbDefaultGateway_SelectionChangeCommitted);
			// 
			// m_lblDefaultGatewayMode
			// 
			this.m_lblDefaultGatewayMode.AvsRegistrationName = null;
			this.m_lblDefaultGatewayMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblDefaultGatewayMode.ControlIDString = "xLabel8";
			this.m_lblDefaultGatewayMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblDefaultGatewayMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblDefaultGatewayMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblDefaultGatewayMode.Location = new System.Drawing.Point(8, 185);
			this.m_lblDefaultGatewayMode.Name = "m_lblDefaultGatewayMode";
			this.m_lblDefaultGatewayMode.Size = new System.Drawing.Size(88, 19);
			this.m_lblDefaultGatewayMode.TabIndex = 79;
			this.m_lblDefaultGatewayMode.Text = "Mode";
			// 
			// m_editDefaultGateway
			// 
			this.m_editDefaultGateway.AvsRegistrationName = null;
			this.m_editDefaultGateway.ControlIDString = "DestIpAddress";
			this.m_editDefaultGateway.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editDefaultGateway.Label = this.m_lblEditDefaultGatewayAddress;
			this.m_editDefaultGateway.Location = new System.Drawing.Point(111, 212);
			this.m_editDefaultGateway.Name = "m_editDefaultGateway";
			this.m_editDefaultGateway.Size = new System.Drawing.Size(252, 22);
			this.m_editDefaultGateway.TabIndex = 82;
			this.m_editDefaultGateway.TextInputManager = null;
			// 
			// m_lblEditDefaultGatewayAddress
			// 
			this.m_lblEditDefaultGatewayAddress.AvsRegistrationName = null;
			this.m_lblEditDefaultGatewayAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblEditDefaultGatewayAddress.ControlIDString = "xLabel7";
			this.m_lblEditDefaultGatewayAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblEditDefaultGatewayAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblEditDefaultGatewayAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblEditDefaultGatewayAddress.Location = new System.Drawing.Point(8, 212);
			this.m_lblEditDefaultGatewayAddress.Name = "m_lblEditDefaultGatewayAddress";
			this.m_lblEditDefaultGatewayAddress.Size = new System.Drawing.Size(88, 19);
			this.m_lblEditDefaultGatewayAddress.TabIndex = 80;
			this.m_lblEditDefaultGatewayAddress.Text = "Address";
			// 
			// m_sepIpv4DegaultGateway
			// 
			this.m_sepIpv4DegaultGateway.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_sepIpv4DegaultGateway.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_sepIpv4DegaultGateway.Location = new System.Drawing.Point(4, 163);
			this.m_sepIpv4DegaultGateway.Name = "m_lblDegaultGateway";
			this.m_sepIpv4DegaultGateway.Size = new System.Drawing.Size(363, 18);
			this.m_sepIpv4DegaultGateway.TabIndex = 78;
			this.m_sepIpv4DegaultGateway.Text = "Default Gateway";
			this.m_sepIpv4DegaultGateway.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_txtDHCPSerAdd
			// 
			this.m_txtDHCPSerAdd.AvsRegistrationName = null;
			this.m_txtDHCPSerAdd.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_txtDHCPSerAdd.ControlIDString = "DHCPSerAdd";
			this.m_txtDHCPSerAdd.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_txtDHCPSerAdd.Label = this.m_lblIPv4ServerAddress;
			this.m_txtDHCPSerAdd.Location = new System.Drawing.Point(111, 33);
			this.m_txtDHCPSerAdd.Multiline = true;
			this.m_txtDHCPSerAdd.Name = "m_txtDHCPSerAdd";
			this.m_txtDHCPSerAdd.ReadOnly = true;
			this.m_txtDHCPSerAdd.Size = new System.Drawing.Size(252, 22);
			this.m_txtDHCPSerAdd.TabIndex = 70;
			this.m_txtDHCPSerAdd.TabStop = false;
			this.m_txtDHCPSerAdd.TextInputManager = null;
			// 
			// m_lblIPv4ServerAddress
			// 
			this.m_lblIPv4ServerAddress.AvsRegistrationName = null;
			this.m_lblIPv4ServerAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblIPv4ServerAddress.ControlIDString = "a200CompUILabel9";
			this.m_lblIPv4ServerAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblIPv4ServerAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblIPv4ServerAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblIPv4ServerAddress.Location = new System.Drawing.Point(16, 33);
			this.m_lblIPv4ServerAddress.Name = "m_lblIPv4ServerAddress";
			this.m_lblIPv4ServerAddress.Size = new System.Drawing.Size(98, 22);
			this.m_lblIPv4ServerAddress.TabIndex = 72;
			this.m_lblIPv4ServerAddress.Text = "Server Address";
			// 
			// m_editSubnetMask
			// 
			this.m_editSubnetMask.AvsRegistrationName = null;
			this.m_editSubnetMask.ControlIDString = "SubnetMask";
			this.m_editSubnetMask.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editSubnetMask.Label = this.m_lblSubNetMask;
			this.m_editSubnetMask.Location = new System.Drawing.Point(111, 137);
			this.m_editSubnetMask.Name = "m_editSubnetMask";
			this.m_editSubnetMask.Size = new System.Drawing.Size(252, 22);
			this.m_editSubnetMask.TabIndex = 77;
			this.m_editSubnetMask.TextInputManager = null;
			// 
			// m_lblSubNetMask
			// 
			this.m_lblSubNetMask.AvsRegistrationName = null;
			this.m_lblSubNetMask.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblSubNetMask.ControlIDString = "a200CompUILabel4";
			this.m_lblSubNetMask.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblSubNetMask.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblSubNetMask.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblSubNetMask.Location = new System.Drawing.Point(8, 137);
			this.m_lblSubNetMask.Name = "m_lblSubNetMask";
			this.m_lblSubNetMask.Size = new System.Drawing.Size(88, 21);
			this.m_lblSubNetMask.TabIndex = 76;
			this.m_lblSubNetMask.Text = "Subnet Mask";
			// 
			// m_editIPAddress
			// 
			this.m_editIPAddress.AvsRegistrationName = null;
			this.m_editIPAddress.ControlIDString = "IPAddress";
			this.m_editIPAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_editIPAddress.Label = this.m_lblIPAddress;
			this.m_editIPAddress.Location = new System.Drawing.Point(111, 111);
			this.m_editIPAddress.Name = "m_editIPAddress";
			this.m_editIPAddress.Size = new System.Drawing.Size(252, 22);
			this.m_editIPAddress.TabIndex = 75;
			this.m_editIPAddress.TextInputManager = null;
			// 
			// m_lblIPAddress
			// 
			this.m_lblIPAddress.AvsRegistrationName = null;
			this.m_lblIPAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblIPAddress.ControlIDString = "a200CompUILabel4";
			this.m_lblIPAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblIPAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblIPAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblIPAddress.Location = new System.Drawing.Point(8, 111);
			this.m_lblIPAddress.Name = "m_lblIPAddress";
			this.m_lblIPAddress.Size = new System.Drawing.Size(88, 21);
			this.m_lblIPAddress.TabIndex = 74;
			this.m_lblIPAddress.Text = "IP Address ";
			// 
			// m_dtDHCPLeaseExpires
			// 
			this.m_dtDHCPLeaseExpires.AvsRegistrationName = null;
			this.m_dtDHCPLeaseExpires.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_dtDHCPLeaseExpires.ControlIDString = "DHCPLeaseExpires";
			this.m_dtDHCPLeaseExpires.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_dtDHCPLeaseExpires.Label = this.m_lblIPv4LeaseExpires;
			this.m_dtDHCPLeaseExpires.Location = new System.Drawing.Point(111, 85);
			this.m_dtDHCPLeaseExpires.Multiline = true;
			this.m_dtDHCPLeaseExpires.Name = "m_dtDHCPLeaseExpires";
			this.m_dtDHCPLeaseExpires.ReadOnly = true;
			this.m_dtDHCPLeaseExpires.Size = new System.Drawing.Size(252, 22);
			this.m_dtDHCPLeaseExpires.TabIndex = 71;
			this.m_dtDHCPLeaseExpires.TabStop = false;
			this.m_dtDHCPLeaseExpires.TextInputManager = null;
			// 
			// m_lblIPv4LeaseExpires
			// 
			this.m_lblIPv4LeaseExpires.AvsRegistrationName = null;
			this.m_lblIPv4LeaseExpires.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblIPv4LeaseExpires.ControlIDString = "xLabel3";
			this.m_lblIPv4LeaseExpires.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblIPv4LeaseExpires.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblIPv4LeaseExpires.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblIPv4LeaseExpires.Location = new System.Drawing.Point(16, 85);
			this.m_lblIPv4LeaseExpires.Name = "m_lblIPv4LeaseExpires";
			this.m_lblIPv4LeaseExpires.Size = new System.Drawing.Size(88, 22);
			this.m_lblIPv4LeaseExpires.TabIndex = 55;
			this.m_lblIPv4LeaseExpires.Text = "Lease Expires";
			// 
			// m_dtDHCPLeaseObtained
			// 
			this.m_dtDHCPLeaseObtained.AvsRegistrationName = null;
			this.m_dtDHCPLeaseObtained.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_dtDHCPLeaseObtained.ControlIDString = "DHCPLeaseObtained";
			this.m_dtDHCPLeaseObtained.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_dtDHCPLeaseObtained.Label = this.m_lblIPv4LeaseObtained;
			this.m_dtDHCPLeaseObtained.Location = new System.Drawing.Point(111, 59);
			this.m_dtDHCPLeaseObtained.Multiline = true;
			this.m_dtDHCPLeaseObtained.Name = "m_dtDHCPLeaseObtained";
			this.m_dtDHCPLeaseObtained.ReadOnly = true;
			this.m_dtDHCPLeaseObtained.Size = new System.Drawing.Size(252, 22);
			this.m_dtDHCPLeaseObtained.TabIndex = 58;
			this.m_dtDHCPLeaseObtained.TabStop = false;
			this.m_dtDHCPLeaseObtained.TextInputManager = null;
			// 
			// m_lblIPv4LeaseObtained
			// 
			this.m_lblIPv4LeaseObtained.AvsRegistrationName = null;
			this.m_lblIPv4LeaseObtained.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblIPv4LeaseObtained.ControlIDString = "a200CompUILabel5";
			this.m_lblIPv4LeaseObtained.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblIPv4LeaseObtained.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblIPv4LeaseObtained.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblIPv4LeaseObtained.Location = new System.Drawing.Point(16, 59);
			this.m_lblIPv4LeaseObtained.Name = "m_lblIPv4LeaseObtained";
			this.m_lblIPv4LeaseObtained.Size = new System.Drawing.Size(98, 22);
			this.m_lblIPv4LeaseObtained.TabIndex = 73;
			this.m_lblIPv4LeaseObtained.Text = "Lease Obtained";
			// 
			// m_cbDHCP
			// 
			this.m_cbDHCP.AvsRegistrationName = null;
			this.m_cbDHCP.ControlIDString = "DHCP";
			this.m_cbDHCP.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbDHCP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbDHCP.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbDHCP.FormattingEnabled = true;
			this.m_cbDHCP.Label = this.m_lblDHCP;
			this.m_cbDHCP.Location = new System.Drawing.Point(111, 6);
			this.m_cbDHCP.Name = "m_cbDHCP";
			this.m_cbDHCP.Size = new System.Drawing.Size(252, 23);
			this.m_cbDHCP.TabIndex = 51;
			this.m_cbDHCP.SelectionChangeCommitted += new System.EventHandler(this.m_cbDHCP_SelectionChangeCommitted);
			// 
			// m_lblDHCP
			// 
			this.m_lblDHCP.AvsRegistrationName = null;
			this.m_lblDHCP.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblDHCP.ControlIDString = "xLabel1";
			this.m_lblDHCP.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblDHCP.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblDHCP.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblDHCP.Location = new System.Drawing.Point(8, 6);
			this.m_lblDHCP.Name = "m_lblDHCP";
			this.m_lblDHCP.Size = new System.Drawing.Size(88, 19);
			this.m_lblDHCP.TabIndex = 50;
			this.m_lblDHCP.Text = "DHCP";
			// 
			// m_gbIP
			// 
			this.m_gbIP.AvsRegistrationName = null;
			this.m_gbIP.ControlIDString = "IPGroup";
			this.m_gbIP.Controls.Add(this.m_lblIpVersion);
			this.m_gbIP.Controls.Add(this.m_cbIPv);
			this.m_gbIP.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
			this.m_gbIP.Location = new System.Drawing.Point(5, 52);
			this.m_gbIP.Name = "m_gbIP";
			this.m_gbIP.Size = new System.Drawing.Size(385, 304);
			this.m_gbIP.TabIndex = 70;
			this.m_gbIP.TabStop = false;
			// 
			// m_lblMacAddress
			// 
			this.m_lblMacAddress.AvsRegistrationName = null;
			this.m_lblMacAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblMacAddress.ControlIDString = "m_lblMacAddress";
			this.m_lblMacAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblMacAddress.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblMacAddress.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblMacAddress.Location = new System.Drawing.Point(8, 18);
			this.m_lblMacAddress.Name = "m_lblMacAddress";
			this.m_lblMacAddress.Size = new System.Drawing.Size(86, 16);
			this.m_lblMacAddress.TabIndex = 72;
			this.m_lblMacAddress.Text = "MAC Address ";
			// 
			// m_txtMacAddress
			// 
			this.m_txtMacAddress.AvsRegistrationName = null;
			this.m_txtMacAddress.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_txtMacAddress.ControlIDString = "MacAddress";
			this.m_txtMacAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_txtMacAddress.Label = this.m_lblMacAddress;
			this.m_txtMacAddress.Location = new System.Drawing.Point(111, 15);
			this.m_txtMacAddress.Name = "m_txtMacAddress";
			this.m_txtMacAddress.Size = new System.Drawing.Size(252, 22);
			this.m_txtMacAddress.TabIndex = 71;
			this.m_txtMacAddress.TextInputManager = null;
			// 
			// m_gbMacAddress
			// 
			this.m_gbMacAddress.AvsRegistrationName = null;
			this.m_gbMacAddress.ControlIDString = "MacAddress";
			this.m_gbMacAddress.Controls.Add(this.m_lblMacAddress);
			this.m_gbMacAddress.Controls.Add(this.m_txtMacAddress);
			this.m_gbMacAddress.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_gbMacAddress.Location = new System.Drawing.Point(5, 5);
			this.m_gbMacAddress.Name = "m_gbMacAddress";
			this.m_gbMacAddress.Size = new System.Drawing.Size(385, 46);
			this.m_gbMacAddress.TabIndex = 73;
			this.m_gbMacAddress.TabStop = false;
			this.m_gbMacAddress.Text = "MAC";
			// 
			// m_gpVlan1
			// 
			this.m_gpVlan1.AvsRegistrationName = null;
			this.m_gpVlan1.ControlIDString = "a200CompUIGroupBox1";
			this.m_gpVlan1.Controls.Add(this.m_txtVlan1Id);
			this.m_gpVlan1.Controls.Add(this.m_cbVlan1Drop);
			this.m_gpVlan1.Controls.Add(this.m_cbVlan1Type);
			this.m_gpVlan1.Controls.Add(this.m_cbVlan1Priority);
			this.m_gpVlan1.Controls.Add(this.m_lblVlan1Drop);
			this.m_gpVlan1.Controls.Add(this.m_lblVlan1Type);
			this.m_gpVlan1.Controls.Add(this.m_lblVlan1Priority);
			this.m_gpVlan1.Controls.Add(this.m_lblVlan1Id);
			this.m_gpVlan1.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_gpVlan1.Location = new System.Drawing.Point(394, 50);
			this.m_gpVlan1.Name = "m_gpVlan1";
			this.m_gpVlan1.Size = new System.Drawing.Size(258, 143);
			this.m_gpVlan1.TabIndex = 74;
			this.m_gpVlan1.TabStop = false;
			this.m_gpVlan1.Text = "VLAN #1 (C-VLAN)";
			// 
			// m_txtVlan1Id
			// 
			this.m_txtVlan1Id.AvsRegistrationName = null;
			this.m_txtVlan1Id.ControlIDString = "m_txtVlan1Id";
			this.m_txtVlan1Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_txtVlan1Id.Label = this.m_lblVlan1Id;
			this.m_txtVlan1Id.Location = new System.Drawing.Point(87, 20);
			this.m_txtVlan1Id.Name = "m_txtVlan1Id";
			this.m_txtVlan1Id.Size = new System.Drawing.Size(163, 22);
			this.m_txtVlan1Id.TabIndex = 14;
			this.m_txtVlan1Id.TextInputManager = null;
			// 
			// m_lblVlan1Id
			// 
			this.m_lblVlan1Id.AvsRegistrationName = null;
			this.m_lblVlan1Id.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlan1Id.ControlIDString = "m_lblVlan1Id";
			this.m_lblVlan1Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlan1Id.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlan1Id.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlan1Id.Location = new System.Drawing.Point(8, 20);
			this.m_lblVlan1Id.Name = "m_lblVlan1Id";
			this.m_lblVlan1Id.Size = new System.Drawing.Size(73, 23);
			this.m_lblVlan1Id.TabIndex = 2;
			this.m_lblVlan1Id.Text = "ID";
			this.m_lblVlan1Id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbVlan1Drop
			// 
			this.m_cbVlan1Drop.AvsRegistrationName = null;
			this.m_cbVlan1Drop.ControlIDString = "m_cbVlan1Drop";
			this.m_cbVlan1Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbVlan1Drop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbVlan1Drop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbVlan1Drop.FormattingEnabled = true;
			this.m_cbVlan1Drop.Label = this.m_lblVlan1Drop;
			this.m_cbVlan1Drop.Location = new System.Drawing.Point(87, 112);
			this.m_cbVlan1Drop.Name = "m_cbVlan1Drop";
			this.m_cbVlan1Drop.Size = new System.Drawing.Size(163, 23);
			this.m_cbVlan1Drop.TabIndex = 10;
			this.m_cbVlan1Drop.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Drop_SelectionChangeCommitted);
			// 
			// m_lblVlan1Drop
			// 
			this.m_lblVlan1Drop.AvsRegistrationName = null;
			this.m_lblVlan1Drop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlan1Drop.ControlIDString = "m_lblVlan1Drop";
			this.m_lblVlan1Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlan1Drop.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlan1Drop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlan1Drop.Location = new System.Drawing.Point(8, 112);
			this.m_lblVlan1Drop.Name = "m_lblVlan1Drop";
			this.m_lblVlan1Drop.Size = new System.Drawing.Size(81, 23);
			this.m_lblVlan1Drop.TabIndex = 5;
			this.m_lblVlan1Drop.Text = "Drop Eligible";
			this.m_lblVlan1Drop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbVlan1Type
			// 
			this.m_cbVlan1Type.AvsRegistrationName = null;
			this.m_cbVlan1Type.ControlIDString = "m_cbVlan1Type";
			this.m_cbVlan1Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbVlan1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbVlan1Type.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbVlan1Type.FormattingEnabled = true;
			this.m_cbVlan1Type.Label = this.m_lblVlan1Type;
			this.m_cbVlan1Type.Location = new System.Drawing.Point(87, 81);
			this.m_cbVlan1Type.Name = "m_cbVlan1Type";
			this.m_cbVlan1Type.Size = new System.Drawing.Size(163, 23);
			this.m_cbVlan1Type.TabIndex = 10;
			this.m_cbVlan1Type.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Type_SelectionChangeCommitted);
			// 
			// m_lblVlan1Type
			// 
			this.m_lblVlan1Type.AvsRegistrationName = null;
			this.m_lblVlan1Type.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlan1Type.ControlIDString = "m_lblVlan1Type";
			this.m_lblVlan1Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlan1Type.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlan1Type.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlan1Type.Location = new System.Drawing.Point(8, 81);
			this.m_lblVlan1Type.Name = "m_lblVlan1Type";
			this.m_lblVlan1Type.Size = new System.Drawing.Size(73, 23);
			this.m_lblVlan1Type.TabIndex = 4;
			this.m_lblVlan1Type.Text = "Type";
			this.m_lblVlan1Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbVlan1Priority
			// 
			this.m_cbVlan1Priority.AvsRegistrationName = null;
			this.m_cbVlan1Priority.ControlIDString = "m_cbVlan1Priority";
			this.m_cbVlan1Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbVlan1Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbVlan1Priority.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbVlan1Priority.FormattingEnabled = true;
			this.m_cbVlan1Priority.Label = this.m_lblVlan1Priority;
			this.m_cbVlan1Priority.Location = new System.Drawing.Point(87, 50);
			this.m_cbVlan1Priority.Name = "m_cbVlan1Priority";
			this.m_cbVlan1Priority.Size = new System.Drawing.Size(163, 23);
			this.m_cbVlan1Priority.TabIndex = 9;
			this.m_cbVlan1Priority.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Priority_SelectionChangeCommitted);
			// 
			// m_lblVlan1Priority
			// 
			this.m_lblVlan1Priority.AvsRegistrationName = null;
			this.m_lblVlan1Priority.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlan1Priority.ControlIDString = "m_lblVlan1Priority";
			this.m_lblVlan1Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlan1Priority.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlan1Priority.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlan1Priority.Location = new System.Drawing.Point(8, 50);
			this.m_lblVlan1Priority.Name = "m_lblVlan1Priority";
			this.m_lblVlan1Priority.Size = new System.Drawing.Size(73, 23);
			this.m_lblVlan1Priority.TabIndex = 3;
			this.m_lblVlan1Priority.Text = "Priority";
			this.m_lblVlan1Priority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_gpVlan2
			// 
			this.m_gpVlan2.AvsRegistrationName = null;
			this.m_gpVlan2.ControlIDString = "a200CompUIGroupBox1";
			this.m_gpVlan2.Controls.Add(this.m_txtVlan2Id);
			this.m_gpVlan2.Controls.Add(this.m_cbVlan2Drop);
			this.m_gpVlan2.Controls.Add(this.m_cbVlan2Type);
			this.m_gpVlan2.Controls.Add(this.m_cbVlan2Priority);
			this.m_gpVlan2.Controls.Add(this.m_lblVlan2Id);
			this.m_gpVlan2.Controls.Add(this.m_lblVlan2Drop);
			this.m_gpVlan2.Controls.Add(this.m_lblVlan2Type);
			this.m_gpVlan2.Controls.Add(this.m_lblVlan2Priority);
			this.m_gpVlan2.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_gpVlan2.Location = new System.Drawing.Point(394, 201);
			this.m_gpVlan2.Name = "m_gpVlan2";
			this.m_gpVlan2.Size = new System.Drawing.Size(258, 143);
			this.m_gpVlan2.TabIndex = 75;
			this.m_gpVlan2.TabStop = false;
			this.m_gpVlan2.Text = "VLAN #2 (S-VLAN)";
			// 
			// m_txtVlan2Id
			// 
			this.m_txtVlan2Id.AvsRegistrationName = null;
			this.m_txtVlan2Id.ControlIDString = "m_txtVlan2Id";
			this.m_txtVlan2Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_txtVlan2Id.Label = this.m_lblVlan2Id;
			this.m_txtVlan2Id.Location = new System.Drawing.Point(87, 20);
			this.m_txtVlan2Id.Name = "m_txtVlan2Id";
			this.m_txtVlan2Id.Size = new System.Drawing.Size(163, 22);
			this.m_txtVlan2Id.TabIndex = 14;
			this.m_txtVlan2Id.TextInputManager = null;
			// 
			// m_lblVlan2Id
			// 
			this.m_lblVlan2Id.AvsRegistrationName = null;
			this.m_lblVlan2Id.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlan2Id.ControlIDString = "m_lblVlan2Id";
			this.m_lblVlan2Id.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlan2Id.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlan2Id.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlan2Id.Location = new System.Drawing.Point(8, 20);
			this.m_lblVlan2Id.Name = "m_lblVlan2Id";
			this.m_lblVlan2Id.Size = new System.Drawing.Size(73, 23);
			this.m_lblVlan2Id.TabIndex = 6;
			this.m_lblVlan2Id.Text = "ID";
			this.m_lblVlan2Id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbVlan2Drop
			// 
			this.m_cbVlan2Drop.AvsRegistrationName = null;
			this.m_cbVlan2Drop.ControlIDString = "m_cbVlan2Drop";
			this.m_cbVlan2Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbVlan2Drop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbVlan2Drop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbVlan2Drop.FormattingEnabled = true;
			this.m_cbVlan2Drop.Label = this.m_lblVlan2Drop;
			this.m_cbVlan2Drop.Location = new System.Drawing.Point(87, 112);
			this.m_cbVlan2Drop.Name = "m_cbVlan2Drop";
			this.m_cbVlan2Drop.Size = new System.Drawing.Size(163, 23);
			this.m_cbVlan2Drop.TabIndex = 13;
			this.m_cbVlan2Drop.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Drop_SelectionChangeCommitted);
			// 
			// m_lblVlan2Drop
			// 
			this.m_lblVlan2Drop.AvsRegistrationName = null;
			this.m_lblVlan2Drop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlan2Drop.ControlIDString = "m_lblVlan2Drop";
			this.m_lblVlan2Drop.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlan2Drop.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlan2Drop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlan2Drop.Location = new System.Drawing.Point(8, 112);
			this.m_lblVlan2Drop.Name = "m_lblVlan2Drop";
			this.m_lblVlan2Drop.Size = new System.Drawing.Size(81, 23);
			this.m_lblVlan2Drop.TabIndex = 5;
			this.m_lblVlan2Drop.Text = "Drop Eligible";
			this.m_lblVlan2Drop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbVlan2Type
			// 
			this.m_cbVlan2Type.AvsRegistrationName = null;
			this.m_cbVlan2Type.ControlIDString = "m_cbVlan2Type";
			this.m_cbVlan2Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbVlan2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbVlan2Type.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbVlan2Type.FormattingEnabled = true;
			this.m_cbVlan2Type.Label = this.m_lblVlan2Type;
			this.m_cbVlan2Type.Location = new System.Drawing.Point(87, 81);
			this.m_cbVlan2Type.Name = "m_cbVlan2Type";
			this.m_cbVlan2Type.Size = new System.Drawing.Size(163, 23);
			this.m_cbVlan2Type.TabIndex = 12;
			this.m_cbVlan2Type.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Type_SelectionChangeCommitted);
			// 
			// m_lblVlan2Type
			// 
			this.m_lblVlan2Type.AvsRegistrationName = null;
			this.m_lblVlan2Type.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlan2Type.ControlIDString = "m_lblVlan2Type";
			this.m_lblVlan2Type.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlan2Type.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlan2Type.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlan2Type.Location = new System.Drawing.Point(8, 81);
			this.m_lblVlan2Type.Name = "m_lblVlan2Type";
			this.m_lblVlan2Type.Size = new System.Drawing.Size(73, 23);
			this.m_lblVlan2Type.TabIndex = 4;
			this.m_lblVlan2Type.Text = "Type";
			this.m_lblVlan2Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbVlan2Priority
			// 
			this.m_cbVlan2Priority.AvsRegistrationName = null;
			this.m_cbVlan2Priority.ControlIDString = "m_cbVlan2Priority";
			this.m_cbVlan2Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbVlan2Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbVlan2Priority.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbVlan2Priority.FormattingEnabled = true;
			this.m_cbVlan2Priority.Label = this.m_lblVlan2Priority;
			this.m_cbVlan2Priority.Location = new System.Drawing.Point(87, 50);
			this.m_cbVlan2Priority.Name = "m_cbVlan2Priority";
			this.m_cbVlan2Priority.Size = new System.Drawing.Size(163, 23);
			this.m_cbVlan2Priority.TabIndex = 11;
			this.m_cbVlan2Priority.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Priority_SelectionChangeCommitted);
			// 
			// m_lblVlan2Priority
			// 
			this.m_lblVlan2Priority.AvsRegistrationName = null;
			this.m_lblVlan2Priority.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlan2Priority.ControlIDString = "m_lblVlan2Priority";
			this.m_lblVlan2Priority.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlan2Priority.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlan2Priority.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlan2Priority.Location = new System.Drawing.Point(8, 50);
			this.m_lblVlan2Priority.Name = "m_lblVlan2Priority";
			this.m_lblVlan2Priority.Size = new System.Drawing.Size(73, 23);
			this.m_lblVlan2Priority.TabIndex = 3;
			this.m_lblVlan2Priority.Text = "Priority";
			this.m_lblVlan2Priority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_lblVlanMode
			// 
			this.m_lblVlanMode.AvsRegistrationName = null;
			this.m_lblVlanMode.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.m_lblVlanMode.ControlIDString = "m_lblVlanMode";
			this.m_lblVlanMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_lblVlanMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
			this.m_lblVlanMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_lblVlanMode.Location = new System.Drawing.Point(394, 15);
			this.m_lblVlanMode.Name = "m_lblVlanMode";
			this.m_lblVlanMode.Size = new System.Drawing.Size(67, 23);
			this.m_lblVlanMode.TabIndex = 76;
			this.m_lblVlanMode.Text = "VLAN";
			this.m_lblVlanMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_cbVlanMode
			// 
			this.m_cbVlanMode.AvsRegistrationName = null;
			this.m_cbVlanMode.ControlIDString = "m_cbVlanMode";
			this.m_cbVlanMode.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Unsupported;
			this.m_cbVlanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbVlanMode.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			this.m_cbVlanMode.FormattingEnabled = true;
			this.m_cbVlanMode.Label = this.m_lblVlanMode;
			this.m_cbVlanMode.Location = new System.Drawing.Point(480, 15);
			this.m_cbVlanMode.Name = "m_cbVlanMode";
			this.m_cbVlanMode.Size = new System.Drawing.Size(163, 23);
			this.m_cbVlanMode.TabIndex = 77;
			this.m_cbVlanMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlanMode_SelectionChangeCommitted);
			// 
			// NetworkPage
			// 
			this.Controls.Add(this.m_cbVlanMode);
			this.Controls.Add(this.m_lblVlanMode);
			this.Controls.Add(this.m_pnlIpV4);
			this.Controls.Add(this.m_pnlIpV6);
			this.Controls.Add(this.m_gpVlan2);
			this.Controls.Add(this.m_gpVlan1);
			this.Controls.Add(this.m_gbMacAddress);
			this.Controls.Add(this.m_gbIP);
			this.Name = "NetworkPage";
			this.Size = new System.Drawing.Size(1253, 623);
			this.m_pnlIpV6.ResumeLayout(false);
			this.m_pnlIpV4.ResumeLayout(false);
			this.m_gbIP.ResumeLayout(false);
			this.m_gbMacAddress.ResumeLayout(false);
			this.m_gpVlan1.ResumeLayout(false);
			this.m_gpVlan2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblIpVersion;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbIPv;
		private Ralsanex.Kernos.Windows.Controls.XPanel m_pnlIpV4;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_dtDHCPLeaseObtained;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblIPv4LeaseExpires;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbDHCP;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDHCP;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtDHCPSerAdd;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_dtDHCPLeaseExpires;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblIPv4LeaseObtained;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblIPv4ServerAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblIPAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editSubnetMask;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSubNetMask;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIPAddress;
		private Ralsanex.Kernos.Windows.Controls.XPanel m_pnlIpV6;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbLinkMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtLinkStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIpv6LinkAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEditIpv6LinkAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblLinkMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUISeparator m_sepGlobal;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUISeparator m_sepLinkLocal;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbGlobalInterfaceId;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblGlobalInterfaceId;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbGlobalMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIReadOnlyTextBox m_txtGlobalStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIpv6GlobalAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEditIpv6GlobalAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblGlobalMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIpv6PrefixMask;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEditIpv6PrefixMask;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIpv6GlobalAddressFirstHalf;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIpv6GlobalAddressSecondHalf;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbIP;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtStatus;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editDefaultGatewayAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDefaultGatewayAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUISeparator m_sepDefaultGateway;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbDefaultGateway;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDefaultGatewayMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editDefaultGateway;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEditDefaultGatewayAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUISeparator m_sepIpv4DegaultGateway;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMacAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtMacAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbMacAddress;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpVlan1;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtVlan1Id;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVlan1Drop;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVlan1Type;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVlan1Priority;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlan1Drop;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlan1Type;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlan1Priority;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlan1Id;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpVlan2;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtVlan2Id;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVlan2Drop;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVlan2Type;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVlan2Priority;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlan2Id;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlan2Drop;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlan2Type;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlan2Priority;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblVlanMode;
		private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbVlanMode;
	}
}
