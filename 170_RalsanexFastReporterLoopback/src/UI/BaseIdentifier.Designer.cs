namespace Ralsanex.FastReporter.Loopback.UI
{
    partial class BaseIdentifier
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseIdentifier));
            this.cmbIdentifier = new System.Windows.Forms.ComboBox();
            this.txtIdentifier = new System.Windows.Forms.TextBox();
            this.chkBoxUseIdentifier = new System.Windows.Forms.CheckBox();
            this.grpBpxMain = new System.Windows.Forms.GroupBox();
            this.grpBpxMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbIdentifier
            // 
            this.cmbIdentifier.AccessibleDescription = null;
            this.cmbIdentifier.AccessibleName = null;
            resources.ApplyResources(this.cmbIdentifier, "cmbIdentifier");
            this.cmbIdentifier.BackgroundImage = null;
            this.cmbIdentifier.Font = null;
            this.cmbIdentifier.FormattingEnabled = true;
            this.cmbIdentifier.Name = "cmbIdentifier";
            this.cmbIdentifier.SelectedIndexChanged += new System.EventHandler(this.cmbIdentifier_SelectedIndexChanged);
            this.cmbIdentifier.Leave += new System.EventHandler(this.cmbIdentifier_Leave);
            this.cmbIdentifier.Enter += new System.EventHandler(this.cmbIdentifier_Enter);
            this.cmbIdentifier.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIdentifier_KeyPress);
            this.cmbIdentifier.DropDown += new System.EventHandler(this.cmbIdentifier_DropDown);
            this.cmbIdentifier.TextChanged += new System.EventHandler(this.cmbIdentifier_TextChanged);
            this.cmbIdentifier.Click += new System.EventHandler(this.cmbIdentifier_Click);
            // 
            // txtIdentifier
            // 
            this.txtIdentifier.AccessibleDescription = null;
            this.txtIdentifier.AccessibleName = null;
            resources.ApplyResources(this.txtIdentifier, "txtIdentifier");
            this.txtIdentifier.BackgroundImage = null;
            this.txtIdentifier.Font = null;
            this.txtIdentifier.Name = "txtIdentifier";
            this.txtIdentifier.Click += new System.EventHandler(this.txtIdentifier_Click);
            this.txtIdentifier.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtIdentifier_KeyPress);
            this.txtIdentifier.Enter += new System.EventHandler(this.txtIdentifier_Enter);
            this.txtIdentifier.Validating += new System.ComponentModel.CancelEventHandler(this.txtIdentifier_Validating);
            // 
            // chkBoxUseIdentifier
            // 
            this.chkBoxUseIdentifier.AccessibleDescription = null;
            this.chkBoxUseIdentifier.AccessibleName = null;
            resources.ApplyResources(this.chkBoxUseIdentifier, "chkBoxUseIdentifier");
            this.chkBoxUseIdentifier.BackgroundImage = null;
            this.chkBoxUseIdentifier.Font = null;
            this.chkBoxUseIdentifier.Name = "chkBoxUseIdentifier";
            this.chkBoxUseIdentifier.UseVisualStyleBackColor = true;
            this.chkBoxUseIdentifier.CheckedChanged += new System.EventHandler(this.chkBoxUseIdentifier_CheckedChanged);
            // 
            // grpBpxMain
            // 
            this.grpBpxMain.AccessibleDescription = null;
            this.grpBpxMain.AccessibleName = null;
            resources.ApplyResources(this.grpBpxMain, "grpBpxMain");
            this.grpBpxMain.BackgroundImage = null;
            this.grpBpxMain.Controls.Add(this.cmbIdentifier);
            this.grpBpxMain.Controls.Add(this.txtIdentifier);
            this.grpBpxMain.Controls.Add(this.chkBoxUseIdentifier);
            this.grpBpxMain.Font = null;
            this.grpBpxMain.Name = "grpBpxMain";
            this.grpBpxMain.TabStop = false;
            // 
            // BaseIdentifier
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.grpBpxMain);
            this.Font = null;
            this.Name = "BaseIdentifier";
            this.grpBpxMain.ResumeLayout(false);
            this.grpBpxMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Member is to specify textbox with a caption list of dropdown.
        /// </summary>
        public System.Windows.Forms.ComboBox cmbIdentifier;
        /// <summary>
        /// Member is to specify free style of text.
        /// </summary>
        public System.Windows.Forms.TextBox txtIdentifier;
        /// <summary>
        /// Member is to specify includeen in file name check box.
        /// </summary>
        public System.Windows.Forms.CheckBox chkBoxUseIdentifier;
        /// <summary>
        /// Member is to specify group box.
        /// </summary>
        public System.Windows.Forms.GroupBox grpBpxMain;
    }
}
