namespace Ralsanex.FastReporter.Loopback.UI
{
    partial class AutoNamingUnidirectional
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
            this.grpBoxAutoNaming = new System.Windows.Forms.GroupBox();
            this.pnlDirection = new System.Windows.Forms.Panel();
            this.rdbRxTx = new System.Windows.Forms.RadioButton();
            this.rdbAbBa = new System.Windows.Forms.RadioButton();
            this.rdbBaAb = new System.Windows.Forms.RadioButton();
            this.rdbTxRx = new System.Windows.Forms.RadioButton();
            this.pnlUseSeparator = new System.Windows.Forms.Panel();
            this.lblSeparatorCharator = new System.Windows.Forms.Label();
            this.cmbBoxSeparator = new System.Windows.Forms.ComboBox();
            this.chkBoxUseIdentifiers = new System.Windows.Forms.CheckBox();
            this.chkBoxUseDirection = new System.Windows.Forms.CheckBox();
            this.chkBoxUseFirstOriginalFilename = new System.Windows.Forms.CheckBox();
            this.baseFolderExplorer1 = new Ralsanex.FastReporter.Common.UI.Controls.BaseControls.BaseFolderExplorer();
            this.grpBoxAutoNaming.SuspendLayout();
            this.pnlDirection.SuspendLayout();
            this.pnlUseSeparator.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxAutoNaming
            // 
            this.grpBoxAutoNaming.Controls.Add(this.baseFolderExplorer1);
            this.grpBoxAutoNaming.Controls.Add(this.pnlDirection);
            this.grpBoxAutoNaming.Controls.Add(this.pnlUseSeparator);
            this.grpBoxAutoNaming.Controls.Add(this.chkBoxUseIdentifiers);
            this.grpBoxAutoNaming.Controls.Add(this.chkBoxUseDirection);
            this.grpBoxAutoNaming.Controls.Add(this.chkBoxUseFirstOriginalFilename);
            this.grpBoxAutoNaming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxAutoNaming.Location = new System.Drawing.Point(0, 0);
            this.grpBoxAutoNaming.Margin = new System.Windows.Forms.Padding(4);
            this.grpBoxAutoNaming.Name = "grpBoxAutoNaming";
            this.grpBoxAutoNaming.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.grpBoxAutoNaming.Size = new System.Drawing.Size(659, 298);
            this.grpBoxAutoNaming.TabIndex = 1;
            this.grpBoxAutoNaming.TabStop = false;
            this.grpBoxAutoNaming.Text = "groupBox1";
            // 
            // pnlDirection
            // 
            this.pnlDirection.Controls.Add(this.rdbRxTx);
            this.pnlDirection.Controls.Add(this.rdbAbBa);
            this.pnlDirection.Controls.Add(this.rdbBaAb);
            this.pnlDirection.Controls.Add(this.rdbTxRx);
            this.pnlDirection.Location = new System.Drawing.Point(24, 145);
            this.pnlDirection.Margin = new System.Windows.Forms.Padding(4);
            this.pnlDirection.Name = "pnlDirection";
            this.pnlDirection.Size = new System.Drawing.Size(581, 38);
            this.pnlDirection.TabIndex = 4;
            // 
            // rdbRxTx
            // 
            this.rdbRxTx.AutoSize = true;
            this.rdbRxTx.Location = new System.Drawing.Point(309, 6);
            this.rdbRxTx.Margin = new System.Windows.Forms.Padding(4);
            this.rdbRxTx.Name = "rdbRxTx";
            this.rdbRxTx.Size = new System.Drawing.Size(110, 21);
            this.rdbRxTx.TabIndex = 8;
            this.rdbRxTx.Text = "radioButton2";
            this.rdbRxTx.UseVisualStyleBackColor = true;
            // 
            // rdbAbBa
            // 
            this.rdbAbBa.AutoSize = true;
            this.rdbAbBa.Checked = true;
            this.rdbAbBa.Location = new System.Drawing.Point(28, 6);
            this.rdbAbBa.Margin = new System.Windows.Forms.Padding(4);
            this.rdbAbBa.Name = "rdbAbBa";
            this.rdbAbBa.Size = new System.Drawing.Size(110, 21);
            this.rdbAbBa.TabIndex = 7;
            this.rdbAbBa.TabStop = true;
            this.rdbAbBa.Text = "radioButton1";
            this.rdbAbBa.UseVisualStyleBackColor = true;
            // 
            // rdbBaAb
            // 
            this.rdbBaAb.AutoSize = true;
            this.rdbBaAb.Location = new System.Drawing.Point(164, 6);
            this.rdbBaAb.Margin = new System.Windows.Forms.Padding(4);
            this.rdbBaAb.Name = "rdbBaAb";
            this.rdbBaAb.Size = new System.Drawing.Size(110, 21);
            this.rdbBaAb.TabIndex = 10;
            this.rdbBaAb.Text = "radioButton3";
            this.rdbBaAb.UseVisualStyleBackColor = true;
            // 
            // rdbTxRx
            // 
            this.rdbTxRx.AutoSize = true;
            this.rdbTxRx.Location = new System.Drawing.Point(453, 6);
            this.rdbTxRx.Margin = new System.Windows.Forms.Padding(4);
            this.rdbTxRx.Name = "rdbTxRx";
            this.rdbTxRx.Size = new System.Drawing.Size(110, 21);
            this.rdbTxRx.TabIndex = 9;
            this.rdbTxRx.Text = "radioButton4";
            this.rdbTxRx.UseVisualStyleBackColor = true;
            // 
            // pnlUseSeparator
            // 
            this.pnlUseSeparator.Controls.Add(this.lblSeparatorCharator);
            this.pnlUseSeparator.Controls.Add(this.cmbBoxSeparator);
            this.pnlUseSeparator.Location = new System.Drawing.Point(24, 185);
            this.pnlUseSeparator.Margin = new System.Windows.Forms.Padding(4);
            this.pnlUseSeparator.Name = "pnlUseSeparator";
            this.pnlUseSeparator.Size = new System.Drawing.Size(395, 37);
            this.pnlUseSeparator.TabIndex = 5;
            // 
            // lblSeparatorCharator
            // 
            this.lblSeparatorCharator.AutoSize = true;
            this.lblSeparatorCharator.Location = new System.Drawing.Point(24, 7);
            this.lblSeparatorCharator.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSeparatorCharator.Name = "lblSeparatorCharator";
            this.lblSeparatorCharator.Size = new System.Drawing.Size(46, 17);
            this.lblSeparatorCharator.TabIndex = 3;
            this.lblSeparatorCharator.Text = "label1";
            // 
            // cmbBoxSeparator
            // 
            this.cmbBoxSeparator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSeparator.FormattingEnabled = true;
            this.cmbBoxSeparator.Location = new System.Drawing.Point(196, 4);
            this.cmbBoxSeparator.Margin = new System.Windows.Forms.Padding(4);
            this.cmbBoxSeparator.Name = "cmbBoxSeparator";
            this.cmbBoxSeparator.Size = new System.Drawing.Size(95, 24);
            this.cmbBoxSeparator.TabIndex = 4;
            // 
            // chkBoxUseIdentifiers
            // 
            this.chkBoxUseIdentifiers.AutoSize = true;
            this.chkBoxUseIdentifiers.Checked = true;
            this.chkBoxUseIdentifiers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxUseIdentifiers.Location = new System.Drawing.Point(25, 91);
            this.chkBoxUseIdentifiers.Margin = new System.Windows.Forms.Padding(4);
            this.chkBoxUseIdentifiers.Name = "chkBoxUseIdentifiers";
            this.chkBoxUseIdentifiers.Size = new System.Drawing.Size(98, 21);
            this.chkBoxUseIdentifiers.TabIndex = 2;
            this.chkBoxUseIdentifiers.Text = "checkBox3";
            this.chkBoxUseIdentifiers.UseVisualStyleBackColor = true;
            this.chkBoxUseIdentifiers.CheckedChanged += new System.EventHandler(this.chkBoxUseIdentifiers_CheckedChanged);
            // 
            // chkBoxUseDirection
            // 
            this.chkBoxUseDirection.AutoSize = true;
            this.chkBoxUseDirection.Checked = true;
            this.chkBoxUseDirection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxUseDirection.Location = new System.Drawing.Point(25, 123);
            this.chkBoxUseDirection.Margin = new System.Windows.Forms.Padding(4);
            this.chkBoxUseDirection.Name = "chkBoxUseDirection";
            this.chkBoxUseDirection.Size = new System.Drawing.Size(98, 21);
            this.chkBoxUseDirection.TabIndex = 3;
            this.chkBoxUseDirection.Text = "checkBox2";
            this.chkBoxUseDirection.UseVisualStyleBackColor = true;
            this.chkBoxUseDirection.CheckedChanged += new System.EventHandler(this.chkBoxUseDirection_CheckedChanged);
            // 
            // chkBoxUseFirstOriginalFilename
            // 
            this.chkBoxUseFirstOriginalFilename.AutoSize = true;
            this.chkBoxUseFirstOriginalFilename.Location = new System.Drawing.Point(25, 63);
            this.chkBoxUseFirstOriginalFilename.Margin = new System.Windows.Forms.Padding(4);
            this.chkBoxUseFirstOriginalFilename.Name = "chkBoxUseFirstOriginalFilename";
            this.chkBoxUseFirstOriginalFilename.Size = new System.Drawing.Size(98, 21);
            this.chkBoxUseFirstOriginalFilename.TabIndex = 1;
            this.chkBoxUseFirstOriginalFilename.Text = "checkBox1";
            this.chkBoxUseFirstOriginalFilename.UseVisualStyleBackColor = true;
            this.chkBoxUseFirstOriginalFilename.CheckedChanged += new System.EventHandler(this.chkBoxUseFirstOriginalFilename_CheckedChanged);
            // 
            // baseFolderExplorer1
            // 
            this.baseFolderExplorer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.baseFolderExplorer1.LabelCaption = "label1";
            this.baseFolderExplorer1.Location = new System.Drawing.Point(12, 20);
            this.baseFolderExplorer1.Margin = new System.Windows.Forms.Padding(5);
            this.baseFolderExplorer1.Name = "baseFolderExplorer1";
            this.baseFolderExplorer1.SelectedPath = null;
            this.baseFolderExplorer1.Size = new System.Drawing.Size(621, 38);
            this.baseFolderExplorer1.TabIndex = 0;
            // 
            // AutoNamingUnidirectional
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxAutoNaming);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AutoNamingUnidirectional";
            this.Size = new System.Drawing.Size(659, 298);
            this.grpBoxAutoNaming.ResumeLayout(false);
            this.grpBoxAutoNaming.PerformLayout();
            this.pnlDirection.ResumeLayout(false);
            this.pnlDirection.PerformLayout();
            this.pnlUseSeparator.ResumeLayout(false);
            this.pnlUseSeparator.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBoxAutoNaming;
        private System.Windows.Forms.RadioButton rdbRxTx;
        private System.Windows.Forms.RadioButton rdbAbBa;
        private System.Windows.Forms.Panel pnlDirection;
        private System.Windows.Forms.Panel pnlUseSeparator;
        private System.Windows.Forms.Label lblSeparatorCharator;
        private System.Windows.Forms.ComboBox cmbBoxSeparator;
        private System.Windows.Forms.CheckBox chkBoxUseIdentifiers;
        private System.Windows.Forms.CheckBox chkBoxUseDirection;
        private System.Windows.Forms.CheckBox chkBoxUseFirstOriginalFilename;
        private System.Windows.Forms.RadioButton rdbBaAb;
        private System.Windows.Forms.RadioButton rdbTxRx;
        private Common.UI.Controls.BaseControls.BaseFolderExplorer baseFolderExplorer1;
    }
}
