namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    sealed partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
            OptionsControl = new System.Windows.Forms.TabControl();
            GeneralPage = new System.Windows.Forms.TabPage();
            grpGraphic = new System.Windows.Forms.GroupBox();
            TxtwebURL = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            chk_OpenBrowser = new System.Windows.Forms.CheckBox();
            chk_DisplayGraphic = new System.Windows.Forms.CheckBox();
            gbElvoNix = new System.Windows.Forms.GroupBox();
            chkDisplayElvoNix = new System.Windows.Forms.CheckBox();
            ModifiedResult = new System.Windows.Forms.GroupBox();
            chkNotification = new System.Windows.Forms.CheckBox();
            chkShowVisualClue = new System.Windows.Forms.CheckBox();
            grpBoxDateTime = new System.Windows.Forms.GroupBox();
            rdoUtcTime = new System.Windows.Forms.RadioButton();
            rdoLocalTime = new System.Windows.Forms.RadioButton();
            chkGmtCheck = new System.Windows.Forms.CheckBox();
            LanguageBox = new System.Windows.Forms.GroupBox();
            lblDistanceUnits = new System.Windows.Forms.Label();
            cmbUnits = new System.Windows.Forms.ComboBox();
            labelLanguage = new System.Windows.Forms.Label();
            cmbLanguageList = new System.Windows.Forms.ComboBox();
            iconInformation = new System.Windows.Forms.PictureBox();
            TestFlow = new System.Windows.Forms.TabPage();
            groupBox1 = new System.Windows.Forms.GroupBox();
            chbDorlerexExchange = new System.Windows.Forms.CheckBox();
            label10 = new System.Windows.Forms.Label();
            txtNotificationServiceURL = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            cmbServer = new System.Windows.Forms.ComboBox();
            label8 = new System.Windows.Forms.Label();
            txtTMServiceUrl = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            chbTrailexpired = new System.Windows.Forms.CheckBox();
            trailDateTime = new System.Windows.Forms.DateTimePicker();
            label5 = new System.Windows.Forms.Label();
            txtTFSServerUrl = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            txtTestFlowIAMUrl = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            txtTestFlowBaseUrl = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            DisplayPage = new System.Windows.Forms.TabPage();
            label1 = new System.Windows.Forms.Label();
            SettingsDefault = new System.Windows.Forms.Button();
            btnApply = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            btnDefaultSettings = new System.Windows.Forms.Button();
            OptionsControl.SuspendLayout();
            GeneralPage.SuspendLayout();
            grpGraphic.SuspendLayout();
            gbElvoNix.SuspendLayout();
            ModifiedResult.SuspendLayout();
            grpBoxDateTime.SuspendLayout();
            LanguageBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)iconInformation).BeginInit();
            TestFlow.SuspendLayout();
            groupBox1.SuspendLayout();
            DisplayPage.SuspendLayout();
            SuspendLayout();
            // 
            // OptionsControl
            // 
            OptionsControl.Controls.Add(GeneralPage);
            OptionsControl.Controls.Add(TestFlow);
            resources.ApplyResources(OptionsControl, "OptionsControl");
            OptionsControl.Name = "OptionsControl";
            OptionsControl.SelectedIndex = 0;
            // 
            // GeneralPage
            // 
            GeneralPage.Controls.Add(btnDefaultSettings);
            GeneralPage.Controls.Add(grpGraphic);
            GeneralPage.Controls.Add(gbElvoNix);
            GeneralPage.Controls.Add(ModifiedResult);
            GeneralPage.Controls.Add(grpBoxDateTime);
            GeneralPage.Controls.Add(LanguageBox);
            resources.ApplyResources(GeneralPage, "GeneralPage");
            GeneralPage.Name = "GeneralPage";
            GeneralPage.UseVisualStyleBackColor = true;
            // 
            // grpGraphic
            // 
            grpGraphic.Controls.Add(TxtwebURL);
            grpGraphic.Controls.Add(label2);
            grpGraphic.Controls.Add(chk_OpenBrowser);
            grpGraphic.Controls.Add(chk_DisplayGraphic);
            resources.ApplyResources(grpGraphic, "grpGraphic");
            grpGraphic.Name = "grpGraphic";
            grpGraphic.TabStop = false;
            // 
            // TxtwebURL
            // 
            TxtwebURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(TxtwebURL, "TxtwebURL");
            TxtwebURL.Name = "TxtwebURL";
            TxtwebURL.TextChanged += TxtWebURL_TextChanged;
            TxtwebURL.KeyPress += TxtWebURL_KeyPress;
            TxtwebURL.MouseEnter += TxtWebURL_MouseEnter;
            TxtwebURL.MouseLeave += TxtWebURL_MouseLeave;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // chk_OpenBrowser
            // 
            resources.ApplyResources(chk_OpenBrowser, "chk_OpenBrowser");
            chk_OpenBrowser.Name = "chk_OpenBrowser";
            chk_OpenBrowser.UseVisualStyleBackColor = true;
            chk_OpenBrowser.CheckedChanged += chk_OpenBrowser_CheckedChanged;
            // 
            // chk_DisplayGraphic
            // 
            chk_DisplayGraphic.Checked = true;
            chk_DisplayGraphic.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(chk_DisplayGraphic, "chk_DisplayGraphic");
            chk_DisplayGraphic.Name = "chk_DisplayGraphic";
            chk_DisplayGraphic.UseVisualStyleBackColor = true;
            chk_DisplayGraphic.CheckedChanged += chk_DisplayGraphic_CheckedChanged;
            // 
            // gbElvoNix
            // 
            gbElvoNix.Controls.Add(chkDisplayElvoNix);
            resources.ApplyResources(gbElvoNix, "gbElvoNix");
            gbElvoNix.Name = "gbElvoNix";
            gbElvoNix.TabStop = false;
            // 
            // chkDisplayElvoNix
            // 
            resources.ApplyResources(chkDisplayElvoNix, "chkDisplayElvoNix");
            chkDisplayElvoNix.Name = "chkDisplayElvoNix";
            chkDisplayElvoNix.UseVisualStyleBackColor = true;
            chkDisplayElvoNix.CheckedChanged += chkDisplayElvoNix_CheckedChanged;
            // 
            // ModifiedResult
            // 
            ModifiedResult.Controls.Add(chkNotification);
            ModifiedResult.Controls.Add(chkShowVisualClue);
            resources.ApplyResources(ModifiedResult, "ModifiedResult");
            ModifiedResult.Name = "ModifiedResult";
            ModifiedResult.TabStop = false;
            // 
            // chkNotification
            // 
            resources.ApplyResources(chkNotification, "chkNotification");
            chkNotification.Name = "chkNotification";
            chkNotification.UseVisualStyleBackColor = true;
            // 
            // chkShowVisualClue
            // 
            chkShowVisualClue.Checked = true;
            chkShowVisualClue.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(chkShowVisualClue, "chkShowVisualClue");
            chkShowVisualClue.Name = "chkShowVisualClue";
            chkShowVisualClue.UseVisualStyleBackColor = true;
            chkShowVisualClue.CheckedChanged += chkModifiedFlagCheck_CheckedChanged;
            // 
            // grpBoxDateTime
            // 
            grpBoxDateTime.Controls.Add(rdoUtcTime);
            grpBoxDateTime.Controls.Add(rdoLocalTime);
            grpBoxDateTime.Controls.Add(chkGmtCheck);
            resources.ApplyResources(grpBoxDateTime, "grpBoxDateTime");
            grpBoxDateTime.Name = "grpBoxDateTime";
            grpBoxDateTime.TabStop = false;
            // 
            // rdoUtcTime
            // 
            resources.ApplyResources(rdoUtcTime, "rdoUtcTime");
            rdoUtcTime.Name = "rdoUtcTime";
            rdoUtcTime.TabStop = true;
            rdoUtcTime.UseVisualStyleBackColor = true;
            rdoUtcTime.CheckedChanged += rdoUTCTime_CheckedChanged;
            // 
            // rdoLocalTime
            // 
            resources.ApplyResources(rdoLocalTime, "rdoLocalTime");
            rdoLocalTime.Checked = true;
            rdoLocalTime.Name = "rdoLocalTime";
            rdoLocalTime.TabStop = true;
            rdoLocalTime.UseVisualStyleBackColor = true;
            rdoLocalTime.CheckedChanged += rdoLocalTime_CheckedChanged;
            // 
            // chkGmtCheck
            // 
            chkGmtCheck.Checked = true;
            chkGmtCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(chkGmtCheck, "chkGmtCheck");
            chkGmtCheck.Name = "chkGmtCheck";
            chkGmtCheck.UseVisualStyleBackColor = true;
            chkGmtCheck.CheckedChanged += chkGmtCheck_CheckedChanged;
            // 
            // LanguageBox
            // 
            LanguageBox.Controls.Add(lblDistanceUnits);
            LanguageBox.Controls.Add(cmbUnits);
            LanguageBox.Controls.Add(labelLanguage);
            LanguageBox.Controls.Add(cmbLanguageList);
            LanguageBox.Controls.Add(iconInformation);
            resources.ApplyResources(LanguageBox, "LanguageBox");
            LanguageBox.Name = "LanguageBox";
            LanguageBox.TabStop = false;
            // 
            // lblDistanceUnits
            // 
            resources.ApplyResources(lblDistanceUnits, "lblDistanceUnits");
            lblDistanceUnits.Name = "lblDistanceUnits";
            // 
            // cmbUnits
            // 
            cmbUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbUnits.FormattingEnabled = true;
            cmbUnits.Items.AddRange(new object[]
            {
                resources.GetString("cmbUnits.Items"),
                resources.GetString("cmbUnits.Items1"),
                resources.GetString("cmbUnits.Items2"),
                resources.GetString("cmbUnits.Items3"),
                resources.GetString("cmbUnits.Items4")
            });
            resources.ApplyResources(cmbUnits, "cmbUnits");
            cmbUnits.Name = "cmbUnits";
            cmbUnits.SelectedIndexChanged += cmbUnits_SelectedIndexChanged;
            // 
            // labelLanguage
            // 
            resources.ApplyResources(labelLanguage, "labelLanguage");
            labelLanguage.Name = "labelLanguage";
            // 
            // cmbLanguageList
            // 
            cmbLanguageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbLanguageList.FormattingEnabled = true;
            resources.ApplyResources(cmbLanguageList, "cmbLanguageList");
            cmbLanguageList.Name = "cmbLanguageList";
            cmbLanguageList.SelectedIndexChanged += cmbLanguageList_SelectedIndexChanged;
            // 
            // iconInformation
            // 
            resources.ApplyResources(iconInformation, "iconInformation");
            iconInformation.Name = "iconInformation";
            iconInformation.TabStop = false;
            iconInformation.MouseHover += IconInformation_MouseHover;
            // 
            // TestFlow
            // 
            TestFlow.Controls.Add(groupBox1);
            resources.ApplyResources(TestFlow, "TestFlow");
            TestFlow.Name = "TestFlow";
            TestFlow.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(chbDorlerexExchange);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(txtNotificationServiceURL);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(cmbServer);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(txtTMServiceUrl);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(chbTrailexpired);
            groupBox1.Controls.Add(trailDateTime);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(txtTFSServerUrl);
            groupBox1.Controls.Add(label6);
            groupBox1.Controls.Add(txtTestFlowIAMUrl);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(txtTestFlowBaseUrl);
            groupBox1.Controls.Add(label3);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // chbDorlerexExchange
            // 
            resources.ApplyResources(chbDorlerexExchange, "chbDorlerexExchange");
            chbDorlerexExchange.Name = "chbDorlerexExchange";
            chbDorlerexExchange.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // txtNotificationServiceURL
            // 
            txtNotificationServiceURL.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(txtNotificationServiceURL, "txtNotificationServiceURL");
            txtNotificationServiceURL.Name = "txtNotificationServiceURL";
            txtNotificationServiceURL.TextChanged += txtNotificationServiceURL_TextChanged;
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // cmbServer
            // 
            cmbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbServer.FormattingEnabled = true;
            cmbServer.Items.AddRange(new object[] { resources.GetString("cmbServer.Items"), resources.GetString("cmbServer.Items1"), resources.GetString("cmbServer.Items2") });
            resources.ApplyResources(cmbServer, "cmbServer");
            cmbServer.Name = "cmbServer";
            cmbServer.SelectedIndexChanged += cmbServer_SelectedIndexChanged;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // txtTMServiceUrl
            // 
            txtTMServiceUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(txtTMServiceUrl, "txtTMServiceUrl");
            txtTMServiceUrl.Name = "txtTMServiceUrl";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // chbTrailexpired
            // 
            resources.ApplyResources(chbTrailexpired, "chbTrailexpired");
            chbTrailexpired.Name = "chbTrailexpired";
            chbTrailexpired.UseVisualStyleBackColor = true;
            chbTrailexpired.CheckedChanged += chbTrailExpired_CheckedChanged;
            // 
            // trailDateTime
            // 
            resources.ApplyResources(trailDateTime, "trailDateTime");
            trailDateTime.Name = "trailDateTime";
            trailDateTime.Validating += trailDateTime_Validating;
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // txtTFSServerUrl
            // 
            txtTFSServerUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(txtTFSServerUrl, "txtTFSServerUrl");
            txtTFSServerUrl.Name = "txtTFSServerUrl";
            txtTFSServerUrl.TextChanged += TestFlowUrl;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // txtTestFlowIAMUrl
            // 
            txtTestFlowIAMUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(txtTestFlowIAMUrl, "txtTestFlowIAMUrl");
            txtTestFlowIAMUrl.Name = "txtTestFlowIAMUrl";
            txtTestFlowIAMUrl.TextChanged += TestFlowUrl;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // txtTestFlowBaseUrl
            // 
            txtTestFlowBaseUrl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(txtTestFlowBaseUrl, "txtTestFlowBaseUrl");
            txtTestFlowBaseUrl.Name = "txtTestFlowBaseUrl";
            txtTestFlowBaseUrl.TextChanged += TestFlowUrl;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // DisplayPage
            // 
            DisplayPage.Controls.Add(label1);
            DisplayPage.Controls.Add(SettingsDefault);
            resources.ApplyResources(DisplayPage, "DisplayPage");
            DisplayPage.Name = "DisplayPage";
            DisplayPage.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            label1.ForeColor = System.Drawing.Color.Blue;
            label1.Name = "label1";
            // 
            // SettingsDefault
            // 
            resources.ApplyResources(SettingsDefault, "SettingsDefault");
            SettingsDefault.Name = "SettingsDefault";
            SettingsDefault.UseVisualStyleBackColor = true;
            SettingsDefault.Click += SettingsDefault_Click;
            // 
            // btnApply
            // 
            resources.ApplyResources(btnApply, "btnApply");
            btnApply.Name = "btnApply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += btnApply_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnDefaultSettings
            // 
            resources.ApplyResources(btnDefaultSettings, "btnDefaultSettings");
            btnDefaultSettings.Name = "btnDefaultSettings";
            btnDefaultSettings.UseVisualStyleBackColor = true;
            btnDefaultSettings.Click += BtnDefaultSettings_Click;
            // 
            // OptionsForm
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = btnCancel;
            resources.ApplyResources(this, "$this");
            Controls.Add(btnOK);
            Controls.Add(btnApply);
            Controls.Add(btnCancel);
            Controls.Add(OptionsControl);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            KeyPreview = true;
            Name = "OptionsForm";
            FormClosing += OptionsForm_FormClosing;
            Load += OptionsForm_Load;
            KeyDown += OptionsForm_KeyDown;
            OptionsControl.ResumeLayout(false);
            GeneralPage.ResumeLayout(false);
            grpGraphic.ResumeLayout(false);
            grpGraphic.PerformLayout();
            gbElvoNix.ResumeLayout(false);
            ModifiedResult.ResumeLayout(false);
            ModifiedResult.PerformLayout();
            grpBoxDateTime.ResumeLayout(false);
            grpBoxDateTime.PerformLayout();
            LanguageBox.ResumeLayout(false);
            LanguageBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)iconInformation).EndInit();
            TestFlow.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            DisplayPage.ResumeLayout(false);
            DisplayPage.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

        #region "Windows Form Designer class declarations"

        private System.Windows.Forms.TabControl OptionsControl;
        private System.Windows.Forms.TabPage GeneralPage;
        private System.Windows.Forms.TabPage DisplayPage;
        private System.Windows.Forms.GroupBox LanguageBox;
        private System.Windows.Forms.ComboBox cmbLanguageList;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button SettingsDefault;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage TestFlow;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTestFlowIAMUrl;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTestFlowBaseUrl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTFSServerUrl;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker trailDateTime;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chbTrailexpired;
        private System.Windows.Forms.TextBox txtTMServiceUrl;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbServer;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtNotificationServiceURL;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chbDorlerexExchange;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox grpGraphic;
        private System.Windows.Forms.TextBox TxtwebURL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chk_OpenBrowser;
        private System.Windows.Forms.CheckBox chk_DisplayGraphic;
        private System.Windows.Forms.GroupBox gbElvoNix;
        private System.Windows.Forms.CheckBox chkDisplayElvoNix;
        private System.Windows.Forms.GroupBox ModifiedResult;
        private System.Windows.Forms.CheckBox chkNotification;
        private System.Windows.Forms.CheckBox chkShowVisualClue;
        private System.Windows.Forms.GroupBox grpBoxDateTime;
        private System.Windows.Forms.RadioButton rdoUtcTime;
        private System.Windows.Forms.RadioButton rdoLocalTime;
        private System.Windows.Forms.CheckBox chkGmtCheck;
        private System.Windows.Forms.Label lblDistanceUnits;
        private System.Windows.Forms.ComboBox cmbUnits;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.Button btnDefaultSettings;
        private System.Windows.Forms.PictureBox iconInformation;

        #endregion
    }
}
