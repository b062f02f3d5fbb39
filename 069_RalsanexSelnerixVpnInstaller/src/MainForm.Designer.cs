namespace Ralsanex.Selnerix.VpnInstaller
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ButtonsPanel = new System.Windows.Forms.Panel();
            this.HelpButton1 = new System.Windows.Forms.Button();
            this.SpecificCancelButton = new System.Windows.Forms.Button();
            this.ContinueButton = new System.Windows.Forms.Button();
            this.InstallType2Panel = new System.Windows.Forms.Panel();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.InstallType2Browse2 = new System.Windows.Forms.Button();
            this.InstallType2Filename2Text = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.InstallType2Browse1 = new System.Windows.Forms.Button();
            this.InstallType2Filename1Text = new System.Windows.Forms.TextBox();
            this.InstallType2InstructionLabel = new System.Windows.Forms.Label();
            this.InstallType1Panel = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.InstallType1Filename1Label = new System.Windows.Forms.Label();
            this.InstallType1Browse1 = new System.Windows.Forms.Button();
            this.InstallType1Filename1Text = new System.Windows.Forms.TextBox();
            this.InstallType1InstructionLabel = new System.Windows.Forms.Label();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SelectPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSupportedClients = new System.Windows.Forms.Label();
            this.productListView = new System.Windows.Forms.ListView();
            this.WelcomePanel = new System.Windows.Forms.Panel();
            this.lblInstructions = new System.Windows.Forms.Label();
            this.lblImportant = new System.Windows.Forms.Label();
            this.ButtonsPanel.SuspendLayout();
            this.InstallType2Panel.SuspendLayout();
            this.InstallType1Panel.SuspendLayout();
            this.SelectPanel.SuspendLayout();
            this.WelcomePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonsPanel
            // 
            resources.ApplyResources(this.ButtonsPanel, "ButtonsPanel");
            this.ButtonsPanel.Controls.Add(this.HelpButton1);
            this.ButtonsPanel.Controls.Add(this.SpecificCancelButton);
            this.ButtonsPanel.Controls.Add(this.ContinueButton);
            this.ButtonsPanel.Name = "ButtonsPanel";
            // 
            // HelpButton1
            // 
            resources.ApplyResources(this.HelpButton1, "HelpButton1");
            this.HelpButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.HelpButton1.Name = "HelpButton1";
            this.HelpButton1.UseVisualStyleBackColor = true;
            this.HelpButton1.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // SpecificCancelButton
            // 
            resources.ApplyResources(this.SpecificCancelButton, "SpecificCancelButton");
            this.SpecificCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.SpecificCancelButton.Name = "SpecificCancelButton";
            this.SpecificCancelButton.UseVisualStyleBackColor = true;
            this.SpecificCancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // ContinueButton
            // 
            resources.ApplyResources(this.ContinueButton, "ContinueButton");
            this.ContinueButton.Name = "ContinueButton";
            this.ContinueButton.UseVisualStyleBackColor = true;
            this.ContinueButton.Click += new System.EventHandler(this.ContinueButton_Click);
            // 
            // InstallType2Panel
            // 
            this.InstallType2Panel.BackgroundImage = global::Ralsanex.Selnerix.VpnInstaller.Properties.Resources.BackgroundImage;
            this.InstallType2Panel.Controls.Add(this.textBox3);
            this.InstallType2Panel.Controls.Add(this.label5);
            this.InstallType2Panel.Controls.Add(this.InstallType2Browse2);
            this.InstallType2Panel.Controls.Add(this.InstallType2Filename2Text);
            this.InstallType2Panel.Controls.Add(this.label1);
            this.InstallType2Panel.Controls.Add(this.InstallType2Browse1);
            this.InstallType2Panel.Controls.Add(this.InstallType2Filename1Text);
            this.InstallType2Panel.Controls.Add(this.InstallType2InstructionLabel);
            resources.ApplyResources(this.InstallType2Panel, "InstallType2Panel");
            this.InstallType2Panel.Name = "InstallType2Panel";
            // 
            // textBox3
            // 
            this.textBox3.BackColor = System.Drawing.SystemColors.Window;
            this.textBox3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            this.textBox3.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // InstallType2Browse2
            // 
            resources.ApplyResources(this.InstallType2Browse2, "InstallType2Browse2");
            this.InstallType2Browse2.Name = "InstallType2Browse2";
            this.InstallType2Browse2.UseVisualStyleBackColor = true;
            this.InstallType2Browse2.Click += new System.EventHandler(this.InstallType2Browse2_Click);
            // 
            // InstallType2Filename2Text
            // 
            resources.ApplyResources(this.InstallType2Filename2Text, "InstallType2Filename2Text");
            this.InstallType2Filename2Text.Name = "InstallType2Filename2Text";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // InstallType2Browse1
            // 
            resources.ApplyResources(this.InstallType2Browse1, "InstallType2Browse1");
            this.InstallType2Browse1.Name = "InstallType2Browse1";
            this.InstallType2Browse1.UseVisualStyleBackColor = true;
            this.InstallType2Browse1.Click += new System.EventHandler(this.InstallType2Browse1_Click);
            // 
            // InstallType2Filename1Text
            // 
            resources.ApplyResources(this.InstallType2Filename1Text, "InstallType2Filename1Text");
            this.InstallType2Filename1Text.Name = "InstallType2Filename1Text";
            // 
            // InstallType2InstructionLabel
            // 
            this.InstallType2InstructionLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.InstallType2InstructionLabel, "InstallType2InstructionLabel");
            this.InstallType2InstructionLabel.Name = "InstallType2InstructionLabel";
            // 
            // InstallType1Panel
            // 
            this.InstallType1Panel.BackgroundImage = global::Ralsanex.Selnerix.VpnInstaller.Properties.Resources.BackgroundImage;
            this.InstallType1Panel.Controls.Add(this.textBox1);
            this.InstallType1Panel.Controls.Add(this.InstallType1Filename1Label);
            this.InstallType1Panel.Controls.Add(this.InstallType1Browse1);
            this.InstallType1Panel.Controls.Add(this.InstallType1Filename1Text);
            this.InstallType1Panel.Controls.Add(this.InstallType1InstructionLabel);
            resources.ApplyResources(this.InstallType1Panel, "InstallType1Panel");
            this.InstallType1Panel.Name = "InstallType1Panel";
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // InstallType1Filename1Label
            // 
            resources.ApplyResources(this.InstallType1Filename1Label, "InstallType1Filename1Label");
            this.InstallType1Filename1Label.BackColor = System.Drawing.Color.Transparent;
            this.InstallType1Filename1Label.Name = "InstallType1Filename1Label";
            // 
            // InstallType1Browse1
            // 
            resources.ApplyResources(this.InstallType1Browse1, "InstallType1Browse1");
            this.InstallType1Browse1.Name = "InstallType1Browse1";
            this.InstallType1Browse1.UseVisualStyleBackColor = true;
            this.InstallType1Browse1.Click += new System.EventHandler(this.InstallType1Browse1_Click);
            // 
            // InstallType1Filename1Text
            // 
            resources.ApplyResources(this.InstallType1Filename1Text, "InstallType1Filename1Text");
            this.InstallType1Filename1Text.Name = "InstallType1Filename1Text";
            // 
            // InstallType1InstructionLabel
            // 
            this.InstallType1InstructionLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.InstallType1InstructionLabel, "InstallType1InstructionLabel");
            this.InstallType1InstructionLabel.Name = "InstallType1InstructionLabel";
            // 
            // SelectPanel
            // 
            resources.ApplyResources(this.SelectPanel, "SelectPanel");
            this.SelectPanel.Controls.Add(this.label2);
            this.SelectPanel.Controls.Add(this.lblSupportedClients);
            this.SelectPanel.Controls.Add(this.productListView);
            this.SelectPanel.Name = "SelectPanel";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // lblSupportedClients
            // 
            resources.ApplyResources(this.lblSupportedClients, "lblSupportedClients");
            this.lblSupportedClients.BackColor = System.Drawing.Color.Transparent;
            this.lblSupportedClients.Name = "lblSupportedClients";
            // 
            // productListView
            // 
            resources.ApplyResources(this.productListView, "productListView");
            this.productListView.MultiSelect = false;
            this.productListView.Name = "productListView";
            this.productListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.productListView.UseCompatibleStateImageBehavior = false;
            this.productListView.View = System.Windows.Forms.View.List;
            this.productListView.SelectedIndexChanged += new System.EventHandler(this.ProductListView_SelectedIndexChanged);
            // 
            // WelcomePanel
            // 
            resources.ApplyResources(this.WelcomePanel, "WelcomePanel");
            this.WelcomePanel.Controls.Add(this.lblInstructions);
            this.WelcomePanel.Controls.Add(this.lblImportant);
            this.WelcomePanel.Name = "WelcomePanel";
            // 
            // lblInstructions
            // 
            this.lblInstructions.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblInstructions, "lblInstructions");
            this.lblInstructions.Name = "lblInstructions";
            // 
            // lblImportant
            // 
            this.lblImportant.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblImportant, "lblImportant");
            this.lblImportant.Name = "lblImportant";
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.SpecificCancelButton;
            this.Controls.Add(this.ButtonsPanel);
            this.Controls.Add(this.InstallType2Panel);
            this.Controls.Add(this.InstallType1Panel);
            this.Controls.Add(this.SelectPanel);
            this.Controls.Add(this.WelcomePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.ButtonsPanel.ResumeLayout(false);
            this.InstallType2Panel.ResumeLayout(false);
            this.InstallType2Panel.PerformLayout();
            this.InstallType1Panel.ResumeLayout(false);
            this.InstallType1Panel.PerformLayout();
            this.SelectPanel.ResumeLayout(false);
            this.SelectPanel.PerformLayout();
            this.WelcomePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel ButtonsPanel;
        private System.Windows.Forms.Button SpecificCancelButton;
        private System.Windows.Forms.Button ContinueButton;
        private System.Windows.Forms.Panel InstallType2Panel;
        private System.Windows.Forms.Panel InstallType1Panel;
        private System.Windows.Forms.Label InstallType1Filename1Label;
        private System.Windows.Forms.Button InstallType1Browse1;
        private System.Windows.Forms.TextBox InstallType1Filename1Text;
        private System.Windows.Forms.Label InstallType1InstructionLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button InstallType2Browse2;
        private System.Windows.Forms.TextBox InstallType2Filename2Text;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button InstallType2Browse1;
        private System.Windows.Forms.TextBox InstallType2Filename1Text;
        private System.Windows.Forms.Label InstallType2InstructionLabel;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button HelpButton1;
        private System.Windows.Forms.Panel SelectPanel;
        private System.Windows.Forms.Label lblSupportedClients;
        private System.Windows.Forms.ListView productListView;
        private System.Windows.Forms.Panel WelcomePanel;
        private System.Windows.Forms.Label lblInstructions;
        private System.Windows.Forms.Label lblImportant;
        private System.Windows.Forms.Label label2;
    }
}
