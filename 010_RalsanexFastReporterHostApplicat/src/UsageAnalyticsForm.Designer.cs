namespace Ralsanex.FastReporter.HostApplication
{
    internal partial class UsageAnalyticsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.LinkLabel lblUsageAnalyticsLink;
        private System.Windows.Forms.GroupBox usageAnalyticsGroupBox;
        private System.Windows.Forms.ComboBox cboLanguageList;
        private System.Windows.Forms.GroupBox gbApplicationSettings;
        private System.Windows.Forms.Label labelLanguage;
        private System.Windows.Forms.GroupBox gbProjectSettings;
        private System.Windows.Forms.Label labelDistanceUnit;
        private System.Windows.Forms.Label labelProjectSettings;
        private System.Windows.Forms.ComboBox cmbUnitsList;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsageAnalyticsForm));
            this.lblUsageAnalyticsLink = new System.Windows.Forms.LinkLabel();
            this.usageAnalyticsGroupBox = new System.Windows.Forms.GroupBox();
            this.cboLanguageList = new System.Windows.Forms.ComboBox();
            this.gbApplicationSettings = new System.Windows.Forms.GroupBox();
            this.labelLanguage = new System.Windows.Forms.Label();
            this.gbProjectSettings = new System.Windows.Forms.GroupBox();
            this.labelProjectSettings = new System.Windows.Forms.Label();
            this.labelDistanceUnit = new System.Windows.Forms.Label();
            this.cmbUnitsList = new System.Windows.Forms.ComboBox();
            this.gbApplicationSettings.SuspendLayout();
            this.gbProjectSettings.SuspendLayout();
            this.usageAnalyticsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblUsageAnalyticsLink
            // 
            resources.ApplyResources(this.lblUsageAnalyticsLink, "lblUsageAnalyticsLink");
            this.lblUsageAnalyticsLink.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUsageAnalyticsLink.Name = "lblUsageAnalyticsLink";
            this.lblUsageAnalyticsLink.TabStop = true;
            this.lblUsageAnalyticsLink.UseCompatibleTextRendering = true;
            this.lblUsageAnalyticsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblUsageAnalyticsLink_Click);
            // 
            // usageAnalyticsGroupBox
            // 
            this.usageAnalyticsGroupBox.Controls.Add(this.lblUsageAnalyticsLink);
            resources.ApplyResources(this.usageAnalyticsGroupBox, "usageAnalyticsGroupBox");
            this.usageAnalyticsGroupBox.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.usageAnalyticsGroupBox.Name = "usageAnalyticsGroupBox";
            this.usageAnalyticsGroupBox.TabStop = false;
            // 
            // cboLanguageList
            // 
            this.cboLanguageList.Name = "cboLanguageList";
            resources.ApplyResources(this.cboLanguageList, "cboLanguageList");
            this.cboLanguageList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguageList.FormattingEnabled = true;
            this.cboLanguageList.TabIndex = 16;
            this.cboLanguageList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // gbApplicationSettings
            // 
            this.gbApplicationSettings.Controls.Add(this.labelLanguage);
            this.gbApplicationSettings.Controls.Add(this.cboLanguageList);
            this.gbApplicationSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbApplicationSettings.Location = new System.Drawing.Point(10, 115);
            this.gbApplicationSettings.Name = "gbApplicationSettings";
            this.gbApplicationSettings.Size = new System.Drawing.Size(463, 72);
            this.gbApplicationSettings.TabIndex = 16;
            this.gbApplicationSettings.TabStop = false;
            this.gbApplicationSettings.Text = resources.GetString("gbApplicationSettings.Text");
            // 
            // labelLanguage
            // 
            this.labelLanguage.AutoSize = true;
            this.labelLanguage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLanguage.Location = new System.Drawing.Point(6, 34);
            this.labelLanguage.Name = "labelLanguage";
            this.labelLanguage.Size = new System.Drawing.Size(58, 13);
            this.labelLanguage.TabIndex = 16;
            this.labelLanguage.Text = resources.GetString("labelLanguage.Text");
            // 
            // gbProjectSettings
            // 
            this.gbProjectSettings.Controls.Add(this.cmbUnitsList);
            this.gbProjectSettings.Controls.Add(this.labelProjectSettings);
            this.gbProjectSettings.Controls.Add(this.labelDistanceUnit);
            this.gbProjectSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbProjectSettings.Location = new System.Drawing.Point(10, 195);
            this.gbProjectSettings.Name = "gbProjectSettings";
            this.gbProjectSettings.Size = new System.Drawing.Size(463, 131);
            this.gbProjectSettings.TabIndex = 13;
            this.gbProjectSettings.TabStop = false;
            this.gbProjectSettings.Text = resources.GetString("gbProjectSettings.Text");
            // 
            // labelProjectSettings
            // 
            this.labelProjectSettings.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProjectSettings.Location = new System.Drawing.Point(6, 22);
            this.labelProjectSettings.Name = "labelProjectSettings";
            this.labelProjectSettings.Size = new System.Drawing.Size(450, 47);
            this.labelProjectSettings.TabIndex = 16;
            this.labelProjectSettings.Text = resources.GetString("labelProjectSettings.Text");
            // 
            // labelDistanceUnit
            // 
            this.labelDistanceUnit.AutoSize = true;
            this.labelDistanceUnit.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDistanceUnit.Location = new System.Drawing.Point(6, 85);
            this.labelDistanceUnit.Name = "labelDistanceUnit";
            this.labelDistanceUnit.Size = new System.Drawing.Size(73, 13);
            this.labelDistanceUnit.TabIndex = 16;
            this.labelDistanceUnit.Text = resources.GetString("labelDistanceUnit.Text");
            // 
            // cmbUnitsList
            // 
            resources.ApplyResources(this.cmbUnitsList, "cmbUnitsList");
            this.cmbUnitsList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUnitsList.FormattingEnabled = true;
            this.cmbUnitsList.Items.AddRange(new object[] {
            resources.GetString("cmbUnitsList.Items"),
            resources.GetString("cmbUnitsList.Items1"),
            resources.GetString("cmbUnitsList.Items2"),
            resources.GetString("cmbUnitsList.Items3"),
            resources.GetString("cmbUnitsList.Items4")});
            this.cmbUnitsList.Name = "cmbUnitsList";
            this.cmbUnitsList.TabIndex = 16;
            this.cmbUnitsList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
            // 
            // UsageAnalyticsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.usageAnalyticsGroupBox);
            this.Controls.Add(this.gbProjectSettings);
            this.Controls.Add(this.gbApplicationSettings);
            this.Name = "UsageAnalyticsForm";
            this.usageAnalyticsGroupBox.ResumeLayout(false);
            this.gbApplicationSettings.ResumeLayout(false);
            this.gbApplicationSettings.PerformLayout();
            this.gbProjectSettings.ResumeLayout(false);
            this.gbProjectSettings.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
