using System;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Properties;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Platform.UpdateManager
{
    partial class SettingsView_v2 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private readonly System.ComponentModel.IContainer components = null;

        private XLabel m_lblTitle;
        private XRadioButton m_rbtnSoftwareUpdateDirectory;
        private XRadioButton m_rbtnUserLocation;
        private XTextBox m_tbPath;
        private XButton m_btnBrowse;
        private XCheckBox m_chkMostRecentProductVersion;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private XLabel m_lblPath;
        private XButton m_btnLogger;
        private System.Windows.Forms.GroupBox m_grbDeployementLocation;
        private System.Windows.Forms.GroupBox m_grbDisplayOptions;
        private System.Windows.Forms.Timer m_tmrDefaultLocationMonitor;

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_rbtnSoftwareUpdateDirectory = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_rbtnUserLocation = new Ralsanex.Kernos.Windows.Controls.XRadioButton();
            this.m_tbPath = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btnBrowse = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_chkMostRecentProductVersion = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.m_lblPath = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnLogger = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_grbDeployementLocation = new System.Windows.Forms.GroupBox();
            this.m_grbDisplayOptions = new System.Windows.Forms.GroupBox();
            this.m_tmrDefaultLocationMonitor = new System.Windows.Forms.Timer();
            this.m_grbDeployementLocation.SuspendLayout();
            this.m_grbDisplayOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 15F);
            this.m_lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTitle.Location = new System.Drawing.Point(12, 10);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(100, 23);
            this.m_lblTitle.TabIndex = 0;
            this.m_lblTitle.Text = Resources.SelectionView_Settings;
            this.m_lblTitle.UseCompatibleTextRendering = true;
            // 
            // m_rbtnSoftwareUpdateDirectory
            // 
            this.m_rbtnSoftwareUpdateDirectory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnSoftwareUpdateDirectory.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnSoftwareUpdateDirectory.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnSoftwareUpdateDirectory.Location = new System.Drawing.Point(6, 31);
            this.m_rbtnSoftwareUpdateDirectory.Name = "m_rbtnSoftwareUpdateDirectory";
            this.m_rbtnSoftwareUpdateDirectory.Size = new System.Drawing.Size(150, 25);
            this.m_rbtnSoftwareUpdateDirectory.TabIndex = 1;
            this.m_rbtnSoftwareUpdateDirectory.TabStop = true;
            this.m_rbtnSoftwareUpdateDirectory.Text = Resources.SelectionView_SoftwareUpdate;
            this.m_rbtnSoftwareUpdateDirectory.UseVisualStyleBackColor = true;
            this.m_rbtnSoftwareUpdateDirectory.CheckedChangedCommitted += new System.EventHandler(this.m_rbtnSoftwareUpdateDirectory_CheckedChangedCommitted);
            this.m_rbtnSoftwareUpdateDirectory.CheckedChanged += new System.EventHandler(this.m_rbtnSoftwareUpdateDirectory_CheckedChanged);
            this.m_rbtnSoftwareUpdateDirectory.ControlID = new AvsControlID("LocationType.DefaultLocation");
            // 
            // m_tmrDefaultLocationMonitor
            // 
            this.m_tmrDefaultLocationMonitor.Interval = 5000;
            this.m_tmrDefaultLocationMonitor.Tick += new System.EventHandler(this.m_tmrDefaultLocationMonitor_Tick);
            // 
            // m_rbtnUserLocation
            // 
            this.m_rbtnUserLocation.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_rbtnUserLocation.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_rbtnUserLocation.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_rbtnUserLocation.Location = new System.Drawing.Point(6, 64);
            this.m_rbtnUserLocation.Name = "m_rbtnUserLocation";
            this.m_rbtnUserLocation.Size = new System.Drawing.Size(209, 25);
            this.m_rbtnUserLocation.TabIndex = 3;
            this.m_rbtnUserLocation.TabStop = true;
            this.m_rbtnUserLocation.Text = Resources.Settings_LblLocation;
            this.m_rbtnUserLocation.UseVisualStyleBackColor = true;
            this.m_rbtnUserLocation.CheckedChangedCommitted += new System.EventHandler(this.m_rbtnUserLocation_CheckedChangedCommitted);
            this.m_rbtnUserLocation.CheckedChanged += new System.EventHandler(this.m_rbtnUserLocation_CheckedChanged);
            this.m_rbtnUserLocation.ControlID = new AvsControlID("LocationType.UserLocation");
            // 
            // m_tbPath
            // 
            this.m_tbPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbPath.Location = new System.Drawing.Point(6, 113);
            this.m_tbPath.Name = "m_tbPath";
            this.m_tbPath.Size = new System.Drawing.Size(314, 22);
            this.m_tbPath.TabIndex = 5;
            this.m_tbPath.TextChanged += new System.EventHandler(this.m_tbPath_TextChanged);
            this.m_tbPath.ControlID = new AvsControlID("LocationType.Path");
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.ControlID = new AvsControlID("LocationType.Browse");
            this.m_btnBrowse.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnBrowse.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnBrowse.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnBrowse.Location = new System.Drawing.Point(340, 100);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(100, 35);
            this.m_btnBrowse.TabIndex = 6;
            this.m_btnBrowse.Text = Resources.Button_Browse;
            this.m_btnBrowse.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnBrowse.UseVisualStyleBackColor = true;
            this.m_btnBrowse.WaitForUpdate = false;
            this.m_btnBrowse.WaitForUpdateTimeout = 1000;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_chkMostRecentProductVersion
            // 
            this.m_chkMostRecentProductVersion.AutoSize = true;
            this.m_chkMostRecentProductVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_chkMostRecentProductVersion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkMostRecentProductVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_chkMostRecentProductVersion.Location = new System.Drawing.Point(9, 15);
            this.m_chkMostRecentProductVersion.Name = "m_chkMostRecentProductVersion";
            this.m_chkMostRecentProductVersion.MinimumSize = new System.Drawing.Size(445, 50);
            this.m_chkMostRecentProductVersion.TabIndex = 7;
            this.m_chkMostRecentProductVersion.Text = Resources.Settings_RecentCheck;
            this.m_chkMostRecentProductVersion.UseCompatibleTextRendering = true;
            this.m_chkMostRecentProductVersion.UseVisualStyleBackColor = true;
            this.m_chkMostRecentProductVersion.CheckedChanged += new System.EventHandler(this.m_chkMostRecentProductVersion_CheckedChanged);
            this.m_chkMostRecentProductVersion.ControlID = new AvsControlID("AddProducts.LocationType.MostRecentProduct");
            // 
            // m_lblPath
            // 
            this.m_lblPath.AutoSize = true;
            this.m_lblPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPath.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblPath.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPath.Location = new System.Drawing.Point(6, 94);
            this.m_lblPath.Name = "m_lblPath";
            this.m_lblPath.Size = new System.Drawing.Size(38, 16);
            this.m_lblPath.TabIndex = 4;
            this.m_lblPath.Text = Resources.Settings_Path;
            // 
            // m_btnLogger
            // 
            this.m_btnLogger.ControlID = new AvsControlID("LoggerButton");
            this.m_btnLogger.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnLogger.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnLogger.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnLogger.Location = new System.Drawing.Point(23, 250);
            this.m_btnLogger.Name = "m_btnLogger";
            this.m_btnLogger.Size = new System.Drawing.Size(192, 35);
            this.m_btnLogger.TabIndex = 10;
            this.m_btnLogger.Text = Resources.Settings_HistoryButton;
            this.m_btnLogger.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnLogger.UseVisualStyleBackColor = true;
            this.m_btnLogger.WaitForUpdate = false;
            this.m_btnLogger.WaitForUpdateTimeout = 1000;
            this.m_btnLogger.Click += new System.EventHandler(this.m_btnLogger_Click);
            // 
            // m_grbDeployementLocation
            // 
            this.m_grbDeployementLocation.Controls.Add(this.m_rbtnUserLocation);
            this.m_grbDeployementLocation.Controls.Add(this.m_rbtnSoftwareUpdateDirectory);
            this.m_grbDeployementLocation.Controls.Add(this.m_tbPath);
            this.m_grbDeployementLocation.Controls.Add(this.m_lblPath);
            this.m_grbDeployementLocation.Controls.Add(this.m_btnBrowse);
            this.m_grbDeployementLocation.Location = new System.Drawing.Point(23, 12);
            this.m_grbDeployementLocation.Name = "m_grbDeployementLocation";
            this.m_grbDeployementLocation.Size = new System.Drawing.Size(460, 148);
            this.m_grbDeployementLocation.TabIndex = 11;
            this.m_grbDeployementLocation.TabStop = false;
            this.m_grbDeployementLocation.Text = Resources.SelectionView_LocationGroupHeading;
            // 
            // m_grbDisplayOptions
            // 
            this.m_grbDisplayOptions.Controls.Add(this.m_chkMostRecentProductVersion);
            this.m_grbDisplayOptions.Location = new System.Drawing.Point(23, 170);
            this.m_grbDisplayOptions.Name = "m_grbDisplayOptions";
            this.m_grbDisplayOptions.Size = new System.Drawing.Size(460, 72);
            this.m_grbDisplayOptions.TabIndex = 12;
            this.m_grbDisplayOptions.TabStop = false;
            this.m_grbDisplayOptions.Text = Resources.Settings_DisplayOption;
            // 
            // SettingsView
            // 
            this.Controls.Add(this.m_grbDisplayOptions);
            this.Controls.Add(this.m_grbDeployementLocation);
            this.Controls.Add(this.m_btnLogger);
            this.Name = "SettingsView";
            this.Size = new System.Drawing.Size(500, 295);
            this.m_grbDeployementLocation.ResumeLayout(false);
            this.m_grbDeployementLocation.PerformLayout();
            this.m_grbDisplayOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion        
    }
}
