/*
 * Designer half of the import dialog. It creates the title label and the OK and Cancel buttons,
 * wires their click handlers, and sizes the form to 512 by 400, centered on its parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Platform.Licensing;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Platform.UpdateManager.Properties;
namespace Ralsanex.Platform.UpdateManager
{
    partial class PopupImportConfigurationForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Cleans up any external resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows generated code

        private XButton m_btnCancel;
        private XButton m_btnOk;
        private XLabel m_lblWizardTitle;

        /// <summary>
        /// Cancel sits at x 407 and OK at x 305, both on the y 350 row; each is 100 px wide,
        /// leaving a 2 px gap between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_btnCancel = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOk = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_lblWizardTitle = new Ralsanex.Kernos.Windows.Controls.XLabel();

            this.SuspendLayout();

            //lbl Title
            this.m_lblWizardTitle.AutoSize = true;
            this.m_lblWizardTitle.Location = new System.Drawing.Point(2, 5);
            this.m_lblWizardTitle.Size = new System.Drawing.Size(80, 42);
            this.m_lblWizardTitle.ForeColor = System.Drawing.Color.White;
            this.m_lblWizardTitle.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.m_lblWizardTitle.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold);
            this.m_lblWizardTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.ControlID = null;
            this.m_btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnCancel.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnCancel.Location = new System.Drawing.Point(320 + 87, 350);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(100, 35);
            this.m_btnCancel.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Regular);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = Resources.Button_Cancel;
            this.m_btnCancel.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.WaitForUpdate = false;
            this.m_btnCancel.WaitForUpdateTimeout = 1000;
            m_btnCancel.Click += new EventHandler(m_btnCancel_Click);
            // 
            // m_btnOk
            // 
            this.m_btnOk.ControlID = null;
            this.m_btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnOk.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.Location = new System.Drawing.Point(320 + 87-102, 350);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(100, 35);
            this.m_btnOk.Font = new System.Drawing.Font("Tahoma", 10F, FontStyle.Regular);
            this.m_btnOk.TabIndex = 0;
            this.m_btnOk.Text = Resources.Button_Ok;
            this.m_btnOk.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.WaitForUpdate = false;
            this.m_btnOk.WaitForUpdateTimeout = 1000;
            m_btnOk.Click += new EventHandler(m_btnOk_Click);
            // 
            // PopupImportConfigurationForm
            // 
            this.ClientSize = new System.Drawing.Size(508 + 4, 350 + 50);
            this.BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnOk);
            this.Controls.Add(this.m_lblWizardTitle);
            this.Name = "Import Configuration";
            this.ResumeLayout(false);
            this.StartPosition = FormStartPosition.CenterParent;
        }

        #endregion
    }
}
