namespace Ralsanex.FastReporter.HostApplication.Customization_Wizard.UI
{
    internal partial class CustomizationWizardForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlCustomizationContainer;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.PictureBox pictureBoxCustomizationWizard;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizationWizardForm));
            this.pnlCustomizationContainer = new System.Windows.Forms.Panel();
            this.btnContinue = new System.Windows.Forms.Button();
            this.pictureBoxCustomizationWizard = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCustomizationWizard)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxCustomizationWizard
            // 
            this.pictureBoxCustomizationWizard.Image = Ralsanex.FastReporter.HostApplication.Properties.Resources.CustomizationWizardBackground;
            this.pictureBoxCustomizationWizard.Location = new System.Drawing.Point(0, 333);
            this.pictureBoxCustomizationWizard.Name = "pictureBoxCustomizationWizard";
            this.pictureBoxCustomizationWizard.Size = new System.Drawing.Size(520, 133);
            this.pictureBoxCustomizationWizard.Parent = this;
            // 
            // pnlCustomizationContainer
            // 
            resources.ApplyResources(this.pnlCustomizationContainer, "pnlCustomizationContainer");
            this.pnlCustomizationContainer.Name = "pnlCustomizationContainer";
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.btnContinue, "btnContinue");
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnContinue.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // CustomizationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.pnlCustomizationContainer);
            this.Controls.Add(this.pictureBoxCustomizationWizard);
            this.Name = "CustomizationWizardForm";
            this.ShowInTaskbar = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomizationWizardForm_FormClosing);
            this.Load += new System.EventHandler(this.CustomizationWizardForm_Load);
            this.ResumeLayout(false);
        }
    }
}
