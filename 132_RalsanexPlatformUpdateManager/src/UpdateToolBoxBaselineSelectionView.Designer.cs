namespace Ralsanex.Platform.UpdateManager
{
    partial class UpdateToolBoxBaselineSelectionView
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
            this.m_cbToolboxBaselineVersion = new Ralsanex.Kernos.Windows.Controls.XComboBox();
            this.m_lblViewHeader = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.m_btnSetting = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.SuspendLayout();
            // 
            // m_cbToolboxBaselineVersion
            // 
            this.m_cbToolboxBaselineVersion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_cbToolboxBaselineVersion.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("Update.BaselineCombo");
            this.m_cbToolboxBaselineVersion.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.m_cbToolboxBaselineVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbToolboxBaselineVersion.Font = new System.Drawing.Font("Tahoma", 10F);
            this.m_cbToolboxBaselineVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbToolboxBaselineVersion.FormattingEnabled = true;
            this.m_cbToolboxBaselineVersion.ListItemHeight = 28;
            this.m_cbToolboxBaselineVersion.Location = new System.Drawing.Point(7, 39);
            this.m_cbToolboxBaselineVersion.Name = "m_cbToolboxBaselineVersion";
            this.m_cbToolboxBaselineVersion.SelectedIndexNoEvent = -1;
            this.m_cbToolboxBaselineVersion.Size = new System.Drawing.Size(189, 25);
            this.m_cbToolboxBaselineVersion.TabIndex = 0;
            this.m_cbToolboxBaselineVersion.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
            this.m_cbToolboxBaselineVersion.WaitForUpdate = false;
            this.m_cbToolboxBaselineVersion.WaitForUpdateTimeout = 1000;
            this.m_cbToolboxBaselineVersion.SelectedIndexChanged += new System.EventHandler(this.m_cbToolboxBaselineVersion_SelectedIndexChanged);
            // 
            // m_lblViewHeader
            // 
            this.m_lblViewHeader.AutoSize = true;
            this.m_lblViewHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblViewHeader.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblViewHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblViewHeader.Location = new System.Drawing.Point(3, 10);
            this.m_lblViewHeader.Name = "m_lblViewHeader";
            this.m_lblViewHeader.Size = new System.Drawing.Size(157, 13);
            this.m_lblViewHeader.TabIndex = 9;
            this.m_lblViewHeader.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.BaselineSelectionView_SelectToolboxbaselineversion;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label1.Location = new System.Drawing.Point(3, 87);
            this.label1.Name = "label1";
            this.label1.AutoSize = false;
            this.label1.Size = new System.Drawing.Size(400, 32);
            this.label1.TabIndex = 11;
            this.label1.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.BaseLineSelectionView_Message1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label2.Location = new System.Drawing.Point(3, 145);
            this.label2.Name = "label2";
            this.label2.AutoSize = false;
            this.label2.Size = new System.Drawing.Size(467, 32);
            this.label2.TabIndex = 12;
            this.label2.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.BaseLineSelectionView_Message2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label3.Location = new System.Drawing.Point(3, 179);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(461, 16);
            this.label3.TabIndex = 13;
            // 
            // m_btnSetting
            // 
            this.m_btnSetting.ControlID = null;
            this.m_btnSetting.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnSetting.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnSetting.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.Location = new System.Drawing.Point(386, 248);
            this.m_btnSetting.Name = "m_btnSetting";
            this.m_btnSetting.Size = new System.Drawing.Size(100, 35);
            this.m_btnSetting.TabIndex = 14;
            this.m_btnSetting.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.SelectionView_Settings;
            this.m_btnSetting.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnSetting.UseVisualStyleBackColor = true;
            this.m_btnSetting.WaitForUpdate = false;
            this.m_btnSetting.WaitForUpdateTimeout = 1000;
            this.m_btnSetting.Click += new System.EventHandler(this.m_btnSetting_Click);

            // 
            // UpdateToolBoxBaselineSelectionView
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_btnSetting);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_lblViewHeader);
            this.Controls.Add(this.m_cbToolboxBaselineVersion);
            this.Name = "UpdateToolBoxBaselineSelectionView";
            this.Size = new System.Drawing.Size(500, 295);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XComboBox m_cbToolboxBaselineVersion;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblViewHeader;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnSetting;
    }
}
