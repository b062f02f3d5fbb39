namespace Ralsanex.Protocol.ReportGeneration.UI
{
    partial class ReportConfigPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_gbJobInformation = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_txtComment = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblComment = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_btnDefault = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_btnChange = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_txtOperatorName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblOperatorName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtCustomerName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblCustomerName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_lblContractorName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtContractorName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_txtCircuitID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblCircuitID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtJobID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblJobID = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbReportContent = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_chkLoggerInReport = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_lblSourceGlobalIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtReportTitle = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblReportTitle = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_txtReportHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblReportHeader = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbSaveReport = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_chkLogo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_chkReportPropmt = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_chkViewReport = new Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox();
            this.m_cbLogoSelector = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbFormat = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblFormat = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbSaveTo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblSaveTo = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_btnSaveReport = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton();
            this.m_txtFileName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblFileName = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblIpv6Address = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_editFlowLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox();
            this.m_lblFlowLabel = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gbJobInformation.SuspendLayout();
            this.m_gbReportContent.SuspendLayout();
            this.m_gbSaveReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbJobInformation
            // 
            this.m_gbJobInformation.AvsRegistrationName = null;
            this.m_gbJobInformation.ControlIDString = "JobInformation";
            this.m_gbJobInformation.Controls.Add(this.m_txtComment);
            this.m_gbJobInformation.Controls.Add(this.m_lblComment);
            this.m_gbJobInformation.Controls.Add(this.m_btnDefault);
            this.m_gbJobInformation.Controls.Add(this.m_btnChange);
            this.m_gbJobInformation.Controls.Add(this.m_txtOperatorName);
            this.m_gbJobInformation.Controls.Add(this.m_lblOperatorName);
            this.m_gbJobInformation.Controls.Add(this.m_txtCustomerName);
            this.m_gbJobInformation.Controls.Add(this.m_lblCustomerName);
            this.m_gbJobInformation.Controls.Add(this.m_lblContractorName);
            this.m_gbJobInformation.Controls.Add(this.m_txtContractorName);
            this.m_gbJobInformation.Controls.Add(this.m_txtCircuitID);
            this.m_gbJobInformation.Controls.Add(this.m_lblCircuitID);
            this.m_gbJobInformation.Controls.Add(this.m_txtJobID);
            this.m_gbJobInformation.Controls.Add(this.m_lblJobID);
            this.m_gbJobInformation.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbJobInformation.Location = new System.Drawing.Point(5, 3);
            this.m_gbJobInformation.Name = "m_gbJobInformation";
            this.m_gbJobInformation.Size = new System.Drawing.Size(600, 130);
            this.m_gbJobInformation.TabIndex = 0;
            this.m_gbJobInformation.TabStop = false;
            this.m_gbJobInformation.Text = "Job Information";
            // 
            // m_txtComment
            // 
            this.m_txtComment.AcceptsReturn = true;
            this.m_txtComment.AcceptsTab = true;
            this.m_txtComment.AvsRegistrationName = null;
            this.m_txtComment.ControlIDString = "Comment";
            this.m_txtComment.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtComment.Label = this.m_lblComment;
            this.m_txtComment.Location = new System.Drawing.Point(120, 102);
            this.m_txtComment.MaxLength = 256;
            this.m_txtComment.Multiline = true;
            this.m_txtComment.Name = "m_txtComment";
            this.m_txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_txtComment.Size = new System.Drawing.Size(472, 22);
            this.m_txtComment.TabIndex = 13;
            this.m_txtComment.TextInputManager = null;
            this.m_txtComment.TextChanged += new System.EventHandler(this.m_txtComment_TextChanged);
            // 
            // m_lblComment
            // 
            this.m_lblComment.AutoSize = true;
            this.m_lblComment.AvsRegistrationName = null;
            this.m_lblComment.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblComment.ControlIDString = "ReportHeaderLabel";
            this.m_lblComment.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblComment.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblComment.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblComment.Location = new System.Drawing.Point(8, 106);
            this.m_lblComment.Name = "m_lblComment";
            this.m_lblComment.Size = new System.Drawing.Size(60, 14);
            this.m_lblComment.TabIndex = 12;
            this.m_lblComment.Text = "Comment";
            // 
            // m_btnDefault
            // 
            this.m_btnDefault.AvsRegistrationName = null;
            this.m_btnDefault.ControlIDString = "Default";
            this.m_btnDefault.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnDefault.Label = null;
            this.m_btnDefault.Location = new System.Drawing.Point(473, 66);
            this.m_btnDefault.Name = "m_btnDefault";
            this.m_btnDefault.RepeatKeyboardClick = false;
            this.m_btnDefault.RepeatMouseClick = false;
            this.m_btnDefault.Size = new System.Drawing.Size(119, 32);
            this.m_btnDefault.TabIndex = 11;
            this.m_btnDefault.Text = "Restore Default";
            this.m_btnDefault.UseVisualStyleBackColor = true;
            this.m_btnDefault.Click += new System.EventHandler(this.m_btnDefault_Click);
            // 
            // m_btnChange
            // 
            this.m_btnChange.AvsRegistrationName = null;
            this.m_btnChange.ControlIDString = "Default";
            this.m_btnChange.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnChange.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnChange.Label = null;
            this.m_btnChange.Location = new System.Drawing.Point(308, 66);
            this.m_btnChange.Name = "m_btnChange";
            this.m_btnChange.RepeatKeyboardClick = false;
            this.m_btnChange.RepeatMouseClick = false;
            this.m_btnChange.Size = new System.Drawing.Size(119, 32);
            this.m_btnChange.TabIndex = 10;
            this.m_btnChange.Text = "Change ";
            this.m_btnChange.UseVisualStyleBackColor = true;
            this.m_btnChange.Click += new System.EventHandler(this.m_btnChange_Click);
            // 
            // m_txtOperatorName
            // 
            this.m_txtOperatorName.AvsRegistrationName = null;
            this.m_txtOperatorName.ControlIDString = "Operator Name";
            this.m_txtOperatorName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtOperatorName.Label = this.m_lblOperatorName;
            this.m_txtOperatorName.Location = new System.Drawing.Point(120, 69);
            this.m_txtOperatorName.MaxLength = 30;
            this.m_txtOperatorName.Name = "m_txtOperatorName";
            this.m_txtOperatorName.Size = new System.Drawing.Size(182, 22);
            this.m_txtOperatorName.TabIndex = 9;
            this.m_txtOperatorName.TextInputManager = null;
            this.m_txtOperatorName.TextChanged += new System.EventHandler(this.m_txtOperatorID_TextChanged);
            // 
            // m_lblOperatorName
            // 
            this.m_lblOperatorName.AutoSize = true;
            this.m_lblOperatorName.AvsRegistrationName = null;
            this.m_lblOperatorName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblOperatorName.ControlIDString = "OperatorIDLabel";
            this.m_lblOperatorName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblOperatorName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblOperatorName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblOperatorName.Location = new System.Drawing.Point(8, 73);
            this.m_lblOperatorName.Name = "m_lblOperatorName";
            this.m_lblOperatorName.Size = new System.Drawing.Size(91, 14);
            this.m_lblOperatorName.TabIndex = 8;
            this.m_lblOperatorName.Text = "Operator Name";
            // 
            // m_txtCustomerName
            // 
            this.m_txtCustomerName.AvsRegistrationName = null;
            this.m_txtCustomerName.ControlIDString = "Customer Name";
            this.m_txtCustomerName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtCustomerName.Label = this.m_lblCustomerName;
            this.m_txtCustomerName.Location = new System.Drawing.Point(410, 41);
            this.m_txtCustomerName.MaxLength = 30;
            this.m_txtCustomerName.Name = "m_txtCustomerName";
            this.m_txtCustomerName.Size = new System.Drawing.Size(182, 22);
            this.m_txtCustomerName.TabIndex = 7;
            this.m_txtCustomerName.TextInputManager = null;
            this.m_txtCustomerName.TextChanged += new System.EventHandler(this.m_txtCustomerName_TextChanged);
            // 
            // m_lblCustomerName
            // 
            this.m_lblCustomerName.AutoSize = true;
            this.m_lblCustomerName.AvsRegistrationName = null;
            this.m_lblCustomerName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCustomerName.ControlIDString = "ReportHeaderLabel";
            this.m_lblCustomerName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCustomerName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCustomerName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCustomerName.Location = new System.Drawing.Point(308, 45);
            this.m_lblCustomerName.Name = "m_lblCustomerName";
            this.m_lblCustomerName.Size = new System.Drawing.Size(94, 14);
            this.m_lblCustomerName.TabIndex = 6;
            this.m_lblCustomerName.Text = "Customer Name";
            // 
            // m_lblContractorName
            // 
            this.m_lblContractorName.AutoSize = true;
            this.m_lblContractorName.AvsRegistrationName = null;
            this.m_lblContractorName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblContractorName.ControlIDString = "UserInformationLabel";
            this.m_lblContractorName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblContractorName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblContractorName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblContractorName.Location = new System.Drawing.Point(8, 45);
            this.m_lblContractorName.Name = "m_lblContractorName";
            this.m_lblContractorName.Size = new System.Drawing.Size(100, 14);
            this.m_lblContractorName.TabIndex = 4;
            this.m_lblContractorName.Text = "Contractor Name";
            // 
            // m_txtContractorName
            // 
            this.m_txtContractorName.AvsRegistrationName = null;
            this.m_txtContractorName.ControlIDString = "Contractor Name";
            this.m_txtContractorName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtContractorName.Label = this.m_lblContractorName;
            this.m_txtContractorName.Location = new System.Drawing.Point(120, 41);
            this.m_txtContractorName.MaxLength = 30;
            this.m_txtContractorName.Name = "m_txtContractorName";
            this.m_txtContractorName.Size = new System.Drawing.Size(182, 22);
            this.m_txtContractorName.TabIndex = 5;
            this.m_txtContractorName.TextInputManager = null;
            this.m_txtContractorName.TextChanged += new System.EventHandler(this.m_txtContractorName_TextChanged);
            // 
            // m_txtCircuitID
            // 
            this.m_txtCircuitID.AvsRegistrationName = null;
            this.m_txtCircuitID.ControlIDString = "Circuit ID";
            this.m_txtCircuitID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtCircuitID.Label = this.m_lblCircuitID;
            this.m_txtCircuitID.Location = new System.Drawing.Point(410, 14);
            this.m_txtCircuitID.MaxLength = 30;
            this.m_txtCircuitID.Name = "m_txtCircuitID";
            this.m_txtCircuitID.Size = new System.Drawing.Size(182, 22);
            this.m_txtCircuitID.TabIndex = 3;
            this.m_txtCircuitID.TextInputManager = null;
            this.m_txtCircuitID.TextChanged += new System.EventHandler(this.m_txtCircuitID_TextChanged);
            // 
            // m_lblCircuitID
            // 
            this.m_lblCircuitID.AutoSize = true;
            this.m_lblCircuitID.AvsRegistrationName = null;
            this.m_lblCircuitID.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblCircuitID.ControlIDString = "ReportTitleLabel";
            this.m_lblCircuitID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblCircuitID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblCircuitID.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblCircuitID.Location = new System.Drawing.Point(308, 18);
            this.m_lblCircuitID.Name = "m_lblCircuitID";
            this.m_lblCircuitID.Size = new System.Drawing.Size(56, 14);
            this.m_lblCircuitID.TabIndex = 2;
            this.m_lblCircuitID.Text = "Circuit ID";
            // 
            // m_txtJobID
            // 
            this.m_txtJobID.AvsRegistrationName = null;
            this.m_txtJobID.ControlIDString = "JobID";
            this.m_txtJobID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtJobID.Label = this.m_lblJobID;
            this.m_txtJobID.Location = new System.Drawing.Point(120, 14);
            this.m_txtJobID.MaxLength = 30;
            this.m_txtJobID.Name = "m_txtJobID";
            this.m_txtJobID.Size = new System.Drawing.Size(182, 22);
            this.m_txtJobID.TabIndex = 1;
            this.m_txtJobID.TextInputManager = null;
            this.m_txtJobID.TextChanged += new System.EventHandler(this.m_txtJobID_TextChanged);
            // 
            // m_lblJobID
            // 
            this.m_lblJobID.AutoSize = true;
            this.m_lblJobID.AvsRegistrationName = null;
            this.m_lblJobID.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblJobID.ControlIDString = "ReportHeaderLabel";
            this.m_lblJobID.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblJobID.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblJobID.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblJobID.Location = new System.Drawing.Point(8, 18);
            this.m_lblJobID.Name = "m_lblJobID";
            this.m_lblJobID.Size = new System.Drawing.Size(42, 14);
            this.m_lblJobID.TabIndex = 0;
            this.m_lblJobID.Text = "Job ID";
            // 
            // m_gbReportContent
            // 
            this.m_gbReportContent.AvsRegistrationName = null;
            this.m_gbReportContent.ControlIDString = "ReportContent";
            this.m_gbReportContent.Controls.Add(this.m_chkLoggerInReport);
            this.m_gbReportContent.Controls.Add(this.m_lblSourceGlobalIpv6Address);
            this.m_gbReportContent.Controls.Add(this.m_txtReportTitle);
            this.m_gbReportContent.Controls.Add(this.m_lblReportTitle);
            this.m_gbReportContent.Controls.Add(this.m_txtReportHeader);
            this.m_gbReportContent.Controls.Add(this.m_lblReportHeader);
            this.m_gbReportContent.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbReportContent.Location = new System.Drawing.Point(5, 135);
            this.m_gbReportContent.Name = "m_gbReportContent";
            this.m_gbReportContent.Size = new System.Drawing.Size(600, 69);
            this.m_gbReportContent.TabIndex = 1;
            this.m_gbReportContent.TabStop = false;
            this.m_gbReportContent.Text = "Report Headlines and Content";
            // 
            // m_chkLoggerInReport
            // 
            this.m_chkLoggerInReport.AvsRegistrationName = null;
            this.m_chkLoggerInReport.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkLoggerInReport.ControlIDString = "m_chkLoggerInReport";
            this.m_chkLoggerInReport.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkLoggerInReport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkLoggerInReport.Label = null;
            this.m_chkLoggerInReport.Location = new System.Drawing.Point(328, 17);
            this.m_chkLoggerInReport.Name = "m_chkLoggerInReport";
            this.m_chkLoggerInReport.PaintSelection = false;
            this.m_chkLoggerInReport.Size = new System.Drawing.Size(138, 21);
            this.m_chkLoggerInReport.TabIndex = 2;
            this.m_chkLoggerInReport.Text = "Logger In Report";
            this.m_chkLoggerInReport.UseVisualStyleBackColor = true;
            this.m_chkLoggerInReport.CheckedChanged += new System.EventHandler(this.m_chkLoggerInReport_CheckedChanged);
            // 
            // m_lblSourceGlobalIpv6Address
            // 
            this.m_lblSourceGlobalIpv6Address.AutoSize = true;
            this.m_lblSourceGlobalIpv6Address.AvsRegistrationName = null;
            this.m_lblSourceGlobalIpv6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblSourceGlobalIpv6Address.ControlIDString = "m_lblSourceGlobalIpv6Address";
            this.m_lblSourceGlobalIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSourceGlobalIpv6Address.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblSourceGlobalIpv6Address.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblSourceGlobalIpv6Address.Location = new System.Drawing.Point(8, 60);
            this.m_lblSourceGlobalIpv6Address.Name = "m_lblSourceGlobalIpv6Address";
            this.m_lblSourceGlobalIpv6Address.Size = new System.Drawing.Size(0, 16);
            this.m_lblSourceGlobalIpv6Address.TabIndex = 5;
            // 
            // m_txtReportTitle
            // 
            this.m_txtReportTitle.AvsRegistrationName = null;
            this.m_txtReportTitle.ControlIDString = "ReportTitle";
            this.m_txtReportTitle.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtReportTitle.Label = this.m_lblReportTitle;
            this.m_txtReportTitle.Location = new System.Drawing.Point(120, 43);
            this.m_txtReportTitle.MaxLength = 30;
            this.m_txtReportTitle.Name = "m_txtReportTitle";
            this.m_txtReportTitle.Size = new System.Drawing.Size(182, 22);
            this.m_txtReportTitle.TabIndex = 4;
            this.m_txtReportTitle.TextInputManager = null;
            this.m_txtReportTitle.TextChanged += new System.EventHandler(this.m_txtReportTitle_TextChanged);
            // 
            // m_lblReportTitle
            // 
            this.m_lblReportTitle.AutoSize = true;
            this.m_lblReportTitle.AvsRegistrationName = null;
            this.m_lblReportTitle.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblReportTitle.ControlIDString = "ReportTitleLabel";
            this.m_lblReportTitle.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblReportTitle.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblReportTitle.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblReportTitle.Location = new System.Drawing.Point(8, 47);
            this.m_lblReportTitle.Name = "m_lblReportTitle";
            this.m_lblReportTitle.Size = new System.Drawing.Size(72, 14);
            this.m_lblReportTitle.TabIndex = 3;
            this.m_lblReportTitle.Text = "Report Title";
            // 
            // m_txtReportHeader
            // 
            this.m_txtReportHeader.AvsRegistrationName = null;
            this.m_txtReportHeader.ControlIDString = "ReportHeader";
            this.m_txtReportHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtReportHeader.Label = this.m_lblReportHeader;
            this.m_txtReportHeader.Location = new System.Drawing.Point(120, 17);
            this.m_txtReportHeader.MaxLength = 30;
            this.m_txtReportHeader.Name = "m_txtReportHeader";
            this.m_txtReportHeader.Size = new System.Drawing.Size(182, 22);
            this.m_txtReportHeader.TabIndex = 1;
            this.m_txtReportHeader.TextInputManager = null;
            this.m_txtReportHeader.TextChanged += new System.EventHandler(this.m_txtReportHeader_TextChanged);
            // 
            // m_lblReportHeader
            // 
            this.m_lblReportHeader.AutoSize = true;
            this.m_lblReportHeader.AvsRegistrationName = null;
            this.m_lblReportHeader.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblReportHeader.ControlIDString = "ReportHeaderLabel";
            this.m_lblReportHeader.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblReportHeader.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblReportHeader.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblReportHeader.Location = new System.Drawing.Point(8, 21);
            this.m_lblReportHeader.Name = "m_lblReportHeader";
            this.m_lblReportHeader.Size = new System.Drawing.Size(87, 14);
            this.m_lblReportHeader.TabIndex = 0;
            this.m_lblReportHeader.Text = "Report Header";
            // 
            // m_gbSaveReport
            // 
            this.m_gbSaveReport.AvsRegistrationName = null;
            this.m_gbSaveReport.ControlIDString = "SaveReport";
            this.m_gbSaveReport.Controls.Add(this.m_chkLogo);
            this.m_gbSaveReport.Controls.Add(this.m_chkReportPropmt);
            this.m_gbSaveReport.Controls.Add(this.m_chkViewReport);
            this.m_gbSaveReport.Controls.Add(this.m_cbLogoSelector);
            this.m_gbSaveReport.Controls.Add(this.m_cbFormat);
            this.m_gbSaveReport.Controls.Add(this.m_cbSaveTo);
            this.m_gbSaveReport.Controls.Add(this.m_btnSaveReport);
            this.m_gbSaveReport.Controls.Add(this.m_lblFormat);
            this.m_gbSaveReport.Controls.Add(this.m_txtFileName);
            this.m_gbSaveReport.Controls.Add(this.m_lblSaveTo);
            this.m_gbSaveReport.Controls.Add(this.m_lblFileName);
            this.m_gbSaveReport.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gbSaveReport.Location = new System.Drawing.Point(5, 206);
            this.m_gbSaveReport.Name = "m_gbSaveReport";
            this.m_gbSaveReport.Size = new System.Drawing.Size(600, 118);
            this.m_gbSaveReport.TabIndex = 2;
            this.m_gbSaveReport.TabStop = false;
            this.m_gbSaveReport.Text = "Save Report";
            // 
            // m_chkLogo
            // 
            this.m_chkLogo.AvsRegistrationName = null;
            this.m_chkLogo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkLogo.ControlIDString = "m_chkLogo";
            this.m_chkLogo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkLogo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkLogo.Label = null;
            this.m_chkLogo.Location = new System.Drawing.Point(334, 92);
            this.m_chkLogo.Name = "m_chkLogo";
            this.m_chkLogo.PaintSelection = false;
            this.m_chkLogo.Size = new System.Drawing.Size(72, 21);
            this.m_chkLogo.TabIndex = 9;
            this.m_chkLogo.Text = "  Logo";
            this.m_chkLogo.UseVisualStyleBackColor = true;
            this.m_chkLogo.CheckedChanged += new System.EventHandler(this.m_chkLogo_CheckedChanged);
            // 
            // m_chkReportPropmt
            // 
            this.m_chkReportPropmt.AvsRegistrationName = null;
            this.m_chkReportPropmt.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkReportPropmt.ControlIDString = "m_chkReportPropmt";
            this.m_chkReportPropmt.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkReportPropmt.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkReportPropmt.Label = null;
            this.m_chkReportPropmt.Location = new System.Drawing.Point(8, 92);
            this.m_chkReportPropmt.Name = "m_chkReportPropmt";
            this.m_chkReportPropmt.PaintSelection = false;
            this.m_chkReportPropmt.Size = new System.Drawing.Size(312, 21);
            this.m_chkReportPropmt.TabIndex = 8;
            this.m_chkReportPropmt.Text = "Report Prompt";
            this.m_chkReportPropmt.UseVisualStyleBackColor = true;
            this.m_chkReportPropmt.CheckedChanged += new System.EventHandler(this.m_chkReportPropmt_CheckedChanged);
            // 
            // m_chkViewReport
            // 
            this.m_chkViewReport.AvsRegistrationName = null;
            this.m_chkViewReport.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkViewReport.ControlIDString = "m_chkViewReport";
            this.m_chkViewReport.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_chkViewReport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkViewReport.Label = null;
            this.m_chkViewReport.Location = new System.Drawing.Point(8, 66);
            this.m_chkViewReport.Name = "m_chkViewReport";
            this.m_chkViewReport.PaintSelection = false;
            this.m_chkViewReport.Size = new System.Drawing.Size(312, 21);
            this.m_chkViewReport.TabIndex = 5;
            this.m_chkViewReport.Text = "View Report";
            this.m_chkViewReport.UseVisualStyleBackColor = true;
            this.m_chkViewReport.CheckedChanged += new System.EventHandler(this.m_chkViewReport_CheckedChanged);
            // 
            // m_cbLogoSelector
            // 
            this.m_cbLogoSelector.AvsRegistrationName = null;
            this.m_cbLogoSelector.BackColor = System.Drawing.Color.White;
            this.m_cbLogoSelector.ControlIDString = "LogoSelector";
            this.m_cbLogoSelector.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbLogoSelector.DropDownHeight = 243;
            this.m_cbLogoSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbLogoSelector.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbLogoSelector.FormattingEnabled = true;
            this.m_cbLogoSelector.Label = null;
            this.m_cbLogoSelector.Location = new System.Drawing.Point(410, 91);
            this.m_cbLogoSelector.Name = "m_cbLogoSelector";
            this.m_cbLogoSelector.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbLogoSelector.Size = new System.Drawing.Size(182, 23);
            this.m_cbLogoSelector.TabIndex = 10;
            this.m_cbLogoSelector.SelectionChangeCommitted += new System.EventHandler(this.m_cbLogoSelector_SelectionChangeCommitted);
            // 
            // m_cbFormat
            // 
            this.m_cbFormat.AvsRegistrationName = null;
            this.m_cbFormat.BackColor = System.Drawing.Color.White;
            this.m_cbFormat.ControlIDString = "Format";
            this.m_cbFormat.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbFormat.DropDownHeight = 243;
            this.m_cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbFormat.FormattingEnabled = true;
            this.m_cbFormat.Label = this.m_lblFormat;
            this.m_cbFormat.Location = new System.Drawing.Point(410, 65);
            this.m_cbFormat.Name = "m_cbFormat";
            this.m_cbFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbFormat.Size = new System.Drawing.Size(182, 23);
            this.m_cbFormat.TabIndex = 7;
            this.m_cbFormat.SelectionChangeCommitted += new System.EventHandler(this.m_cbFormat_SelectionChangeCommitted);
            // 
            // m_lblFormat
            // 
            this.m_lblFormat.AutoSize = true;
            this.m_lblFormat.AvsRegistrationName = null;
            this.m_lblFormat.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFormat.ControlIDString = "FormatLabel";
            this.m_lblFormat.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFormat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFormat.Location = new System.Drawing.Point(331, 65);
            this.m_lblFormat.Name = "m_lblFormat";
            this.m_lblFormat.Size = new System.Drawing.Size(45, 14);
            this.m_lblFormat.TabIndex = 6;
            this.m_lblFormat.Text = "Format";
            // 
            // m_cbSaveTo
            // 
            this.m_cbSaveTo.AvsRegistrationName = null;
            this.m_cbSaveTo.BackColor = System.Drawing.Color.White;
            this.m_cbSaveTo.ControlIDString = "SaveTo";
            this.m_cbSaveTo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbSaveTo.DropDownHeight = 243;
            this.m_cbSaveTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbSaveTo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbSaveTo.FormattingEnabled = true;
            this.m_cbSaveTo.Label = this.m_lblSaveTo;
            this.m_cbSaveTo.Location = new System.Drawing.Point(120, 41);
            this.m_cbSaveTo.Name = "m_cbSaveTo";
            this.m_cbSaveTo.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.Always;
            this.m_cbSaveTo.Size = new System.Drawing.Size(182, 23);
            this.m_cbSaveTo.TabIndex = 4;
            this.m_cbSaveTo.SelectionChangeCommitted += new System.EventHandler(this.m_cbSaveTo_SelectionChangeCommitted);
            // 
            // m_lblSaveTo
            // 
            this.m_lblSaveTo.AutoSize = true;
            this.m_lblSaveTo.AvsRegistrationName = null;
            this.m_lblSaveTo.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblSaveTo.ControlIDString = "SaveToLabel";
            this.m_lblSaveTo.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblSaveTo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSaveTo.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblSaveTo.Location = new System.Drawing.Point(8, 44);
            this.m_lblSaveTo.Name = "m_lblSaveTo";
            this.m_lblSaveTo.Size = new System.Drawing.Size(52, 14);
            this.m_lblSaveTo.TabIndex = 3;
            this.m_lblSaveTo.Text = "Save To";
            // 
            // m_btnSaveReport
            // 
            this.m_btnSaveReport.AvsRegistrationName = null;
            this.m_btnSaveReport.ControlIDString = "SaveReportbutton";
            this.m_btnSaveReport.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_btnSaveReport.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnSaveReport.Label = null;
            this.m_btnSaveReport.Location = new System.Drawing.Point(473, 14);
            this.m_btnSaveReport.Name = "m_btnSaveReport";
            this.m_btnSaveReport.RepeatKeyboardClick = false;
            this.m_btnSaveReport.RepeatMouseClick = false;
            this.m_btnSaveReport.Size = new System.Drawing.Size(119, 32);
            this.m_btnSaveReport.TabIndex = 2;
            this.m_btnSaveReport.Text = "Save";
            this.m_btnSaveReport.UseVisualStyleBackColor = true;
            this.m_btnSaveReport.Click += new System.EventHandler(this.m_btnSaveReport_Click);
            // 
            // m_txtFileName
            // 
            this.m_txtFileName.AvsRegistrationName = null;
            this.m_txtFileName.ControlIDString = "FileName";
            this.m_txtFileName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_txtFileName.Label = this.m_lblFileName;
            this.m_txtFileName.Location = new System.Drawing.Point(120, 14);
            this.m_txtFileName.Name = "m_txtFileName";
            this.m_txtFileName.Size = new System.Drawing.Size(346, 22);
            this.m_txtFileName.TabIndex = 1;
            this.m_txtFileName.TextInputManager = null;
            this.m_txtFileName.TextChanged += new System.EventHandler(this.m_txtFileName_TextChanged);
            // 
            // m_lblFileName
            // 
            this.m_lblFileName.AutoSize = true;
            this.m_lblFileName.AvsRegistrationName = null;
            this.m_lblFileName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFileName.ControlIDString = "FileNameLabel";
            this.m_lblFileName.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFileName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFileName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFileName.Location = new System.Drawing.Point(8, 18);
            this.m_lblFileName.Name = "m_lblFileName";
            this.m_lblFileName.Size = new System.Drawing.Size(59, 14);
            this.m_lblFileName.TabIndex = 0;
            this.m_lblFileName.Text = "File Name";
            // 
            // m_editIpv6Address
            // 
            this.m_editIpv6Address.AvsRegistrationName = null;
            this.m_editIpv6Address.ControlIDString = "Ipv6Address";
            this.m_editIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editIpv6Address.Label = null;
            this.m_editIpv6Address.Location = new System.Drawing.Point(189, 90);
            this.m_editIpv6Address.Name = "m_editIpv6Address";
            this.m_editIpv6Address.Size = new System.Drawing.Size(295, 22);
            this.m_editIpv6Address.TabIndex = 8;
            this.m_editIpv6Address.TextInputManager = null;
            // 
            // m_lblIpv6Address
            // 
            this.m_lblIpv6Address.AutoSize = true;
            this.m_lblIpv6Address.AvsRegistrationName = null;
            this.m_lblIpv6Address.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblIpv6Address.ControlIDString = "lblIpv6Address";
            this.m_lblIpv6Address.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblIpv6Address.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblIpv6Address.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblIpv6Address.Location = new System.Drawing.Point(8, 19);
            this.m_lblIpv6Address.Name = "m_lblIpv6Address";
            this.m_lblIpv6Address.Size = new System.Drawing.Size(119, 13);
            this.m_lblIpv6Address.TabIndex = 0;
            this.m_lblIpv6Address.Text = "IPv6 Address(IPv6 Editor)";
            // 
            // m_editFlowLabel
            // 
            this.m_editFlowLabel.AvsRegistrationName = null;
            this.m_editFlowLabel.ControlIDString = "FlowLabel";
            this.m_editFlowLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_editFlowLabel.Label = this.m_lblFlowLabel;
            this.m_editFlowLabel.Location = new System.Drawing.Point(189, 210);
            this.m_editFlowLabel.Name = "m_editFlowLabel";
            this.m_editFlowLabel.Size = new System.Drawing.Size(110, 22);
            this.m_editFlowLabel.TabIndex = 17;
            this.m_editFlowLabel.TextInputManager = null;
            // 
            // m_lblFlowLabel
            // 
            this.m_lblFlowLabel.AvsRegistrationName = null;
            this.m_lblFlowLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFlowLabel.ControlIDString = "lblFlowLabel";
            this.m_lblFlowLabel.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblFlowLabel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFlowLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFlowLabel.Location = new System.Drawing.Point(8, 210);
            this.m_lblFlowLabel.Name = "m_lblFlowLabel";
            this.m_lblFlowLabel.Size = new System.Drawing.Size(130, 14);
            this.m_lblFlowLabel.TabIndex = 13;
            // 
            // ReportConfigPage
            // 
            this.Controls.Add(this.m_gbJobInformation);
            this.Controls.Add(this.m_gbReportContent);
            this.Controls.Add(this.m_gbSaveReport);
            this.Name = "ReportConfigPage";
            this.Size = new System.Drawing.Size(619, 339);
            this.m_gbJobInformation.ResumeLayout(false);
            this.m_gbJobInformation.PerformLayout();
            this.m_gbReportContent.ResumeLayout(false);
            this.m_gbReportContent.PerformLayout();
            this.m_gbSaveReport.ResumeLayout(false);
            this.m_gbSaveReport.PerformLayout();
            this.ResumeLayout(false);

        }

        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editIpv6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblIpv6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFlowLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_editFlowLabel;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbReportContent;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnDefault;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSourceGlobalIpv6Address;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtReportTitle;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblReportTitle;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtReportHeader;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblReportHeader;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbSaveReport;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnSaveReport;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFormat;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblSaveTo;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtFileName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblFileName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbFormat;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbSaveTo;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbLogoSelector;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkReportPropmt;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkViewReport;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkLoggerInReport;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUICheckBox m_chkLogo;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gbJobInformation;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtCircuitID;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCircuitID;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtJobID;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblJobID;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtCustomerName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblCustomerName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblContractorName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtContractorName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtOperatorName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblOperatorName;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIButton m_btnChange;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUITextBox m_txtComment;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblComment;
    }
}
