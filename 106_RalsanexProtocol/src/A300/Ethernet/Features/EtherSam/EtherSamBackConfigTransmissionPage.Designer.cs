namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    partial class EtherSamBackConfigTransmissionPage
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.m_pnlSubControls = new Ralsanex.Kernos.Windows.Controls.XPanel();
            this.m_btnCopyService = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_txtServicename = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblServicename = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpslaparameters = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtTotalTransmitRateRL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblTotalTransmitRate = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtTotalTransmitRateLR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbFrameTransmission = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblFrameTransmission = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblmaxjitterrl = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblmaxjitterlr = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblslarl = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblslalr = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblFrameLoss = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblMaxJitter = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtframeLossrl = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtframeLosslr = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtMaxJitterrl = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtMaxJitterlr = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtOverShootRL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblOverShoot = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtOverShootLR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtEIRRL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblEir = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtEIRLR = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtCIRRL = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblCir = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtCirlr = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_chkMaxLatencyEnable = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_chkFrameLossEnable = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_chkMaxJitterEnable = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_lblMaxLatency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtMaxLatency = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_chkEIRStepEnable = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_gpFraming = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_lblFrameSize = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblbytes = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtBytes = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_cbtype = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_pboxProfile = new System.Windows.Forms.PictureBox();
            this.m_cbIpUdpLayer = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_btnProfile = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_lblFraming = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtprofile = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_streamSelector = new Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI.ServiceSelector();
            this.m_pnlSubControls.SuspendLayout();
            this.m_gpslaparameters.SuspendLayout();
            this.m_gpFraming.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboxProfile)).BeginInit();
            this.SuspendLayout();
            // 
            // m_pnlSubControls
            // 
            this.m_pnlSubControls.Controls.Add(this.m_btnCopyService);
            this.m_pnlSubControls.Controls.Add(this.m_txtServicename);
            this.m_pnlSubControls.Controls.Add(this.m_lblServicename);
            this.m_pnlSubControls.Controls.Add(this.m_gpslaparameters);
            this.m_pnlSubControls.Controls.Add(this.m_gpFraming);
            this.m_pnlSubControls.Location = new System.Drawing.Point(6, 56);
            this.m_pnlSubControls.Margin = new System.Windows.Forms.Padding(2);
            this.m_pnlSubControls.Name = "m_pnlSubControls";
            this.m_pnlSubControls.Size = new System.Drawing.Size(650, 305);
            this.m_pnlSubControls.TabIndex = 9;
            // 
            // m_btnCopyService
            // 
            this.m_btnCopyService.AvsRegistrationName = null;
            this.m_btnCopyService.ControlIDString = "m_btnCopyService";
            this.m_btnCopyService.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnCopyService.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnCopyService.Label = null;
            this.m_btnCopyService.Location = new System.Drawing.Point(482, 2);
            this.m_btnCopyService.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnCopyService.Name = "m_btnCopyService";
            this.m_btnCopyService.RepeatKeyboardClick = false;
            this.m_btnCopyService.RepeatMouseClick = false;
            this.m_btnCopyService.Size = new System.Drawing.Size(162, 32);
            this.m_btnCopyService.TabIndex = 25;
            this.m_btnCopyService.UseVisualStyleBackColor = true;
            this.m_btnCopyService.Click += new System.EventHandler(this.m_btnCopyService_Click);
            // 
            // m_txtServicename
            // 
            this.m_txtServicename.AvsRegistrationName = null;
            this.m_txtServicename.ControlIDString = "m_txtServicename";
            this.m_txtServicename.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtServicename.Label = this.m_lblServicename;
            this.m_txtServicename.Location = new System.Drawing.Point(151, 4);
            this.m_txtServicename.Name = "m_txtServicename";
            this.m_txtServicename.Size = new System.Drawing.Size(210, 22);
            this.m_txtServicename.TabIndex = 24;
            this.m_txtServicename.TextInputManager = null;
            // 
            // m_lblServicename
            // 
            this.m_lblServicename.AvsRegistrationName = null;
            this.m_lblServicename.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblServicename.ControlIDString = "m_lblServicename";
            this.m_lblServicename.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblServicename.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblServicename.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblServicename.Location = new System.Drawing.Point(11, 5);
            this.m_lblServicename.Name = "m_lblServicename";
            this.m_lblServicename.Size = new System.Drawing.Size(95, 21);
            this.m_lblServicename.TabIndex = 23;
            // 
            // m_gpslaparameters
            // 
            this.m_gpslaparameters.AvsRegistrationName = null;
            this.m_gpslaparameters.ControlIDString = "m_gpslaparameters";
            this.m_gpslaparameters.Controls.Add(this.m_txtTotalTransmitRateRL);
            this.m_gpslaparameters.Controls.Add(this.m_txtTotalTransmitRateLR);
            this.m_gpslaparameters.Controls.Add(this.m_cbFrameTransmission);
            this.m_gpslaparameters.Controls.Add(this.m_lblFrameTransmission);
            this.m_gpslaparameters.Controls.Add(this.m_lblTotalTransmitRate);
            this.m_gpslaparameters.Controls.Add(this.m_lblmaxjitterrl);
            this.m_gpslaparameters.Controls.Add(this.m_lblmaxjitterlr);
            this.m_gpslaparameters.Controls.Add(this.m_lblslarl);
            this.m_gpslaparameters.Controls.Add(this.m_lblslalr);
            this.m_gpslaparameters.Controls.Add(this.m_lblFrameLoss);
            this.m_gpslaparameters.Controls.Add(this.m_lblMaxJitter);
            this.m_gpslaparameters.Controls.Add(this.m_txtframeLossrl);
            this.m_gpslaparameters.Controls.Add(this.m_txtframeLosslr);
            this.m_gpslaparameters.Controls.Add(this.m_txtMaxJitterrl);
            this.m_gpslaparameters.Controls.Add(this.m_txtMaxJitterlr);
            this.m_gpslaparameters.Controls.Add(this.m_txtOverShootRL);
            this.m_gpslaparameters.Controls.Add(this.m_txtOverShootLR);
            this.m_gpslaparameters.Controls.Add(this.m_txtEIRRL);
            this.m_gpslaparameters.Controls.Add(this.m_txtEIRLR);
            this.m_gpslaparameters.Controls.Add(this.m_txtCIRRL);
            this.m_gpslaparameters.Controls.Add(this.m_txtCirlr);
            this.m_gpslaparameters.Controls.Add(this.m_lblOverShoot);
            this.m_gpslaparameters.Controls.Add(this.m_lblEir);
            this.m_gpslaparameters.Controls.Add(this.m_lblCir);
            this.m_gpslaparameters.Controls.Add(this.m_chkMaxLatencyEnable);
            this.m_gpslaparameters.Controls.Add(this.m_chkFrameLossEnable);
            this.m_gpslaparameters.Controls.Add(this.m_chkMaxJitterEnable);
            this.m_gpslaparameters.Controls.Add(this.m_lblMaxLatency);
            this.m_gpslaparameters.Controls.Add(this.m_txtMaxLatency);
            this.m_gpslaparameters.Controls.Add(this.m_chkEIRStepEnable);
            this.m_gpslaparameters.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpslaparameters.Location = new System.Drawing.Point(3, 124);
            this.m_gpslaparameters.Margin = new System.Windows.Forms.Padding(4);
            this.m_gpslaparameters.Name = "m_gpslaparameters";
            this.m_gpslaparameters.Size = new System.Drawing.Size(645, 172);
            this.m_gpslaparameters.TabIndex = 12;
            this.m_gpslaparameters.TabStop = false;
            // 
            // m_txtTotalTransmitRateRL
            // 
            this.m_txtTotalTransmitRateRL.AvsRegistrationName = null;
            this.m_txtTotalTransmitRateRL.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtTotalTransmitRateRL.ControlIDString = "m_txtTotalTransmitRateRL";
            this.m_txtTotalTransmitRateRL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTotalTransmitRateRL.Label = this.m_lblTotalTransmitRate;
            this.m_txtTotalTransmitRateRL.Location = new System.Drawing.Point(563, 69);
            this.m_txtTotalTransmitRateRL.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtTotalTransmitRateRL.Name = "m_txtTotalTransmitRateRL";
            this.m_txtTotalTransmitRateRL.ReadOnly = true;
            this.m_txtTotalTransmitRateRL.Size = new System.Drawing.Size(79, 22);
            this.m_txtTotalTransmitRateRL.TabIndex = 37;
            this.m_txtTotalTransmitRateRL.TextInputManager = null;
            this.m_txtTotalTransmitRateRL.Visible = false;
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
            this.m_lblTotalTransmitRate.Location = new System.Drawing.Point(338, 72);
            this.m_lblTotalTransmitRate.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblTotalTransmitRate.Name = "m_lblTotalTransmitRate";
            this.m_lblTotalTransmitRate.Size = new System.Drawing.Size(0, 16);
            this.m_lblTotalTransmitRate.TabIndex = 35;
            // 
            // m_txtTotalTransmitRateLR
            // 
            this.m_txtTotalTransmitRateLR.AvsRegistrationName = null;
            this.m_txtTotalTransmitRateLR.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtTotalTransmitRateLR.ControlIDString = "m_txtTotalTransmitRateLR";
            this.m_txtTotalTransmitRateLR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtTotalTransmitRateLR.Label = this.m_lblTotalTransmitRate;
            this.m_txtTotalTransmitRateLR.Location = new System.Drawing.Point(480, 69);
            this.m_txtTotalTransmitRateLR.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtTotalTransmitRateLR.Name = "m_txtTotalTransmitRateLR";
            this.m_txtTotalTransmitRateLR.ReadOnly = true;
            this.m_txtTotalTransmitRateLR.Size = new System.Drawing.Size(79, 22);
            this.m_txtTotalTransmitRateLR.TabIndex = 36;
            this.m_txtTotalTransmitRateLR.TextInputManager = null;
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
            this.m_cbFrameTransmission.Location = new System.Drawing.Point(148, 16);
            this.m_cbFrameTransmission.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbFrameTransmission.Name = "m_cbFrameTransmission";
            this.m_cbFrameTransmission.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbFrameTransmission.Size = new System.Drawing.Size(160, 23);
            this.m_cbFrameTransmission.TabIndex = 34;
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
            this.m_lblFrameTransmission.Location = new System.Drawing.Point(33, 19);
            this.m_lblFrameTransmission.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblFrameTransmission.Name = "m_lblFrameTransmission";
            this.m_lblFrameTransmission.Size = new System.Drawing.Size(58, 16);
            this.m_lblFrameTransmission.TabIndex = 33;
            // 
            // m_lblmaxjitterrl
            // 
            this.m_lblmaxjitterrl.AvsRegistrationName = null;
            this.m_lblmaxjitterrl.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblmaxjitterrl.ControlIDString = "m_lblmaxjitterrl";
            this.m_lblmaxjitterrl.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblmaxjitterrl.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblmaxjitterrl.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblmaxjitterrl.Image = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.R_L;
            this.m_lblmaxjitterrl.Location = new System.Drawing.Point(563, 45);
            this.m_lblmaxjitterrl.Name = "m_lblmaxjitterrl";
            this.m_lblmaxjitterrl.Size = new System.Drawing.Size(79, 22);
            this.m_lblmaxjitterrl.TabIndex = 31;
            this.m_lblmaxjitterrl.Visible = false;
            // 
            // m_lblmaxjitterlr
            // 
            this.m_lblmaxjitterlr.AvsRegistrationName = null;
            this.m_lblmaxjitterlr.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblmaxjitterlr.ControlIDString = "m_lblmaxjitterlr";
            this.m_lblmaxjitterlr.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblmaxjitterlr.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblmaxjitterlr.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblmaxjitterlr.Image = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.L_R;
            this.m_lblmaxjitterlr.Location = new System.Drawing.Point(480, 45);
            this.m_lblmaxjitterlr.Name = "m_lblmaxjitterlr";
            this.m_lblmaxjitterlr.Size = new System.Drawing.Size(78, 22);
            this.m_lblmaxjitterlr.TabIndex = 30;
            this.m_lblmaxjitterlr.Visible = false;
            // 
            // m_lblslarl
            // 
            this.m_lblslarl.AvsRegistrationName = null;
            this.m_lblslarl.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblslarl.ControlIDString = "m_lblslarl";
            this.m_lblslarl.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblslarl.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblslarl.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblslarl.Image = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.R_L;
            this.m_lblslarl.Location = new System.Drawing.Point(231, 45);
            this.m_lblslarl.Name = "m_lblslarl";
            this.m_lblslarl.Size = new System.Drawing.Size(79, 22);
            this.m_lblslarl.TabIndex = 29;
            this.m_lblslarl.Visible = false;
            // 
            // m_lblslalr
            // 
            this.m_lblslalr.AvsRegistrationName = null;
            this.m_lblslalr.BackColor = System.Drawing.Color.FromArgb(15, 54, 123);
            this.m_lblslalr.ControlIDString = "m_lblslalr";
            this.m_lblslalr.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblslalr.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblslalr.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblslalr.Image = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.L_R;
            this.m_lblslalr.Location = new System.Drawing.Point(148, 45);
            this.m_lblslalr.Name = "m_lblslalr";
            this.m_lblslalr.Size = new System.Drawing.Size(78, 22);
            this.m_lblslalr.TabIndex = 28;
            this.m_lblslalr.Visible = false;
            // 
            // m_lblFrameLoss
            // 
            this.m_lblFrameLoss.AvsRegistrationName = null;
            this.m_lblFrameLoss.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameLoss.ControlIDString = "m_lblFrameLoss";
            this.m_lblFrameLoss.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameLoss.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameLoss.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameLoss.Location = new System.Drawing.Point(337, 121);
            this.m_lblFrameLoss.Name = "m_lblFrameLoss";
            this.m_lblFrameLoss.Size = new System.Drawing.Size(95, 21);
            this.m_lblFrameLoss.TabIndex = 20;
            // 
            // m_lblMaxJitter
            // 
            this.m_lblMaxJitter.AvsRegistrationName = null;
            this.m_lblMaxJitter.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMaxJitter.ControlIDString = "m_lblMaxJitter";
            this.m_lblMaxJitter.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMaxJitter.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMaxJitter.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMaxJitter.Location = new System.Drawing.Point(338, 97);
            this.m_lblMaxJitter.Name = "m_lblMaxJitter";
            this.m_lblMaxJitter.Size = new System.Drawing.Size(94, 21);
            this.m_lblMaxJitter.TabIndex = 19;
            // 
            // m_txtframeLossrl
            // 
            this.m_txtframeLossrl.AvsRegistrationName = null;
            this.m_txtframeLossrl.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtframeLossrl.ControlIDString = "m_txtframeLossrl";
            this.m_txtframeLossrl.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtframeLossrl.Label = this.m_lblFrameLoss;
            this.m_txtframeLossrl.Location = new System.Drawing.Point(563, 119);
            this.m_txtframeLossrl.Name = "m_txtframeLossrl";
            this.m_txtframeLossrl.Size = new System.Drawing.Size(79, 22);
            this.m_txtframeLossrl.TabIndex = 16;
            this.m_txtframeLossrl.TextInputManager = null;
            this.m_txtframeLossrl.Visible = false;
            // 
            // m_txtframeLosslr
            // 
            this.m_txtframeLosslr.AvsRegistrationName = null;
            this.m_txtframeLosslr.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtframeLosslr.ControlIDString = "m_txtframeLosslr";
            this.m_txtframeLosslr.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtframeLosslr.Label = this.m_lblFrameLoss;
            this.m_txtframeLosslr.Location = new System.Drawing.Point(480, 119);
            this.m_txtframeLosslr.Name = "m_txtframeLosslr";
            this.m_txtframeLosslr.Size = new System.Drawing.Size(79, 22);
            this.m_txtframeLosslr.TabIndex = 15;
            this.m_txtframeLosslr.TextInputManager = null;
            // 
            // m_txtMaxJitterrl
            // 
            this.m_txtMaxJitterrl.AvsRegistrationName = null;
            this.m_txtMaxJitterrl.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtMaxJitterrl.ControlIDString = "m_txtMaxJitterrl";
            this.m_txtMaxJitterrl.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtMaxJitterrl.Label = this.m_lblMaxJitter;
            this.m_txtMaxJitterrl.Location = new System.Drawing.Point(563, 94);
            this.m_txtMaxJitterrl.Name = "m_txtMaxJitterrl";
            this.m_txtMaxJitterrl.Size = new System.Drawing.Size(79, 22);
            this.m_txtMaxJitterrl.TabIndex = 14;
            this.m_txtMaxJitterrl.TextInputManager = null;
            this.m_txtMaxJitterrl.Visible = false;
            // 
            // m_txtMaxJitterlr
            // 
            this.m_txtMaxJitterlr.AvsRegistrationName = null;
            this.m_txtMaxJitterlr.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtMaxJitterlr.ControlIDString = "m_txtMaxJitterlr";
            this.m_txtMaxJitterlr.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtMaxJitterlr.Label = this.m_lblMaxJitter;
            this.m_txtMaxJitterlr.Location = new System.Drawing.Point(480, 94);
            this.m_txtMaxJitterlr.Name = "m_txtMaxJitterlr";
            this.m_txtMaxJitterlr.Size = new System.Drawing.Size(79, 22);
            this.m_txtMaxJitterlr.TabIndex = 13;
            this.m_txtMaxJitterlr.TextInputManager = null;
            // 
            // m_txtOverShootRL
            // 
            this.m_txtOverShootRL.AvsRegistrationName = null;
            this.m_txtOverShootRL.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtOverShootRL.ControlIDString = "m_txtOverShootRL";
            this.m_txtOverShootRL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtOverShootRL.Label = this.m_lblOverShoot;
            this.m_txtOverShootRL.Location = new System.Drawing.Point(231, 119);
            this.m_txtOverShootRL.Name = "m_txtOverShootRL";
            this.m_txtOverShootRL.Size = new System.Drawing.Size(79, 22);
            this.m_txtOverShootRL.TabIndex = 8;
            this.m_txtOverShootRL.TextInputManager = null;
            this.m_txtOverShootRL.Visible = false;
            // 
            // m_lblOverShoot
            // 
            this.m_lblOverShoot.AvsRegistrationName = null;
            this.m_lblOverShoot.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblOverShoot.ControlIDString = "m_lblOverShoot";
            this.m_lblOverShoot.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblOverShoot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblOverShoot.ForeColor = System.Drawing.Color.Red;
            this.m_lblOverShoot.Location = new System.Drawing.Point(33, 120);
            this.m_lblOverShoot.Name = "m_lblOverShoot";
            this.m_lblOverShoot.Size = new System.Drawing.Size(112, 21);
            this.m_lblOverShoot.TabIndex = 2;
            // 
            // m_txtOverShootLR
            // 
            this.m_txtOverShootLR.AvsRegistrationName = null;
            this.m_txtOverShootLR.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtOverShootLR.ControlIDString = "m_txtOverShootLR";
            this.m_txtOverShootLR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtOverShootLR.Label = this.m_lblOverShoot;
            this.m_txtOverShootLR.Location = new System.Drawing.Point(148, 119);
            this.m_txtOverShootLR.Name = "m_txtOverShootLR";
            this.m_txtOverShootLR.Size = new System.Drawing.Size(79, 22);
            this.m_txtOverShootLR.TabIndex = 7;
            this.m_txtOverShootLR.TextInputManager = null;
            // 
            // m_txtEIRRL
            // 
            this.m_txtEIRRL.AvsRegistrationName = null;
            this.m_txtEIRRL.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtEIRRL.ControlIDString = "m_txtEIRRL";
            this.m_txtEIRRL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtEIRRL.Label = this.m_lblEir;
            this.m_txtEIRRL.Location = new System.Drawing.Point(231, 94);
            this.m_txtEIRRL.Name = "m_txtEIRRL";
            this.m_txtEIRRL.Size = new System.Drawing.Size(79, 22);
            this.m_txtEIRRL.TabIndex = 6;
            this.m_txtEIRRL.TextInputManager = null;
            this.m_txtEIRRL.Visible = false;
            // 
            // m_lblEir
            // 
            this.m_lblEir.AvsRegistrationName = null;
            this.m_lblEir.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblEir.ControlIDString = "m_lblEir";
            this.m_lblEir.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblEir.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblEir.ForeColor = System.Drawing.Color.Gold;
            this.m_lblEir.Location = new System.Drawing.Point(33, 97);
            this.m_lblEir.Name = "m_lblEir";
            this.m_lblEir.Size = new System.Drawing.Size(112, 21);
            this.m_lblEir.TabIndex = 1;
            // 
            // m_txtEIRLR
            // 
            this.m_txtEIRLR.AvsRegistrationName = null;
            this.m_txtEIRLR.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtEIRLR.ControlIDString = "m_txtEIRLR";
            this.m_txtEIRLR.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtEIRLR.Label = this.m_lblEir;
            this.m_txtEIRLR.Location = new System.Drawing.Point(148, 94);
            this.m_txtEIRLR.Name = "m_txtEIRLR";
            this.m_txtEIRLR.Size = new System.Drawing.Size(79, 22);
            this.m_txtEIRLR.TabIndex = 5;
            this.m_txtEIRLR.TextInputManager = null;
            // 
            // m_txtCIRRL
            // 
            this.m_txtCIRRL.AvsRegistrationName = null;
            this.m_txtCIRRL.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtCIRRL.ControlIDString = "m_txtCIRRL";
            this.m_txtCIRRL.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtCIRRL.Label = this.m_lblCir;
            this.m_txtCIRRL.Location = new System.Drawing.Point(231, 69);
            this.m_txtCIRRL.Name = "m_txtCIRRL";
            this.m_txtCIRRL.Size = new System.Drawing.Size(79, 22);
            this.m_txtCIRRL.TabIndex = 4;
            this.m_txtCIRRL.TextInputManager = null;
            this.m_txtCIRRL.Visible = false;
            // 
            // m_lblCir
            // 
            this.m_lblCir.AvsRegistrationName = null;
            this.m_lblCir.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCir.ControlIDString = "m_lblCir";
            this.m_lblCir.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCir.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCir.ForeColor = System.Drawing.Color.DarkGreen;
            this.m_lblCir.Location = new System.Drawing.Point(33, 72);
            this.m_lblCir.Name = "m_lblCir";
            this.m_lblCir.Size = new System.Drawing.Size(112, 21);
            this.m_lblCir.TabIndex = 0;
            // 
            // m_txtCirlr
            // 
            this.m_txtCirlr.AvsRegistrationName = null;
            this.m_txtCirlr.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtCirlr.ControlIDString = "m_txtCIRLR";
            this.m_txtCirlr.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtCirlr.Label = this.m_lblCir;
            this.m_txtCirlr.Location = new System.Drawing.Point(148, 69);
            this.m_txtCirlr.Name = "m_txtCirlr";
            this.m_txtCirlr.Size = new System.Drawing.Size(79, 22);
            this.m_txtCirlr.TabIndex = 3;
            this.m_txtCirlr.TextInputManager = null;
            // 
            // m_chkMaxLatencyEnable
            // 
            this.m_chkMaxLatencyEnable.AvsRegistrationName = null;
            this.m_chkMaxLatencyEnable.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkMaxLatencyEnable.ControlIDString = "m_chkMaxLatencyEnable";
            this.m_chkMaxLatencyEnable.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkMaxLatencyEnable.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkMaxLatencyEnable.Label = null;
            this.m_chkMaxLatencyEnable.Location = new System.Drawing.Point(313, 147);
            this.m_chkMaxLatencyEnable.Name = "m_chkMaxLatencyEnable";
            this.m_chkMaxLatencyEnable.PaintSelection = false;
            this.m_chkMaxLatencyEnable.Size = new System.Drawing.Size(22, 21);
            this.m_chkMaxLatencyEnable.TabIndex = 27;
            this.m_chkMaxLatencyEnable.UseVisualStyleBackColor = false;
            this.m_chkMaxLatencyEnable.Click += new System.EventHandler(this.m_chkMaxLatencyEnable_Click);
            // 
            // m_chkFrameLossEnable
            // 
            this.m_chkFrameLossEnable.AvsRegistrationName = null;
            this.m_chkFrameLossEnable.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkFrameLossEnable.ControlIDString = "m_chkFrameLossEnable";
            this.m_chkFrameLossEnable.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkFrameLossEnable.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkFrameLossEnable.Label = null;
            this.m_chkFrameLossEnable.Location = new System.Drawing.Point(313, 121);
            this.m_chkFrameLossEnable.Name = "m_chkFrameLossEnable";
            this.m_chkFrameLossEnable.PaintSelection = false;
            this.m_chkFrameLossEnable.Size = new System.Drawing.Size(22, 21);
            this.m_chkFrameLossEnable.TabIndex = 26;
            this.m_chkFrameLossEnable.UseVisualStyleBackColor = false;
            this.m_chkFrameLossEnable.Click += new System.EventHandler(this.m_chkFrameLossEnable_Click);
            // 
            // m_chkMaxJitterEnable
            // 
            this.m_chkMaxJitterEnable.AvsRegistrationName = null;
            this.m_chkMaxJitterEnable.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkMaxJitterEnable.ControlIDString = "m_chkMaxJitterEnable";
            this.m_chkMaxJitterEnable.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkMaxJitterEnable.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkMaxJitterEnable.Label = null;
            this.m_chkMaxJitterEnable.Location = new System.Drawing.Point(313, 97);
            this.m_chkMaxJitterEnable.Name = "m_chkMaxJitterEnable";
            this.m_chkMaxJitterEnable.PaintSelection = false;
            this.m_chkMaxJitterEnable.Size = new System.Drawing.Size(22, 21);
            this.m_chkMaxJitterEnable.TabIndex = 25;
            this.m_chkMaxJitterEnable.UseVisualStyleBackColor = false;
            this.m_chkMaxJitterEnable.Click += new System.EventHandler(this.m_chkMaxJitterEnable_Click);
            // 
            // m_lblMaxLatency
            // 
            this.m_lblMaxLatency.AutoSize = true;
            this.m_lblMaxLatency.AvsRegistrationName = null;
            this.m_lblMaxLatency.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMaxLatency.ControlIDString = "m_lblMaxLatency";
            this.m_lblMaxLatency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMaxLatency.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMaxLatency.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblMaxLatency.Location = new System.Drawing.Point(337, 147);
            this.m_lblMaxLatency.Name = "m_lblMaxLatency";
            this.m_lblMaxLatency.Size = new System.Drawing.Size(105, 16);
            this.m_lblMaxLatency.TabIndex = 24;
            // 
            // m_txtMaxLatency
            // 
            this.m_txtMaxLatency.AvsRegistrationName = null;
            this.m_txtMaxLatency.BackColor = System.Drawing.SystemColors.Window;
            this.m_txtMaxLatency.ControlIDString = "m_txtMaxLatency";
            this.m_txtMaxLatency.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtMaxLatency.Label = this.m_lblMaxLatency;
            this.m_txtMaxLatency.Location = new System.Drawing.Point(480, 144);
            this.m_txtMaxLatency.Name = "m_txtMaxLatency";
            this.m_txtMaxLatency.Size = new System.Drawing.Size(162, 22);
            this.m_txtMaxLatency.TabIndex = 22;
            this.m_txtMaxLatency.TextInputManager = null;
            // 
            // m_chkEIRStepEnable
            // 
            this.m_chkEIRStepEnable.AvsRegistrationName = null;
            this.m_chkEIRStepEnable.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkEIRStepEnable.ControlIDString = "m_chkEIRStepEnable";
            this.m_chkEIRStepEnable.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkEIRStepEnable.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkEIRStepEnable.Label = null;
            this.m_chkEIRStepEnable.Location = new System.Drawing.Point(8, 96);
            this.m_chkEIRStepEnable.Name = "m_chkEIRStepEnable";
            this.m_chkEIRStepEnable.PaintSelection = false;
            this.m_chkEIRStepEnable.Size = new System.Drawing.Size(22, 21);
            this.m_chkEIRStepEnable.TabIndex = 21;
            this.m_chkEIRStepEnable.UseVisualStyleBackColor = false;
            this.m_chkEIRStepEnable.Click += new System.EventHandler(this.m_chkEIRStepEnable_Click);
            // 
            // m_gpFraming
            // 
            this.m_gpFraming.AvsRegistrationName = null;
            this.m_gpFraming.ControlIDString = "m_gpFraming";
            this.m_gpFraming.Controls.Add(this.m_lblFrameSize);
            this.m_gpFraming.Controls.Add(this.m_lblbytes);
            this.m_gpFraming.Controls.Add(this.m_txtBytes);
            this.m_gpFraming.Controls.Add(this.m_cbtype);
            this.m_gpFraming.Controls.Add(this.m_pboxProfile);
            this.m_gpFraming.Controls.Add(this.m_cbIpUdpLayer);
            this.m_gpFraming.Controls.Add(this.m_btnProfile);
            this.m_gpFraming.Controls.Add(this.m_lblFraming);
            this.m_gpFraming.Controls.Add(this.m_txtprofile);
            this.m_gpFraming.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpFraming.Location = new System.Drawing.Point(3, 30);
            this.m_gpFraming.Margin = new System.Windows.Forms.Padding(4);
            this.m_gpFraming.Name = "m_gpFraming";
            this.m_gpFraming.Padding = new System.Windows.Forms.Padding(4);
            this.m_gpFraming.Size = new System.Drawing.Size(645, 90);
            this.m_gpFraming.TabIndex = 9;
            this.m_gpFraming.TabStop = false;
            // 
            // m_lblFrameSize
            // 
            this.m_lblFrameSize.AvsRegistrationName = null;
            this.m_lblFrameSize.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFrameSize.ControlIDString = "a200CompUILabel1";
            this.m_lblFrameSize.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFrameSize.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFrameSize.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFrameSize.Location = new System.Drawing.Point(403, 31);
            this.m_lblFrameSize.Name = "m_lblFrameSize";
            this.m_lblFrameSize.Size = new System.Drawing.Size(77, 20);
            this.m_lblFrameSize.TabIndex = 38;
            // 
            // m_lblbytes
            // 
            this.m_lblbytes.AvsRegistrationName = null;
            this.m_lblbytes.BackColor = System.Drawing.Color.Transparent;
            this.m_lblbytes.ControlIDString = "m_lblbytes";
            this.m_lblbytes.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblbytes.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblbytes.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblbytes.Location = new System.Drawing.Point(604, 61);
            this.m_lblbytes.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblbytes.Name = "m_lblbytes";
            this.m_lblbytes.Size = new System.Drawing.Size(48, 21);
            this.m_lblbytes.TabIndex = 37;
            // 
            // m_txtBytes
            // 
            this.m_txtBytes.AvsRegistrationName = null;
            this.m_txtBytes.ControlIDString = "m_txtBytes";
            this.m_txtBytes.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtBytes.Label = null;
            this.m_txtBytes.Location = new System.Drawing.Point(480, 60);
            this.m_txtBytes.Name = "m_txtBytes";
            this.m_txtBytes.Size = new System.Drawing.Size(121, 22);
            this.m_txtBytes.TabIndex = 27;
            this.m_txtBytes.TextInputManager = null;
            // 
            // m_cbtype
            // 
            this.m_cbtype.AvsRegistrationName = null;
            this.m_cbtype.ControlIDString = "type";
            this.m_cbtype.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbtype.DropDownHeight = 243;
            this.m_cbtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbtype.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbtype.FormattingEnabled = true;
            this.m_cbtype.Label = this.m_lblFrameSize;
            this.m_cbtype.Location = new System.Drawing.Point(480, 28);
            this.m_cbtype.Name = "m_cbtype";
            this.m_cbtype.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbtype.Size = new System.Drawing.Size(121, 23);
            this.m_cbtype.TabIndex = 25;
            this.m_cbtype.SelectionChangeCommitted += new System.EventHandler(this.m_cbtype_SelectionChangeCommitted);
            // 
            // m_pboxProfile
            // 
            this.m_pboxProfile.Image = Ralsanex.Protocol.A300.Ethernet.Properties.Resources.DataIcon;
            this.m_pboxProfile.Location = new System.Drawing.Point(115, 19);
            this.m_pboxProfile.Name = "m_pboxProfile";
            this.m_pboxProfile.Size = new System.Drawing.Size(32, 32);
            this.m_pboxProfile.TabIndex = 23;
            this.m_pboxProfile.TabStop = false;
            // 
            // m_cbIpUdpLayer
            // 
            this.m_cbIpUdpLayer.AvsRegistrationName = null;
            this.m_cbIpUdpLayer.ControlIDString = "IpUdpLayer";
            this.m_cbIpUdpLayer.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbIpUdpLayer.DropDownHeight = 243;
            this.m_cbIpUdpLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbIpUdpLayer.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbIpUdpLayer.FormattingEnabled = true;
            this.m_cbIpUdpLayer.Label = this.m_lblFraming;
            this.m_cbIpUdpLayer.Location = new System.Drawing.Point(148, 59);
            this.m_cbIpUdpLayer.Margin = new System.Windows.Forms.Padding(4);
            this.m_cbIpUdpLayer.Name = "m_cbIpUdpLayer";
            this.m_cbIpUdpLayer.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbIpUdpLayer.Size = new System.Drawing.Size(158, 23);
            this.m_cbIpUdpLayer.TabIndex = 21;
            this.m_cbIpUdpLayer.SelectionChangeCommitted += new System.EventHandler(this.m_cbIpUdpLayer_SelectionChangeCommitted);
            // 
            // m_btnProfile
            // 
            this.m_btnProfile.AvsRegistrationName = null;
            this.m_btnProfile.ControlIDString = "m_btnProfile";
            this.m_btnProfile.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnProfile.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnProfile.Label = null;
            this.m_btnProfile.Location = new System.Drawing.Point(8, 19);
            this.m_btnProfile.Margin = new System.Windows.Forms.Padding(4);
            this.m_btnProfile.Name = "m_btnProfile";
            this.m_btnProfile.RepeatKeyboardClick = false;
            this.m_btnProfile.RepeatMouseClick = false;
            this.m_btnProfile.Size = new System.Drawing.Size(103, 32);
            this.m_btnProfile.TabIndex = 14;
            this.m_btnProfile.UseVisualStyleBackColor = true;
            this.m_btnProfile.Click += new System.EventHandler(this.m_btnProfile_Click);
            // 
            // m_lblFraming
            // 
            this.m_lblFraming.AutoSize = true;
            this.m_lblFraming.AvsRegistrationName = null;
            this.m_lblFraming.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFraming.ControlIDString = "m_lblFraming";
            this.m_lblFraming.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFraming.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblFraming.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFraming.Location = new System.Drawing.Point(93, 61);
            this.m_lblFraming.Margin = new System.Windows.Forms.Padding(4);
            this.m_lblFraming.Name = "m_lblFraming";
            this.m_lblFraming.Size = new System.Drawing.Size(55, 16);
            this.m_lblFraming.TabIndex = 20;
            // 
            // m_txtprofile
            // 
            this.m_txtprofile.AvsRegistrationName = null;
            this.m_txtprofile.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_txtprofile.ControlIDString = "m_txtprofile";
            this.m_txtprofile.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtprofile.Label = null;
            this.m_txtprofile.Location = new System.Drawing.Point(148, 29);
            this.m_txtprofile.Margin = new System.Windows.Forms.Padding(4);
            this.m_txtprofile.Name = "m_txtprofile";
            this.m_txtprofile.Size = new System.Drawing.Size(158, 22);
            this.m_txtprofile.TabIndex = 11;
            this.m_txtprofile.TextInputManager = null;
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
            // EtherSamBackConfigTransmissionPage
            // 
            this.Controls.Add(this.m_streamSelector);
            this.Controls.Add(this.m_pnlSubControls);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "EtherSamBackConfigTransmissionPage";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(660, 365);
            this.m_pnlSubControls.ResumeLayout(false);
            this.m_gpslaparameters.ResumeLayout(false);
            this.m_gpslaparameters.PerformLayout();
            this.m_gpFraming.ResumeLayout(false);
            this.m_gpFraming.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pboxProfile)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Ralsanex.Protocol.A300.Ethernet.Features.EtherSam.UI.ServiceSelector m_streamSelector;
        private Ralsanex.Kernos.Windows.Controls.XPanel m_pnlSubControls;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpFraming;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtprofile;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnProfile;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpslaparameters;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameLoss;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMaxJitter;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtframeLossrl;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtframeLosslr;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtMaxJitterrl;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtMaxJitterlr;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtOverShootRL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblOverShoot;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtOverShootLR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtEIRRL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEir;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtEIRLR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtCIRRL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCir;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtCirlr;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkMaxLatencyEnable;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkFrameLossEnable;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkMaxJitterEnable;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMaxLatency;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtMaxLatency;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkEIRStepEnable;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblmaxjitterrl;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblmaxjitterlr;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblslarl;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblslalr;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbIpUdpLayer;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFraming;
        private System.Windows.Forms.PictureBox m_pboxProfile;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtTotalTransmitRateRL;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTotalTransmitRate;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtTotalTransmitRateLR;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbFrameTransmission;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameTransmission;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnCopyService;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtServicename;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblServicename;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbtype;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtBytes;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblbytes;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFrameSize;
    }
}
