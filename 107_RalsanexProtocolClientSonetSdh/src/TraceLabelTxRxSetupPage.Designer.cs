namespace Ralsanex.Protocol.Client.SonetSdh
{
    partial class TraceLabelTxRxSetupPage
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbTCMAccessPointIdentifier = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_lblTcmPaddingExpected = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTcmPaddingGenerated = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_cbRxTcmLopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_popupRxTcmLop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbRxTcmHopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_popupRxTcmHop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbTxTcmLopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_popupTxTcmLop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbTxTcmHopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_popupTxTcmHop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbRxTcmLop = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxTcmHop = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblTxTcmHop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxTcmLop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAPIExpectedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAPIGeneratedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbLabels = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_cbRxLopLabel = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxHopLabel = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxLopExpected = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxHopExpected = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxLopOh = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxHopOh = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblTxLopOh = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxHopOh = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLabelGeneratedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLabelExpectedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbTraces = new Ralsanex.Selnerix.Windows.Controls.XGroupBox();
            this.m_popupTxLop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_lblRxTracePaddingExpected = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblRxTraceFormatExpected = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_popupRxLop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_popupRxHop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_popupRxRs = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_popupTxHop = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_popupTxRs = new Ralsanex.Protocol.Application.UI.PopupTextBox();
            this.m_cbRxLop = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxHop = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxRs = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_cbRxLopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxHopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxRsPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxLopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxHopPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxRsPadding = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxLopFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxHopFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbRxRsFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxLopFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxHopFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_cbTxRsFormat = new Ralsanex.Kernos.Windows.Controls.XTouchComboBox();
            this.m_lblTxLop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxHop = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTxRs = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTraceGeneratedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblPadding = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblFormat = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTraceExpectedMsg = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_gbTCMAccessPointIdentifier.SuspendLayout();
            this.m_gbLabels.SuspendLayout();
            this.m_gbTraces.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gbTCMAccessPointIdentifier
            // 
            this.m_gbTCMAccessPointIdentifier.AvsRegistrationName = "m_gbTCMAccessPointIdentifier";
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblTcmPaddingExpected);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblTcmPaddingGenerated);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbRxTcmLopPadding);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_popupRxTcmLop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbRxTcmHopPadding);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_popupRxTcmHop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbTxTcmLopPadding);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_popupTxTcmLop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbTxTcmHopPadding);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_popupTxTcmHop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbRxTcmLop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_cbRxTcmHop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblTxTcmHop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblTxTcmLop);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblAPIExpectedMsg);
            this.m_gbTCMAccessPointIdentifier.Controls.Add(this.m_lblAPIGeneratedMsg);
            this.m_gbTCMAccessPointIdentifier.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTCMAccessPointIdentifier.Location = new System.Drawing.Point(5, 310);
            this.m_gbTCMAccessPointIdentifier.Name = "m_gbTCMAccessPointIdentifier";
            this.m_gbTCMAccessPointIdentifier.Size = new System.Drawing.Size(655, 93);
            this.m_gbTCMAccessPointIdentifier.TabIndex = 44;
            this.m_gbTCMAccessPointIdentifier.TabStop = false;
            this.m_gbTCMAccessPointIdentifier.Text = "TCM Access Point Identifier";
            this.m_gbTCMAccessPointIdentifier.Visible = false;
            // 
            // m_lblTcmPaddingExpected
            // 
            this.m_lblTcmPaddingExpected.AutoSize = true;
            this.m_lblTcmPaddingExpected.AvsRegistrationName = "m_lblTcmPaddingExpected";
            this.m_lblTcmPaddingExpected.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTcmPaddingExpected.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTcmPaddingExpected.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTcmPaddingExpected.Location = new System.Drawing.Point(573, 15);
            this.m_lblTcmPaddingExpected.Name = "m_lblTcmPaddingExpected";
            this.m_lblTcmPaddingExpected.Size = new System.Drawing.Size(50, 14);
            this.m_lblTcmPaddingExpected.TabIndex = 70;
            this.m_lblTcmPaddingExpected.Text = "Padding";
            // 
            // m_lblTcmPaddingGenerated
            // 
            this.m_lblTcmPaddingGenerated.AutoSize = true;
            this.m_lblTcmPaddingGenerated.AvsRegistrationName = "m_lblTcmPaddingGenerated";
            this.m_lblTcmPaddingGenerated.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTcmPaddingGenerated.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTcmPaddingGenerated.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTcmPaddingGenerated.Location = new System.Drawing.Point(246, 15);
            this.m_lblTcmPaddingGenerated.Name = "m_lblTcmPaddingGenerated";
            this.m_lblTcmPaddingGenerated.Size = new System.Drawing.Size(50, 14);
            this.m_lblTcmPaddingGenerated.TabIndex = 69;
            this.m_lblTcmPaddingGenerated.Text = "Padding";
            // 
            // m_cbRxTcmLopPadding
            // 
            this.m_cbRxTcmLopPadding.AvsRegistrationName = "m_cbRxTcmLopPadding";
            this.m_cbRxTcmLopPadding.DropDownHeight = 243;
            this.m_cbRxTcmLopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxTcmLopPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxTcmLopPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxTcmLopPadding.FormattingEnabled = true;
            this.m_cbRxTcmLopPadding.Location = new System.Drawing.Point(573, 65);
            this.m_cbRxTcmLopPadding.Name = "m_cbRxTcmLopPadding";
            this.m_cbRxTcmLopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxTcmLopPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbRxTcmLopPadding.TabIndex = 68;
            // 
            // m_popupRxTcmLop
            // 
            this.m_popupRxTcmLop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxTcmLop.Location = new System.Drawing.Point(424, 65);
            this.m_popupRxTcmLop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxTcmLop.Name = "m_popupRxTcmLop";
            this.m_popupRxTcmLop.PopupHeight = 25;
            this.m_popupRxTcmLop.PopupWidth = 190;
            this.m_popupRxTcmLop.Size = new System.Drawing.Size(140, 23);
            this.m_popupRxTcmLop.TabIndex = 67;
            // 
            // m_cbRxTcmHopPadding
            // 
            this.m_cbRxTcmHopPadding.AvsRegistrationName = "m_cbRxTcmHopPadding";
            this.m_cbRxTcmHopPadding.DropDownHeight = 243;
            this.m_cbRxTcmHopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxTcmHopPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxTcmHopPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxTcmHopPadding.FormattingEnabled = true;
            this.m_cbRxTcmHopPadding.Location = new System.Drawing.Point(573, 36);
            this.m_cbRxTcmHopPadding.Name = "m_cbRxTcmHopPadding";
            this.m_cbRxTcmHopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxTcmHopPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbRxTcmHopPadding.TabIndex = 66;
            // 
            // m_popupRxTcmHop
            // 
            this.m_popupRxTcmHop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxTcmHop.Location = new System.Drawing.Point(424, 36);
            this.m_popupRxTcmHop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxTcmHop.Name = "m_popupRxTcmHop";
            this.m_popupRxTcmHop.PopupHeight = 25;
            this.m_popupRxTcmHop.PopupWidth = 190;
            this.m_popupRxTcmHop.Size = new System.Drawing.Size(140, 23);
            this.m_popupRxTcmHop.TabIndex = 65;
            // 
            // m_cbTxTcmLopPadding
            // 
            this.m_cbTxTcmLopPadding.AvsRegistrationName = "m_cbTxTcmLopPadding";
            this.m_cbTxTcmLopPadding.DropDownHeight = 243;
            this.m_cbTxTcmLopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxTcmLopPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxTcmLopPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxTcmLopPadding.FormattingEnabled = true;
            this.m_cbTxTcmLopPadding.Location = new System.Drawing.Point(246, 65);
            this.m_cbTxTcmLopPadding.Name = "m_cbTxTcmLopPadding";
            this.m_cbTxTcmLopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxTcmLopPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbTxTcmLopPadding.TabIndex = 64;
            // 
            // m_popupTxTcmLop
            // 
            this.m_popupTxTcmLop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxTcmLop.Location = new System.Drawing.Point(98, 65);
            this.m_popupTxTcmLop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxTcmLop.Name = "m_popupTxTcmLop";
            this.m_popupTxTcmLop.PopupHeight = 25;
            this.m_popupTxTcmLop.PopupWidth = 190;
            this.m_popupTxTcmLop.Size = new System.Drawing.Size(140, 23);
            this.m_popupTxTcmLop.TabIndex = 63;
            // 
            // m_cbTxTcmHopPadding
            // 
            this.m_cbTxTcmHopPadding.AvsRegistrationName = "m_cbTxTcmHopPadding";
            this.m_cbTxTcmHopPadding.DropDownHeight = 243;
            this.m_cbTxTcmHopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxTcmHopPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxTcmHopPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxTcmHopPadding.FormattingEnabled = true;
            this.m_cbTxTcmHopPadding.Location = new System.Drawing.Point(246, 36);
            this.m_cbTxTcmHopPadding.Name = "m_cbTxTcmHopPadding";
            this.m_cbTxTcmHopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxTcmHopPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbTxTcmHopPadding.TabIndex = 62;
            // 
            // m_popupTxTcmHop
            // 
            this.m_popupTxTcmHop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxTcmHop.Location = new System.Drawing.Point(98, 36);
            this.m_popupTxTcmHop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxTcmHop.Name = "m_popupTxTcmHop";
            this.m_popupTxTcmHop.PopupHeight = 25;
            this.m_popupTxTcmHop.PopupWidth = 190;
            this.m_popupTxTcmHop.Size = new System.Drawing.Size(140, 23);
            this.m_popupTxTcmHop.TabIndex = 61;
            // 
            // m_cbRxTcmLop
            // 
            this.m_cbRxTcmLop.AvsRegistrationName = "m_cbRxTcmLop";
            this.m_cbRxTcmLop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_cbRxTcmLop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxTcmLop.Location = new System.Drawing.Point(335, 69);
            this.m_cbRxTcmLop.Name = "m_cbRxTcmLop";
            this.m_cbRxTcmLop.PaintSelection = false;
            this.m_cbRxTcmLop.Size = new System.Drawing.Size(86, 20);
            this.m_cbRxTcmLop.TabIndex = 59;
            this.m_cbRxTcmLop.Text = "TC-TIM-V";
            this.m_cbRxTcmLop.UseVisualStyleBackColor = false;
            // 
            // m_cbRxTcmHop
            // 
            this.m_cbRxTcmHop.AvsRegistrationName = "m_cbRxTcmHop";
            this.m_cbRxTcmHop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_cbRxTcmHop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxTcmHop.Location = new System.Drawing.Point(335, 39);
            this.m_cbRxTcmHop.Name = "m_cbRxTcmHop";
            this.m_cbRxTcmHop.PaintSelection = false;
            this.m_cbRxTcmHop.Size = new System.Drawing.Size(86, 20);
            this.m_cbRxTcmHop.TabIndex = 55;
            this.m_cbRxTcmHop.Text = "TC-TIM-P";
            this.m_cbRxTcmHop.UseVisualStyleBackColor = false;
            // 
            // m_lblTxTcmHop
            // 
            this.m_lblTxTcmHop.AvsRegistrationName = "m_lblTxTcmHop";
            this.m_lblTxTcmHop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTxTcmHop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxTcmHop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTxTcmHop.Location = new System.Drawing.Point(4, 41);
            this.m_lblTxTcmHop.Name = "m_lblTxTcmHop";
            this.m_lblTxTcmHop.Size = new System.Drawing.Size(90, 14);
            this.m_lblTxTcmHop.TabIndex = 53;
            this.m_lblTxTcmHop.Text = "STS Path (N1)";
            // 
            // m_lblTxTcmLop
            // 
            this.m_lblTxTcmLop.AvsRegistrationName = "m_lblTxTcmLop";
            this.m_lblTxTcmLop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTxTcmLop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxTcmLop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTxTcmLop.Location = new System.Drawing.Point(4, 68);
            this.m_lblTxTcmLop.Name = "m_lblTxTcmLop";
            this.m_lblTxTcmLop.Size = new System.Drawing.Size(90, 14);
            this.m_lblTxTcmLop.TabIndex = 57;
            this.m_lblTxTcmLop.Text = "VT Path (Z6)";
            // 
            // m_lblAPIExpectedMsg
            // 
            this.m_lblAPIExpectedMsg.AutoSize = true;
            this.m_lblAPIExpectedMsg.AvsRegistrationName = "m_lblAPIExpectedMsg";
            this.m_lblAPIExpectedMsg.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAPIExpectedMsg.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAPIExpectedMsg.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblAPIExpectedMsg.Location = new System.Drawing.Point(421, 15);
            this.m_lblAPIExpectedMsg.Name = "m_lblAPIExpectedMsg";
            this.m_lblAPIExpectedMsg.Size = new System.Drawing.Size(59, 14);
            this.m_lblAPIExpectedMsg.TabIndex = 52;
            this.m_lblAPIExpectedMsg.Text = "Expected";
            // 
            // m_lblAPIGeneratedMsg
            // 
            this.m_lblAPIGeneratedMsg.AutoSize = true;
            this.m_lblAPIGeneratedMsg.AvsRegistrationName = "m_lblAPIGeneratedMsg";
            this.m_lblAPIGeneratedMsg.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblAPIGeneratedMsg.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAPIGeneratedMsg.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblAPIGeneratedMsg.Location = new System.Drawing.Point(98, 15);
            this.m_lblAPIGeneratedMsg.Name = "m_lblAPIGeneratedMsg";
            this.m_lblAPIGeneratedMsg.Size = new System.Drawing.Size(65, 14);
            this.m_lblAPIGeneratedMsg.TabIndex = 51;
            this.m_lblAPIGeneratedMsg.Text = "Generated";
            // 
            // m_gbLabels
            // 
            this.m_gbLabels.AvsRegistrationName = "m_gbLabels";
            this.m_gbLabels.Controls.Add(this.m_cbRxLopLabel);
            this.m_gbLabels.Controls.Add(this.m_cbRxHopLabel);
            this.m_gbLabels.Controls.Add(this.m_cbRxLopExpected);
            this.m_gbLabels.Controls.Add(this.m_cbRxHopExpected);
            this.m_gbLabels.Controls.Add(this.m_cbTxLopOh);
            this.m_gbLabels.Controls.Add(this.m_cbTxHopOh);
            this.m_gbLabels.Controls.Add(this.m_lblTxLopOh);
            this.m_gbLabels.Controls.Add(this.m_lblTxHopOh);
            this.m_gbLabels.Controls.Add(this.m_lblLabelGeneratedMsg);
            this.m_gbLabels.Controls.Add(this.m_lblLabelExpectedMsg);
            this.m_gbLabels.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbLabels.Location = new System.Drawing.Point(5, 221);
            this.m_gbLabels.Name = "m_gbLabels";
            this.m_gbLabels.Size = new System.Drawing.Size(655, 87);
            this.m_gbLabels.TabIndex = 42;
            this.m_gbLabels.TabStop = false;
            this.m_gbLabels.Text = "Labels";
            this.m_gbLabels.Visible = false;
            // 
            // m_cbRxLopLabel
            // 
            this.m_cbRxLopLabel.AvsRegistrationName = "m_cbRxLopLabel";
            this.m_cbRxLopLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_cbRxLopLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxLopLabel.Location = new System.Drawing.Point(313, 60);
            this.m_cbRxLopLabel.Name = "m_cbRxLopLabel";
            this.m_cbRxLopLabel.PaintSelection = false;
            this.m_cbRxLopLabel.Size = new System.Drawing.Size(123, 20);
            this.m_cbRxLopLabel.TabIndex = 38;
            this.m_cbRxLopLabel.Text = "PLM-V/UNEQ-V";
            this.m_cbRxLopLabel.UseVisualStyleBackColor = false;
            // 
            // m_cbRxHopLabel
            // 
            this.m_cbRxHopLabel.AvsRegistrationName = "m_cbRxHopLabel";
            this.m_cbRxHopLabel.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_cbRxHopLabel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxHopLabel.Location = new System.Drawing.Point(313, 32);
            this.m_cbRxHopLabel.Name = "m_cbRxHopLabel";
            this.m_cbRxHopLabel.PaintSelection = false;
            this.m_cbRxHopLabel.Size = new System.Drawing.Size(123, 20);
            this.m_cbRxHopLabel.TabIndex = 34;
            this.m_cbRxHopLabel.Text = "PLM-P/UNEQ-P";
            this.m_cbRxHopLabel.UseVisualStyleBackColor = false;
            // 
            // m_cbRxLopExpected
            // 
            this.m_cbRxLopExpected.AvsRegistrationName = "m_cbRxLopExpected";
            this.m_cbRxLopExpected.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbRxLopExpected.DropDownHeight = 243;
            this.m_cbRxLopExpected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxLopExpected.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxLopExpected.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxLopExpected.FormattingEnabled = true;
            this.m_cbRxLopExpected.Location = new System.Drawing.Point(441, 58);
            this.m_cbRxLopExpected.Name = "m_cbRxLopExpected";
            this.m_cbRxLopExpected.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxLopExpected.Size = new System.Drawing.Size(202, 23);
            this.m_cbRxLopExpected.TabIndex = 39;
            // 
            // m_cbRxHopExpected
            // 
            this.m_cbRxHopExpected.AvsRegistrationName = "m_cbRxHopExpected";
            this.m_cbRxHopExpected.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbRxHopExpected.DropDownHeight = 243;
            this.m_cbRxHopExpected.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxHopExpected.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxHopExpected.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxHopExpected.FormattingEnabled = true;
            this.m_cbRxHopExpected.Location = new System.Drawing.Point(441, 29);
            this.m_cbRxHopExpected.Name = "m_cbRxHopExpected";
            this.m_cbRxHopExpected.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxHopExpected.Size = new System.Drawing.Size(202, 23);
            this.m_cbRxHopExpected.TabIndex = 35;
            // 
            // m_cbTxLopOh
            // 
            this.m_cbTxLopOh.AvsRegistrationName = "m_cbTxLopOh";
            this.m_cbTxLopOh.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbTxLopOh.DropDownHeight = 243;
            this.m_cbTxLopOh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxLopOh.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxLopOh.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxLopOh.FormattingEnabled = true;
            this.m_cbTxLopOh.Location = new System.Drawing.Point(98, 58);
            this.m_cbTxLopOh.Name = "m_cbTxLopOh";
            this.m_cbTxLopOh.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxLopOh.Size = new System.Drawing.Size(202, 23);
            this.m_cbTxLopOh.TabIndex = 37;
            // 
            // m_cbTxHopOh
            // 
            this.m_cbTxHopOh.AvsRegistrationName = "m_cbTxHopOh";
            this.m_cbTxHopOh.BackColor = System.Drawing.SystemColors.Window;
            this.m_cbTxHopOh.DropDownHeight = 243;
            this.m_cbTxHopOh.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxHopOh.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxHopOh.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxHopOh.FormattingEnabled = true;
            this.m_cbTxHopOh.Location = new System.Drawing.Point(98, 29);
            this.m_cbTxHopOh.Name = "m_cbTxHopOh";
            this.m_cbTxHopOh.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxHopOh.Size = new System.Drawing.Size(202, 23);
            this.m_cbTxHopOh.TabIndex = 33;
            // 
            // m_lblTxLopOh
            // 
            this.m_lblTxLopOh.AutoSize = true;
            this.m_lblTxLopOh.AvsRegistrationName = "m_lblTxLopOh";
            this.m_lblTxLopOh.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTxLopOh.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxLopOh.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTxLopOh.Location = new System.Drawing.Point(4, 61);
            this.m_lblTxLopOh.Name = "m_lblTxLopOh";
            this.m_lblTxLopOh.Size = new System.Drawing.Size(81, 14);
            this.m_lblTxLopOh.TabIndex = 36;
            this.m_lblTxLopOh.Text = "VT Path (V5)";
            // 
            // m_lblTxHopOh
            // 
            this.m_lblTxHopOh.AutoSize = true;
            this.m_lblTxHopOh.AvsRegistrationName = "m_lblTxHopOh";
            this.m_lblTxHopOh.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTxHopOh.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxHopOh.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTxHopOh.Location = new System.Drawing.Point(4, 33);
            this.m_lblTxHopOh.Name = "m_lblTxHopOh";
            this.m_lblTxHopOh.Size = new System.Drawing.Size(86, 14);
            this.m_lblTxHopOh.TabIndex = 32;
            this.m_lblTxHopOh.Text = "STS Path (C2)";
            // 
            // m_lblLabelGeneratedMsg
            // 
            this.m_lblLabelGeneratedMsg.AutoSize = true;
            this.m_lblLabelGeneratedMsg.AvsRegistrationName = "m_lblLabelGeneratedMsg";
            this.m_lblLabelGeneratedMsg.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLabelGeneratedMsg.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLabelGeneratedMsg.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLabelGeneratedMsg.Location = new System.Drawing.Point(98, 8);
            this.m_lblLabelGeneratedMsg.Name = "m_lblLabelGeneratedMsg";
            this.m_lblLabelGeneratedMsg.Size = new System.Drawing.Size(65, 14);
            this.m_lblLabelGeneratedMsg.TabIndex = 30;
            this.m_lblLabelGeneratedMsg.Text = "Generated";
            // 
            // m_lblLabelExpectedMsg
            // 
            this.m_lblLabelExpectedMsg.AutoSize = true;
            this.m_lblLabelExpectedMsg.AvsRegistrationName = "m_lblLabelExpectedMsg";
            this.m_lblLabelExpectedMsg.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblLabelExpectedMsg.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLabelExpectedMsg.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblLabelExpectedMsg.Location = new System.Drawing.Point(441, 8);
            this.m_lblLabelExpectedMsg.Name = "m_lblLabelExpectedMsg";
            this.m_lblLabelExpectedMsg.Size = new System.Drawing.Size(59, 14);
            this.m_lblLabelExpectedMsg.TabIndex = 31;
            this.m_lblLabelExpectedMsg.Text = "Expected";
            // 
            // m_gbTraces
            // 
            this.m_gbTraces.AvsRegistrationName = "m_gbTraces";
            this.m_gbTraces.Controls.Add(this.m_popupTxLop);
            this.m_gbTraces.Controls.Add(this.m_lblRxTracePaddingExpected);
            this.m_gbTraces.Controls.Add(this.m_lblRxTraceFormatExpected);
            this.m_gbTraces.Controls.Add(this.m_popupRxLop);
            this.m_gbTraces.Controls.Add(this.m_popupRxHop);
            this.m_gbTraces.Controls.Add(this.m_popupRxRs);
            this.m_gbTraces.Controls.Add(this.m_popupTxHop);
            this.m_gbTraces.Controls.Add(this.m_popupTxRs);
            this.m_gbTraces.Controls.Add(this.m_cbRxLop);
            this.m_gbTraces.Controls.Add(this.m_cbRxHop);
            this.m_gbTraces.Controls.Add(this.m_cbRxRs);
            this.m_gbTraces.Controls.Add(this.m_cbRxLopPadding);
            this.m_gbTraces.Controls.Add(this.m_cbRxHopPadding);
            this.m_gbTraces.Controls.Add(this.m_cbRxRsPadding);
            this.m_gbTraces.Controls.Add(this.m_cbTxLopPadding);
            this.m_gbTraces.Controls.Add(this.m_cbTxHopPadding);
            this.m_gbTraces.Controls.Add(this.m_cbTxRsPadding);
            this.m_gbTraces.Controls.Add(this.m_cbRxLopFormat);
            this.m_gbTraces.Controls.Add(this.m_cbRxHopFormat);
            this.m_gbTraces.Controls.Add(this.m_cbRxRsFormat);
            this.m_gbTraces.Controls.Add(this.m_cbTxLopFormat);
            this.m_gbTraces.Controls.Add(this.m_cbTxHopFormat);
            this.m_gbTraces.Controls.Add(this.m_cbTxRsFormat);
            this.m_gbTraces.Controls.Add(this.m_lblTxLop);
            this.m_gbTraces.Controls.Add(this.m_lblTxHop);
            this.m_gbTraces.Controls.Add(this.m_lblTxRs);
            this.m_gbTraces.Controls.Add(this.m_lblTraceGeneratedMsg);
            this.m_gbTraces.Controls.Add(this.m_lblPadding);
            this.m_gbTraces.Controls.Add(this.m_lblFormat);
            this.m_gbTraces.Controls.Add(this.m_lblTraceExpectedMsg);
            this.m_gbTraces.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTraces.Location = new System.Drawing.Point(5, 2);
            this.m_gbTraces.Margin = new System.Windows.Forms.Padding(4);
            this.m_gbTraces.Name = "m_gbTraces";
            this.m_gbTraces.Size = new System.Drawing.Size(655, 217);
            this.m_gbTraces.TabIndex = 41;
            this.m_gbTraces.TabStop = false;
            this.m_gbTraces.Text = "Traces";
            this.m_gbTraces.Visible = false;
            // 
            // m_popupTxLop
            // 
            this.m_popupTxLop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxLop.Location = new System.Drawing.Point(197, 84);
            this.m_popupTxLop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxLop.Name = "m_popupTxLop";
            this.m_popupTxLop.PopupHeight = 25;
            this.m_popupTxLop.PopupWidth = 190;
            this.m_popupTxLop.Size = new System.Drawing.Size(363, 23);
            this.m_popupTxLop.TabIndex = 43;
            // 
            // m_lblRxTracePaddingExpected
            // 
            this.m_lblRxTracePaddingExpected.AutoSize = true;
            this.m_lblRxTracePaddingExpected.AvsRegistrationName = "m_lblRxTracePaddingExpected";
            this.m_lblRxTracePaddingExpected.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblRxTracePaddingExpected.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRxTracePaddingExpected.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblRxTracePaddingExpected.Location = new System.Drawing.Point(573, 110);
            this.m_lblRxTracePaddingExpected.Name = "m_lblRxTracePaddingExpected";
            this.m_lblRxTracePaddingExpected.Size = new System.Drawing.Size(50, 14);
            this.m_lblRxTracePaddingExpected.TabIndex = 42;
            this.m_lblRxTracePaddingExpected.Text = "Padding";
            // 
            // m_lblRxTraceFormatExpected
            // 
            this.m_lblRxTraceFormatExpected.AutoSize = true;
            this.m_lblRxTraceFormatExpected.AvsRegistrationName = "m_lblRxTraceFormatExpected";
            this.m_lblRxTraceFormatExpected.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblRxTraceFormatExpected.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblRxTraceFormatExpected.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblRxTraceFormatExpected.Location = new System.Drawing.Point(98, 110);
            this.m_lblRxTraceFormatExpected.Name = "m_lblRxTraceFormatExpected";
            this.m_lblRxTraceFormatExpected.Size = new System.Drawing.Size(45, 14);
            this.m_lblRxTraceFormatExpected.TabIndex = 41;
            this.m_lblRxTraceFormatExpected.Text = "Format";
            // 
            // m_popupRxLop
            // 
            this.m_popupRxLop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxLop.Location = new System.Drawing.Point(197, 186);
            this.m_popupRxLop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxLop.Name = "m_popupRxLop";
            this.m_popupRxLop.PopupHeight = 25;
            this.m_popupRxLop.PopupWidth = 190;
            this.m_popupRxLop.Size = new System.Drawing.Size(363, 23);
            this.m_popupRxLop.TabIndex = 40;
            // 
            // m_popupRxHop
            // 
            this.m_popupRxHop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxHop.Location = new System.Drawing.Point(197, 159);
            this.m_popupRxHop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxHop.Name = "m_popupRxHop";
            this.m_popupRxHop.PopupHeight = 25;
            this.m_popupRxHop.PopupWidth = 190;
            this.m_popupRxHop.Size = new System.Drawing.Size(363, 23);
            this.m_popupRxHop.TabIndex = 39;
            // 
            // m_popupRxRs
            // 
            this.m_popupRxRs.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupRxRs.Location = new System.Drawing.Point(197, 132);
            this.m_popupRxRs.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupRxRs.Name = "m_popupRxRs";
            this.m_popupRxRs.PopupHeight = 25;
            this.m_popupRxRs.PopupWidth = 190;
            this.m_popupRxRs.Size = new System.Drawing.Size(363, 23);
            this.m_popupRxRs.TabIndex = 38;
            // 
            // m_popupTxHop
            // 
            this.m_popupTxHop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxHop.Location = new System.Drawing.Point(197, 56);
            this.m_popupTxHop.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxHop.Name = "m_popupTxHop";
            this.m_popupTxHop.PopupHeight = 25;
            this.m_popupTxHop.PopupWidth = 190;
            this.m_popupTxHop.Size = new System.Drawing.Size(363, 23);
            this.m_popupTxHop.TabIndex = 36;
            // 
            // m_popupTxRs
            // 
            this.m_popupTxRs.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_popupTxRs.Location = new System.Drawing.Point(197, 29);
            this.m_popupTxRs.Margin = new System.Windows.Forms.Padding(0);
            this.m_popupTxRs.Name = "m_popupTxRs";
            this.m_popupTxRs.PopupHeight = 25;
            this.m_popupTxRs.PopupWidth = 190;
            this.m_popupTxRs.Size = new System.Drawing.Size(363, 23);
            this.m_popupTxRs.TabIndex = 35;
            // 
            // m_cbRxLop
            // 
            this.m_cbRxLop.AvsRegistrationName = "m_cbRxLop";
            this.m_cbRxLop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_cbRxLop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxLop.Location = new System.Drawing.Point(6, 188);
            this.m_cbRxLop.Name = "m_cbRxLop";
            this.m_cbRxLop.PaintSelection = false;
            this.m_cbRxLop.Size = new System.Drawing.Size(75, 20);
            this.m_cbRxLop.TabIndex = 25;
            this.m_cbRxLop.Text = "TIM-V";
            this.m_cbRxLop.UseVisualStyleBackColor = false;
            // 
            // m_cbRxHop
            // 
            this.m_cbRxHop.AvsRegistrationName = "m_cbRxHop";
            this.m_cbRxHop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_cbRxHop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxHop.Location = new System.Drawing.Point(6, 161);
            this.m_cbRxHop.Name = "m_cbRxHop";
            this.m_cbRxHop.PaintSelection = false;
            this.m_cbRxHop.Size = new System.Drawing.Size(75, 20);
            this.m_cbRxHop.TabIndex = 21;
            this.m_cbRxHop.Text = "TIM-P";
            this.m_cbRxHop.UseVisualStyleBackColor = false;
            // 
            // m_cbRxRs
            // 
            this.m_cbRxRs.AvsRegistrationName = "m_cbRxRs";
            this.m_cbRxRs.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_cbRxRs.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxRs.Location = new System.Drawing.Point(6, 134);
            this.m_cbRxRs.Name = "m_cbRxRs";
            this.m_cbRxRs.PaintSelection = false;
            this.m_cbRxRs.Size = new System.Drawing.Size(75, 20);
            this.m_cbRxRs.TabIndex = 17;
            this.m_cbRxRs.Text = "TIM-S";
            this.m_cbRxRs.UseVisualStyleBackColor = false;
            // 
            // m_cbRxLopPadding
            // 
            this.m_cbRxLopPadding.AvsRegistrationName = "m_cbRxLopPadding";
            this.m_cbRxLopPadding.DropDownHeight = 243;
            this.m_cbRxLopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxLopPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxLopPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxLopPadding.FormattingEnabled = true;
            this.m_cbRxLopPadding.Location = new System.Drawing.Point(573, 186);
            this.m_cbRxLopPadding.Name = "m_cbRxLopPadding";
            this.m_cbRxLopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxLopPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbRxLopPadding.TabIndex = 28;
            // 
            // m_cbRxHopPadding
            // 
            this.m_cbRxHopPadding.AvsRegistrationName = "m_cbRxHopPadding";
            this.m_cbRxHopPadding.DropDownHeight = 243;
            this.m_cbRxHopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxHopPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxHopPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxHopPadding.FormattingEnabled = true;
            this.m_cbRxHopPadding.Location = new System.Drawing.Point(573, 159);
            this.m_cbRxHopPadding.Name = "m_cbRxHopPadding";
            this.m_cbRxHopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxHopPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbRxHopPadding.TabIndex = 24;
            // 
            // m_cbRxRsPadding
            // 
            this.m_cbRxRsPadding.AvsRegistrationName = "m_cbRxRsPadding";
            this.m_cbRxRsPadding.DropDownHeight = 243;
            this.m_cbRxRsPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxRsPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxRsPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxRsPadding.FormattingEnabled = true;
            this.m_cbRxRsPadding.Location = new System.Drawing.Point(573, 132);
            this.m_cbRxRsPadding.Name = "m_cbRxRsPadding";
            this.m_cbRxRsPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxRsPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbRxRsPadding.TabIndex = 20;
            // 
            // m_cbTxLopPadding
            // 
            this.m_cbTxLopPadding.AvsRegistrationName = "m_cbTxLopPadding";
            this.m_cbTxLopPadding.DropDownHeight = 243;
            this.m_cbTxLopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxLopPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxLopPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxLopPadding.FormattingEnabled = true;
            this.m_cbTxLopPadding.Location = new System.Drawing.Point(573, 84);
            this.m_cbTxLopPadding.Name = "m_cbTxLopPadding";
            this.m_cbTxLopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxLopPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbTxLopPadding.TabIndex = 15;
            // 
            // m_cbTxHopPadding
            // 
            this.m_cbTxHopPadding.AvsRegistrationName = "m_cbTxHopPadding";
            this.m_cbTxHopPadding.DropDownHeight = 243;
            this.m_cbTxHopPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxHopPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxHopPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxHopPadding.FormattingEnabled = true;
            this.m_cbTxHopPadding.Location = new System.Drawing.Point(573, 56);
            this.m_cbTxHopPadding.Name = "m_cbTxHopPadding";
            this.m_cbTxHopPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxHopPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbTxHopPadding.TabIndex = 11;
            // 
            // m_cbTxRsPadding
            // 
            this.m_cbTxRsPadding.AvsRegistrationName = "m_cbTxRsPadding";
            this.m_cbTxRsPadding.DropDownHeight = 243;
            this.m_cbTxRsPadding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxRsPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxRsPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxRsPadding.FormattingEnabled = true;
            this.m_cbTxRsPadding.Location = new System.Drawing.Point(573, 29);
            this.m_cbTxRsPadding.Name = "m_cbTxRsPadding";
            this.m_cbTxRsPadding.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxRsPadding.Size = new System.Drawing.Size(70, 23);
            this.m_cbTxRsPadding.TabIndex = 7;
            // 
            // m_cbRxLopFormat
            // 
            this.m_cbRxLopFormat.AvsRegistrationName = "m_cbRxLopFormat";
            this.m_cbRxLopFormat.DropDownHeight = 243;
            this.m_cbRxLopFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxLopFormat.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxLopFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxLopFormat.FormattingEnabled = true;
            this.m_cbRxLopFormat.Location = new System.Drawing.Point(98, 186);
            this.m_cbRxLopFormat.Name = "m_cbRxLopFormat";
            this.m_cbRxLopFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxLopFormat.Size = new System.Drawing.Size(85, 23);
            this.m_cbRxLopFormat.TabIndex = 26;
            // 
            // m_cbRxHopFormat
            // 
            this.m_cbRxHopFormat.AvsRegistrationName = "m_cbRxHopFormat";
            this.m_cbRxHopFormat.DropDownHeight = 243;
            this.m_cbRxHopFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxHopFormat.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxHopFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxHopFormat.FormattingEnabled = true;
            this.m_cbRxHopFormat.Location = new System.Drawing.Point(98, 159);
            this.m_cbRxHopFormat.Name = "m_cbRxHopFormat";
            this.m_cbRxHopFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxHopFormat.Size = new System.Drawing.Size(85, 23);
            this.m_cbRxHopFormat.TabIndex = 22;
            // 
            // m_cbRxRsFormat
            // 
            this.m_cbRxRsFormat.AvsRegistrationName = "m_cbRxRsFormat";
            this.m_cbRxRsFormat.DropDownHeight = 243;
            this.m_cbRxRsFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbRxRsFormat.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbRxRsFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbRxRsFormat.FormattingEnabled = true;
            this.m_cbRxRsFormat.Location = new System.Drawing.Point(98, 132);
            this.m_cbRxRsFormat.Name = "m_cbRxRsFormat";
            this.m_cbRxRsFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbRxRsFormat.Size = new System.Drawing.Size(85, 23);
            this.m_cbRxRsFormat.TabIndex = 18;
            // 
            // m_cbTxLopFormat
            // 
            this.m_cbTxLopFormat.AvsRegistrationName = "m_cbTxLopFormat";
            this.m_cbTxLopFormat.DropDownHeight = 243;
            this.m_cbTxLopFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxLopFormat.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxLopFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxLopFormat.FormattingEnabled = true;
            this.m_cbTxLopFormat.Location = new System.Drawing.Point(98, 84);
            this.m_cbTxLopFormat.Name = "m_cbTxLopFormat";
            this.m_cbTxLopFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxLopFormat.Size = new System.Drawing.Size(85, 23);
            this.m_cbTxLopFormat.TabIndex = 13;
            // 
            // m_cbTxHopFormat
            // 
            this.m_cbTxHopFormat.AvsRegistrationName = "m_cbTxHopFormat";
            this.m_cbTxHopFormat.DropDownHeight = 243;
            this.m_cbTxHopFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxHopFormat.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxHopFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxHopFormat.FormattingEnabled = true;
            this.m_cbTxHopFormat.Location = new System.Drawing.Point(98, 56);
            this.m_cbTxHopFormat.Name = "m_cbTxHopFormat";
            this.m_cbTxHopFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxHopFormat.Size = new System.Drawing.Size(85, 23);
            this.m_cbTxHopFormat.TabIndex = 9;
            // 
            // m_cbTxRsFormat
            // 
            this.m_cbTxRsFormat.AvsRegistrationName = "m_cbTxRsFormat";
            this.m_cbTxRsFormat.DropDownHeight = 243;
            this.m_cbTxRsFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTxRsFormat.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_cbTxRsFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_cbTxRsFormat.FormattingEnabled = true;
            this.m_cbTxRsFormat.Location = new System.Drawing.Point(98, 29);
            this.m_cbTxRsFormat.Name = "m_cbTxRsFormat";
            this.m_cbTxRsFormat.NavigationStopCriteria = Ralsanex.Kernos.Windows.Controls.NavigationStopCriteria.UseTabStop;
            this.m_cbTxRsFormat.Size = new System.Drawing.Size(85, 23);
            this.m_cbTxRsFormat.TabIndex = 5;
            // 
            // m_lblTxLop
            // 
            this.m_lblTxLop.AutoSize = true;
            this.m_lblTxLop.AvsRegistrationName = "m_lblTxLop";
            this.m_lblTxLop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTxLop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxLop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTxLop.Location = new System.Drawing.Point(5, 89);
            this.m_lblTxLop.Name = "m_lblTxLop";
            this.m_lblTxLop.Size = new System.Drawing.Size(78, 14);
            this.m_lblTxLop.TabIndex = 12;
            this.m_lblTxLop.Text = "VT Path (J2)";
            // 
            // m_lblTxHop
            // 
            this.m_lblTxHop.AutoSize = true;
            this.m_lblTxHop.AvsRegistrationName = "m_lblTxHop";
            this.m_lblTxHop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTxHop.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxHop.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTxHop.Location = new System.Drawing.Point(5, 59);
            this.m_lblTxHop.Name = "m_lblTxHop";
            this.m_lblTxHop.Size = new System.Drawing.Size(84, 14);
            this.m_lblTxHop.TabIndex = 8;
            this.m_lblTxHop.Text = "STS Path (J1)";
            // 
            // m_lblTxRs
            // 
            this.m_lblTxRs.AutoSize = true;
            this.m_lblTxRs.AvsRegistrationName = "m_lblTxRs";
            this.m_lblTxRs.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTxRs.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTxRs.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTxRs.Location = new System.Drawing.Point(5, 32);
            this.m_lblTxRs.Name = "m_lblTxRs";
            this.m_lblTxRs.Size = new System.Drawing.Size(74, 14);
            this.m_lblTxRs.TabIndex = 4;
            this.m_lblTxRs.Text = "Section (J0)";
            // 
            // m_lblTraceGeneratedMsg
            // 
            this.m_lblTraceGeneratedMsg.AutoSize = true;
            this.m_lblTraceGeneratedMsg.AvsRegistrationName = "m_lblTraceGeneratedMsg";
            this.m_lblTraceGeneratedMsg.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTraceGeneratedMsg.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTraceGeneratedMsg.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTraceGeneratedMsg.Location = new System.Drawing.Point(197, 8);
            this.m_lblTraceGeneratedMsg.Name = "m_lblTraceGeneratedMsg";
            this.m_lblTraceGeneratedMsg.Size = new System.Drawing.Size(65, 14);
            this.m_lblTraceGeneratedMsg.TabIndex = 2;
            this.m_lblTraceGeneratedMsg.Text = "Generated";
            // 
            // m_lblPadding
            // 
            this.m_lblPadding.AutoSize = true;
            this.m_lblPadding.AvsRegistrationName = "m_lblPadding";
            this.m_lblPadding.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPadding.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPadding.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblPadding.Location = new System.Drawing.Point(573, 8);
            this.m_lblPadding.Name = "m_lblPadding";
            this.m_lblPadding.Size = new System.Drawing.Size(50, 14);
            this.m_lblPadding.TabIndex = 3;
            this.m_lblPadding.Text = "Padding";
            // 
            // m_lblFormat
            // 
            this.m_lblFormat.AutoSize = true;
            this.m_lblFormat.AvsRegistrationName = "m_lblFormat";
            this.m_lblFormat.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblFormat.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblFormat.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblFormat.Location = new System.Drawing.Point(98, 8);
            this.m_lblFormat.Name = "m_lblFormat";
            this.m_lblFormat.Size = new System.Drawing.Size(45, 14);
            this.m_lblFormat.TabIndex = 1;
            this.m_lblFormat.Text = "Format";
            // 
            // m_lblTraceExpectedMsg
            // 
            this.m_lblTraceExpectedMsg.AutoSize = true;
            this.m_lblTraceExpectedMsg.AvsRegistrationName = "m_lblTraceExpectedMsg";
            this.m_lblTraceExpectedMsg.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTraceExpectedMsg.Font = new System.Drawing.Font("Tahoma", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTraceExpectedMsg.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTraceExpectedMsg.Location = new System.Drawing.Point(197, 110);
            this.m_lblTraceExpectedMsg.Name = "m_lblTraceExpectedMsg";
            this.m_lblTraceExpectedMsg.Size = new System.Drawing.Size(59, 14);
            this.m_lblTraceExpectedMsg.TabIndex = 16;
            this.m_lblTraceExpectedMsg.Text = "Expected";
            // 
            // TraceLabelTxRxSetupPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_gbTCMAccessPointIdentifier);
            this.Controls.Add(this.m_gbLabels);
            this.Controls.Add(this.m_gbTraces);
            this.Name = "TraceLabelTxRxSetupPage";
            this.Size = new System.Drawing.Size(666, 411);
            this.m_gbTCMAccessPointIdentifier.ResumeLayout(false);
            this.m_gbTCMAccessPointIdentifier.PerformLayout();
            this.m_gbLabels.ResumeLayout(false);
            this.m_gbLabels.PerformLayout();
            this.m_gbTraces.ResumeLayout(false);
            this.m_gbTraces.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Kernos.Windows.Controls.XTouchComboBox m_cbRxHopExpected;
        private Kernos.Windows.Controls.XLabel m_lblTxHopOh;
        private Kernos.Windows.Controls.XCheckBox m_cbRxLop;
        private Kernos.Windows.Controls.XCheckBox m_cbRxHop;
        private Kernos.Windows.Controls.XCheckBox m_cbRxRs;
        private Kernos.Windows.Controls.XLabel m_lblTxLopOh;
        private Kernos.Windows.Controls.XLabel m_lblTraceExpectedMsg;
        private Kernos.Windows.Controls.XLabel m_lblPadding;
        private Kernos.Windows.Controls.XLabel m_lblTraceGeneratedMsg;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxHopOh;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxLopOh;
        private Kernos.Windows.Controls.XLabel m_lblFormat;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxLopPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxHopPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxRsPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxLopPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxHopPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxLopFormat;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxLopExpected;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxHopFormat;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxRsFormat;
        private Kernos.Windows.Controls.XLabel m_lblLabelGeneratedMsg;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxLopFormat;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxHopFormat;
        private Selnerix.Windows.Controls.XGroupBox m_gbTraces;
        private Kernos.Windows.Controls.XLabel m_lblTxLop;
        private Kernos.Windows.Controls.XLabel m_lblTxHop;
        private Kernos.Windows.Controls.XCheckBox m_cbRxLopLabel;
        private Selnerix.Windows.Controls.XGroupBox m_gbLabels;
        private Kernos.Windows.Controls.XCheckBox m_cbRxHopLabel;
        private Kernos.Windows.Controls.XLabel m_lblLabelExpectedMsg;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxRsPadding;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxRsFormat;
        private Kernos.Windows.Controls.XLabel m_lblTxRs;
        private Selnerix.Windows.Controls.XGroupBox m_gbTCMAccessPointIdentifier;
        private Kernos.Windows.Controls.XCheckBox m_cbRxTcmLop;
        private Kernos.Windows.Controls.XCheckBox m_cbRxTcmHop;
        private Kernos.Windows.Controls.XLabel m_lblTxTcmHop;
        private Kernos.Windows.Controls.XLabel m_lblTxTcmLop;
        private Kernos.Windows.Controls.XLabel m_lblAPIExpectedMsg;
        private Kernos.Windows.Controls.XLabel m_lblAPIGeneratedMsg;
        private Application.UI.PopupTextBox m_popupTxHop;
        private Application.UI.PopupTextBox m_popupTxRs;
        private Application.UI.PopupTextBox m_popupRxRs;
        private Application.UI.PopupTextBox m_popupRxHop;
        private Application.UI.PopupTextBox m_popupRxLop;
        private Kernos.Windows.Controls.XLabel m_lblRxTracePaddingExpected;
        private Kernos.Windows.Controls.XLabel m_lblRxTraceFormatExpected;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxTcmLopPadding;
        private Application.UI.PopupTextBox m_popupRxTcmLop;
        private Kernos.Windows.Controls.XTouchComboBox m_cbRxTcmHopPadding;
        private Application.UI.PopupTextBox m_popupRxTcmHop;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxTcmLopPadding;
        private Application.UI.PopupTextBox m_popupTxTcmLop;
        private Kernos.Windows.Controls.XTouchComboBox m_cbTxTcmHopPadding;
        private Application.UI.PopupTextBox m_popupTxTcmHop;
        private Kernos.Windows.Controls.XLabel m_lblTcmPaddingExpected;
        private Kernos.Windows.Controls.XLabel m_lblTcmPaddingGenerated;
        private Application.UI.PopupTextBox m_popupTxLop;
    }
}
