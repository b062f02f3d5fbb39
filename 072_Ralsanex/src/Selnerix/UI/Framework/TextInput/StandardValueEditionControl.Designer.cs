namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    partial class StandardValueEditionControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbValue = new Ralsanex.Kernos.Windows.Controls.XTextBox();
            this.m_lblTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_btnPresets = new Ralsanex.Selnerix.Windows.Controls.XComboButton();
            this.SuspendLayout();
            // 
            // m_tbValue
            // 
            this.m_tbValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbValue.AvsRegistrationName = null;
            this.m_tbValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_tbValue.Location = new System.Drawing.Point(4, 24);
            this.m_tbValue.Name = "m_tbValue";
            this.m_tbValue.Size = new System.Drawing.Size(192, 22);
            this.m_tbValue.TabIndex = 0;
            this.m_tbValue.Text = "0";
            this.m_tbValue.TextInputManager = null;
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblTitle.AvsRegistrationName = null;
            this.m_lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.m_lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblTitle.Location = new System.Drawing.Point(0, 0);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(196, 21);
            this.m_lblTitle.TabIndex = 1;
            this.m_lblTitle.Text = "Value";
            // 
            // m_btnPresets
            // 
            this.m_btnPresets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnPresets.AvsRegistrationName = null;
            this.m_btnPresets.DropDownElementsColumnCount = 1;
            this.m_btnPresets.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_btnPresets.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnPresets.Location = new System.Drawing.Point(210, 14);
            this.m_btnPresets.Name = "m_btnPresets";
            this.m_btnPresets.Size = new System.Drawing.Size(103, 32);
            this.m_btnPresets.TabIndex = 8;
            this.m_btnPresets.Text = "Presets";
            this.m_btnPresets.UseVisualStyleBackColor = true;
            this.m_btnPresets.Visible = false;
            this.m_btnPresets.DropDownElementClick += new Ralsanex.Kernos.Windows.Controls.ComboButtonDropDownElementClickEventHandler(this.DropDownElementClick);
            // 
            // StandardValueEditionControl
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_tbValue);
            this.Controls.Add(this.m_btnPresets);
            this.Name = "StandardValueEditionControl";
            this.Size = new System.Drawing.Size(316, 55);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Ralsanex.Kernos.Windows.Controls.XTextBox m_tbValue;
        private Ralsanex.Kernos.Windows.Controls.XLabel m_lblTitle;
        private Ralsanex.Selnerix.Windows.Controls.XComboButton m_btnPresets;
    }
}
