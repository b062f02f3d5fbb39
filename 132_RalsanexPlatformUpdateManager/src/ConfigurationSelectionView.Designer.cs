using System.Windows.Forms;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Platform.UpdateManager
{
    public partial class ConfigurationSelectionView
    {
        private System.ComponentModel.IContainer components = null;
        private XListBox m_lstConfigurationName;
        private XButton m_btnSetting;
        private XTextBox m_txtEditConfiguration;
        private XButton m_btnRename;
        private XButton m_btnDelete;
        private XCheckBox m_chkIncludePackages;
        private XLabel m_lblHeader;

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
            this.m_btnSetting = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_txtEditConfiguration = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_btnRename = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnDelete = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_chkIncludePackages = new Ralsanex.Kernos.Windows.Controls.XCheckBox();
            this.m_lblHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.SuspendLayout();
            // 
            // m_lstConfigurationName
            //             
            this.m_lstConfigurationName.ControlID = new AvsControlID("ManageConfig.ConfigurationList");
            this.m_lstConfigurationName.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lstConfigurationName.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("ManageConfiguration.ConfigurationSelectionList");
            this.m_lstConfigurationName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_lstConfigurationName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lstConfigurationName.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lstConfigurationName.ItemHeight = 28;
            this.m_lstConfigurationName.Location = new System.Drawing.Point(24, 45);
            this.m_lstConfigurationName.Name = "m_lstConfigurationName";
            this.m_lstConfigurationName.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.m_lstConfigurationName.ScrollAlwaysVisible = true;
            this.m_lstConfigurationName.Size = new System.Drawing.Size(342, 200);
            this.m_lstConfigurationName.Sorted = true;
            this.m_lstConfigurationName.TabIndex = 0;
            this.m_lstConfigurationName.TextTrimMode = System.Drawing.StringTrimming.None;
            this.m_lstConfigurationName.WaitForUpdate = false;
            this.m_lstConfigurationName.WaitForUpdateTimeout = 1500;
            this.m_lstConfigurationName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_lstConfigurationName_MouseClick);
            this.m_lstConfigurationName.SelectedIndexChanged += new System.EventHandler(this.m_lstConfigurationName_SelectedIndexChanged);
            // 
            // m_btnSetting
            //             
            this.m_btnSetting.ControlID = null;
            this.m_btnSetting.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSetting.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnSetting.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.Location = new System.Drawing.Point(386, 210);
            this.m_btnSetting.Name = "m_btnSetting";
            this.m_btnSetting.Size = new System.Drawing.Size(100, 35);
            this.m_btnSetting.TabIndex = 1;
            this.m_btnSetting.Text = Properties.Resources.SelectionView_Settings;
            this.m_btnSetting.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.UseVisualStyleBackColor = true;
            this.m_btnSetting.WaitForUpdate = false;
            this.m_btnSetting.WaitForUpdateTimeout = 1000;
            this.m_btnSetting.Click += new System.EventHandler(this.m_btnSetting_Click);
            // 
            // m_txtEditConfiguration
            //             
            this.m_txtEditConfiguration.ControlID = new AvsControlID("ManageConfig.EditText");
            this.m_txtEditConfiguration.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_txtEditConfiguration.Location = new System.Drawing.Point(26, 52);
            this.m_txtEditConfiguration.Name = "m_txtEditConfiguration";
            this.m_txtEditConfiguration.Size = new System.Drawing.Size(322, 27);
            this.m_txtEditConfiguration.TabIndex = 2;
            this.m_txtEditConfiguration.Visible = false;
            this.m_txtEditConfiguration.KeyPress += new KeyPressEventHandler(this.m_txtNewConfiguration_KeyPress);
            this.m_txtEditConfiguration.MaxLength = 166;            
            // 
            // m_btnRename
            //             
            this.m_btnRename.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("ManageConfig.Rename");
            this.m_btnRename.Enabled = false;
            this.m_btnRename.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnRename.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnRename.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnRename.Location = new System.Drawing.Point(386, 45);
            this.m_btnRename.Name = "m_btnRename";
            this.m_btnRename.Size = new System.Drawing.Size(100, 35);
            this.m_btnRename.TabIndex = 3;
            this.m_btnRename.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnRename.UseVisualStyleBackColor = true;
            this.m_btnRename.WaitForUpdate = false;
            this.m_btnRename.WaitForUpdateTimeout = 1000;
            this.m_btnRename.Click += new System.EventHandler(this.m_btnRename_Click);
            // 
            // m_btnDelete
            //             
            this.m_btnDelete.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("ManageConfig.Delete");
            this.m_btnDelete.Enabled = false;
            this.m_btnDelete.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnDelete.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnDelete.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnDelete.Location = new System.Drawing.Point(386, 99);
            this.m_btnDelete.Name = "m_btnDelete";
            this.m_btnDelete.Size = new System.Drawing.Size(100, 35);
            this.m_btnDelete.TabIndex = 4;
            this.m_btnDelete.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnDelete.UseVisualStyleBackColor = true;
            this.m_btnDelete.WaitForUpdate = false;
            this.m_btnDelete.WaitForUpdateTimeout = 1000;
            this.m_btnDelete.Click += new System.EventHandler(this.m_btnDelete_Click);
            // 
            // m_chkIncludePackages
            // 
            this.m_chkIncludePackages.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_chkIncludePackages.Enabled = false;
            this.m_chkIncludePackages.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_chkIncludePackages.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_chkIncludePackages.Location = new System.Drawing.Point(24, 251);
            this.m_chkIncludePackages.Name = "m_chkIncludePackages";
            this.m_chkIncludePackages.Size = new System.Drawing.Size(218, 25);
            this.m_chkIncludePackages.TabIndex = 8;
            this.m_chkIncludePackages.UseCompatibleTextRendering = true;
            this.m_chkIncludePackages.UseVisualStyleBackColor = true;
            this.m_chkIncludePackages.Visible = false;
            this.m_chkIncludePackages.CheckedChanged += new System.EventHandler(this.m_chkIncludePackages_CheckedChanged);
            // 
            // m_lblHeader
            // 
            this.m_lblHeader.AutoSize = true;
            this.m_lblHeader.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblHeader.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblHeader.Location = new System.Drawing.Point(22, 24);
            this.m_lblHeader.Name = "m_lblHeader";
            this.m_lblHeader.Size = new System.Drawing.Size(138, 13);
            this.m_lblHeader.TabIndex = 9;
            // 
            // ConfigurationSelectionView
            //             
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_lblHeader);
            this.Controls.Add(this.m_chkIncludePackages);
            this.Controls.Add(this.m_btnDelete);
            this.Controls.Add(this.m_btnRename);
            this.Controls.Add(this.m_txtEditConfiguration);
            this.Controls.Add(this.m_lstConfigurationName);
            this.Controls.Add(this.m_btnSetting);
            this.Name = "ConfigurationSelectionView";
            this.Size = new System.Drawing.Size(500, 295);
            this.Click += new System.EventHandler(this.ConfigurationSelectionView_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion              
    }
}
