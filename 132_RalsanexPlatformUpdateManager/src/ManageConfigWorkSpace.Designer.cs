using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
namespace Ralsanex.Platform.UpdateManager
{
    partial class ManageConfigWorkSpace
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private XButton m_btnCancel;
        private XButton m_btnNext;
        private XButton m_btnBack;
        private XLabel m_lblWizardStep;

        /// <summary>
        ///  Releases the resources used by the components within this object
        /// </summary>
        /// <param name="disposing"></param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new XButton();
            this.m_btnNext = new XButton();
            this.m_btnBack = new XButton();
            this.m_lblWizardStep = new XLabel();
            this.SuspendLayout();
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(407, 350);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 35);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.Button_Cancel;
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            this.m_btnCancel.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("ManageConfigurationWizard.CancelButton");

            // 
            // m_btnNext
            // 
            this.m_btnNext.Location = new System.Drawing.Point(305, 350);
            this.m_btnNext.Name = "m_btnNext";
            this.m_btnNext.Size = new System.Drawing.Size(100, 35);
            this.m_btnNext.TabIndex = 0;
            this.m_btnNext.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.Button_Next;
            this.m_btnNext.UseVisualStyleBackColor = true;
            this.m_btnNext.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_btnNext.Click += new System.EventHandler(this.m_btnNext_Click);
            this.m_btnNext.Enabled = false;
            this.m_btnNext.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("ManageConfigurationWizard.NextButton");

            // 
            // m_btnBack
            // 
            this.m_btnBack.Location = new System.Drawing.Point(203, 350);
            this.m_btnBack.Name = "m_btnBack";
            this.m_btnBack.Size = new System.Drawing.Size(100, 35);
            this.m_btnBack.TabIndex = 0;
            this.m_btnBack.Text = global::Ralsanex.Platform.UpdateManager.Properties.Resources.Button_Back;
            this.m_btnBack.UseVisualStyleBackColor = true;
            this.m_btnBack.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.m_btnBack.Click += new System.EventHandler(this.m_btnBack_Click);
            this.m_btnBack.ControlID = new Ralsanex.Kernos.UI.Automation.AvsControlID("ManageConfigurationWizard.BackButton");
            this.m_btnBack.Enabled = false;
            // 
            // m_lblWizardStep
            // 
            this.m_lblWizardStep.Location = new System.Drawing.Point(2, 5);
            this.m_lblWizardStep.Size = new System.Drawing.Size(300, 42);
            this.m_lblWizardStep.ForeColor = System.Drawing.Color.White;
            this.m_lblWizardStep.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.m_lblWizardStep.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.m_lblWizardStep.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // ManageConfigWorkSpace
            // 
            this.ClientSize = new System.Drawing.Size(512, 400);
            this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnNext);
            this.Controls.Add(this.m_btnBack);
            this.Controls.Add(this.m_lblWizardStep);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "Manage Configuration Wizard";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
