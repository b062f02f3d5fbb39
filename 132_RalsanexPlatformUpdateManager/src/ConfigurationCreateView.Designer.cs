using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;
namespace Ralsanex.Platform.UpdateManager
{
    partial class ConfigurationCreateView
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lstConfigurationName = new Ralsanex.Kernos.Windows.Controls.XListBox();
            this.m_txtEditConfiguration = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btnSetting = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_lstConfigurationName
            // 
            this.m_lstConfigurationName.ControlID = new AvsControlID("ManageConfig.ConfigurationList");
            this.m_lstConfigurationName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lstConfigurationName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_lstConfigurationName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lstConfigurationName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lstConfigurationName.ItemHeight = 28;
            this.m_lstConfigurationName.Location = new System.Drawing.Point(17, 71);
            this.m_lstConfigurationName.Name = "m_lstConfigurationName";
            this.m_lstConfigurationName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_lstConfigurationName.ScrollAlwaysVisible = true;
            this.m_lstConfigurationName.Size = new System.Drawing.Size(342, 200);
            this.m_lstConfigurationName.Sorted = true;
            this.m_lstConfigurationName.TabIndex = 1;
            this.m_lstConfigurationName.TextTrimMode = System.Drawing.StringTrimming.None;
            this.m_lstConfigurationName.WaitForUpdate = false;
            this.m_lstConfigurationName.WaitForUpdateTimeout = 1000;
            this.m_lstConfigurationName.SelectedIndexChanged += new System.EventHandler(this.m_lstConfigurationName_SelectedIndexChanged);
            // 
            // m_txtEditConfiguration
            // 
            this.m_txtEditConfiguration.ControlID = new AvsControlID("ManageConfig.EditNewText");
            this.m_txtEditConfiguration.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtEditConfiguration.HideSelection = false;
            this.m_txtEditConfiguration.Location = new System.Drawing.Point(17, 36);
            this.m_txtEditConfiguration.MaxLength = 128;
            this.m_txtEditConfiguration.Name = "m_txtEditConfiguration";
            this.m_txtEditConfiguration.Size = new System.Drawing.Size(342, 27);
            this.m_txtEditConfiguration.TabIndex = 0;
            this.m_txtEditConfiguration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.m_txtEditConfiguration_KeyPress);
            // 
            // m_btnSetting
            // 
            this.m_btnSetting.ControlID = null;
            this.m_btnSetting.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSetting.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.Location = new System.Drawing.Point(377, 236);
            this.m_btnSetting.Name = "m_btnSetting";
            this.m_btnSetting.Size = new System.Drawing.Size(100, 35);
            this.m_btnSetting.TabIndex = 4;
            this.m_btnSetting.Text = Properties.Resources.SelectionView_Settings;
            this.m_btnSetting.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.UseVisualStyleBackColor = true;
            this.m_btnSetting.WaitForUpdate = false;
            this.m_btnSetting.WaitForUpdateTimeout = 1000;
            this.m_btnSetting.Click += new System.EventHandler(this.m_btnSetting_Click);
            // 
            // m_lblHeader
            // 
            this.m_lblHeader.AutoSize = true;
            this.m_lblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblHeader.Location = new System.Drawing.Point(14, 17);
            this.m_lblHeader.Name = "m_lblHeader";
            this.m_lblHeader.Size = new System.Drawing.Size(157, 16);
            this.m_lblHeader.TabIndex = 10;
            this.m_lblHeader.Text = "Configuration selection";
            // 
            // ConfigurationCreateView
            // 
            this.Controls.Add(this.m_lblHeader);
            this.Controls.Add(this.m_btnSetting);
            this.Controls.Add(this.m_txtEditConfiguration);
            this.Controls.Add(this.m_lstConfigurationName);
            this.Name = "ConfigurationCreateView";
            this.Size = new System.Drawing.Size(500, 295);
            this.Click += new System.EventHandler(this.ConfigurationCreateView_Click);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XListBox m_lstConfigurationName;
        private Ralsanex.Kernos.Windows.Controls.XTextBox m_txtEditConfiguration;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnSetting;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblHeader;
    }
}
