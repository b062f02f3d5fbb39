namespace Ralsanex.FastReporter.Loopback.UI
{
	partial class AutoNaming
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.grpBoxAutoNaming = new System.Windows.Forms.GroupBox();
            this.panelWavelength = new System.Windows.Forms.Panel();
            this.chkBoxUseMeasurementWavelength = new System.Windows.Forms.CheckBox();
            this.baseFolderExplorer1 = new Ralsanex.FastReporter.Common.UI.Controls.BaseControls.BaseFolderExplorer();
            this.pnlUseSeparator = new System.Windows.Forms.Panel();
            this.lblSeparatorCharator = new System.Windows.Forms.Label();
            this.cmbBoxSeparator = new System.Windows.Forms.ComboBox();
            this.chkBoxUseIdentifiers = new System.Windows.Forms.CheckBox();
            this.chkBoxUseSecondOriginalFilename = new System.Windows.Forms.CheckBox();
            this.chkBoxUseFirstOriginalFilename = new System.Windows.Forms.CheckBox();
            this.grpBoxAutoNaming.SuspendLayout();
            this.pnlUseSeparator.SuspendLayout();
            this.panelWavelength.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBoxAutoNaming
            // 
            this.grpBoxAutoNaming.Controls.Add(this.panelWavelength);
            this.grpBoxAutoNaming.Controls.Add(this.baseFolderExplorer1);
            this.grpBoxAutoNaming.Controls.Add(this.pnlUseSeparator);
            this.grpBoxAutoNaming.Controls.Add(this.chkBoxUseIdentifiers);
            this.grpBoxAutoNaming.Controls.Add(this.chkBoxUseSecondOriginalFilename);
            this.grpBoxAutoNaming.Controls.Add(this.chkBoxUseFirstOriginalFilename);
            this.grpBoxAutoNaming.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBoxAutoNaming.Location = new System.Drawing.Point(0, 0);
            this.grpBoxAutoNaming.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.grpBoxAutoNaming.Name = "grpBoxAutoNaming";
            this.grpBoxAutoNaming.Padding = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.grpBoxAutoNaming.Size = new System.Drawing.Size(659, 298);
            this.grpBoxAutoNaming.TabIndex = 0;
            this.grpBoxAutoNaming.TabStop = false;
            this.grpBoxAutoNaming.Text = "groupBox1";
            // 
            // panelWavelength
            // 
            this.panelWavelength.Controls.Add(this.chkBoxUseMeasurementWavelength);
            this.panelWavelength.Location = new System.Drawing.Point(20, 140);
            this.panelWavelength.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelWavelength.Name = "panelWavelength";
            this.panelWavelength.Size = new System.Drawing.Size(413, 28);
            this.panelWavelength.TabIndex = 6;
            // 
            // chkBoxUseMeasurementWavelength
            // 
            this.chkBoxUseMeasurementWavelength.AutoSize = true;
            this.chkBoxUseMeasurementWavelength.Checked = true;
            this.chkBoxUseMeasurementWavelength.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxUseMeasurementWavelength.Location = new System.Drawing.Point(5, 9);
            this.chkBoxUseMeasurementWavelength.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkBoxUseMeasurementWavelength.Name = "chkBoxUseMeasurementWavelength";
            this.chkBoxUseMeasurementWavelength.Size = new System.Drawing.Size(98, 21);
            this.chkBoxUseMeasurementWavelength.TabIndex = 5;
            this.chkBoxUseMeasurementWavelength.Text = "checkBox4";
            this.chkBoxUseMeasurementWavelength.UseVisualStyleBackColor = true;
            this.chkBoxUseMeasurementWavelength.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // baseFolderExplorer1
            // 
            this.baseFolderExplorer1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.baseFolderExplorer1.LabelCaption = "label1";
            this.baseFolderExplorer1.Location = new System.Drawing.Point(12, 20);
            this.baseFolderExplorer1.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.baseFolderExplorer1.Name = "baseFolderExplorer1";
            this.baseFolderExplorer1.SelectedPath = null;
            this.baseFolderExplorer1.Size = new System.Drawing.Size(642, 38);
            this.baseFolderExplorer1.TabIndex = 0;
            // 
            // pnlUseSeparator
            // 
            this.pnlUseSeparator.Controls.Add(this.lblSeparatorCharator);
            this.pnlUseSeparator.Controls.Add(this.cmbBoxSeparator);
            this.pnlUseSeparator.Location = new System.Drawing.Point(25, 170);
            this.pnlUseSeparator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.pnlUseSeparator.Name = "pnlUseSeparator";
            this.pnlUseSeparator.Size = new System.Drawing.Size(395, 37);
            this.pnlUseSeparator.TabIndex = 4;
            // 
            // lblSeparatorCharator
            // 
            this.lblSeparatorCharator.AutoSize = true;
            this.lblSeparatorCharator.Location = new System.Drawing.Point(24, 11);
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
            this.cmbBoxSeparator.Location = new System.Drawing.Point(196, 7);
            this.cmbBoxSeparator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cmbBoxSeparator.Name = "cmbBoxSeparator";
            this.cmbBoxSeparator.Size = new System.Drawing.Size(95, 24);
            this.cmbBoxSeparator.TabIndex = 4;
            // 
            // chkBoxUseIdentifiers
            // 
            this.chkBoxUseIdentifiers.AutoSize = true;
            this.chkBoxUseIdentifiers.Checked = true;
            this.chkBoxUseIdentifiers.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBoxUseIdentifiers.Location = new System.Drawing.Point(25, 119);
            this.chkBoxUseIdentifiers.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkBoxUseIdentifiers.Name = "chkBoxUseIdentifiers";
            this.chkBoxUseIdentifiers.Size = new System.Drawing.Size(98, 21);
            this.chkBoxUseIdentifiers.TabIndex = 3;
            this.chkBoxUseIdentifiers.Text = "checkBox3";
            this.chkBoxUseIdentifiers.UseVisualStyleBackColor = true;
            this.chkBoxUseIdentifiers.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // chkBoxUseSecondOriginalFilename
            // 
            this.chkBoxUseSecondOriginalFilename.AutoSize = true;
            this.chkBoxUseSecondOriginalFilename.Location = new System.Drawing.Point(25, 91);
            this.chkBoxUseSecondOriginalFilename.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkBoxUseSecondOriginalFilename.Name = "chkBoxUseSecondOriginalFilename";
            this.chkBoxUseSecondOriginalFilename.Size = new System.Drawing.Size(98, 21);
            this.chkBoxUseSecondOriginalFilename.TabIndex = 2;
            this.chkBoxUseSecondOriginalFilename.Text = "checkBox2";
            this.chkBoxUseSecondOriginalFilename.UseVisualStyleBackColor = true;
            this.chkBoxUseSecondOriginalFilename.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // chkBoxUseFirstOriginalFilename
            // 
            this.chkBoxUseFirstOriginalFilename.AutoSize = true;
            this.chkBoxUseFirstOriginalFilename.Location = new System.Drawing.Point(25, 63);
            this.chkBoxUseFirstOriginalFilename.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.chkBoxUseFirstOriginalFilename.Name = "chkBoxUseFirstOriginalFilename";
            this.chkBoxUseFirstOriginalFilename.Size = new System.Drawing.Size(98, 21);
            this.chkBoxUseFirstOriginalFilename.TabIndex = 1;
            this.chkBoxUseFirstOriginalFilename.Text = "checkBox1";
            this.chkBoxUseFirstOriginalFilename.UseVisualStyleBackColor = true;
            this.chkBoxUseFirstOriginalFilename.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // AutoNaming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBoxAutoNaming);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "AutoNaming";
            this.Size = new System.Drawing.Size(659, 298);
            this.grpBoxAutoNaming.ResumeLayout(false);
            this.grpBoxAutoNaming.PerformLayout();
            this.pnlUseSeparator.ResumeLayout(false);
            this.pnlUseSeparator.PerformLayout();
            this.panelWavelength.ResumeLayout(false);
            this.panelWavelength.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpBoxAutoNaming;
		private System.Windows.Forms.CheckBox chkBoxUseIdentifiers;
		private System.Windows.Forms.CheckBox chkBoxUseSecondOriginalFilename;
		private System.Windows.Forms.CheckBox chkBoxUseFirstOriginalFilename;
		private System.Windows.Forms.ComboBox cmbBoxSeparator;
		private System.Windows.Forms.Label lblSeparatorCharator;
        private System.Windows.Forms.Panel pnlUseSeparator;
        private System.Windows.Forms.Panel panelWavelength;
        private System.Windows.Forms.CheckBox chkBoxUseMeasurementWavelength;
        private Common.UI.Controls.BaseControls.BaseFolderExplorer baseFolderExplorer1;
    }
}
