/*
 * Shows an about dialog that hosts one AboutViews page in the inherited workspace, with an OK
 * button below it. The constructor lays out the controls, sizes the workspace, registers the view
 * and then hooks F1 to the help service. The OK button closes the form.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.MCM.FTB500.Properties;

namespace Ralsanex.Platform.MCM.FTB500
{
    public class AboutForm : SingleWorkspaceForm
    {
        private System.ComponentModel.IContainer components = null;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOk;

        public AboutForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            this.InitializeComponent();
            // The workspace spans x 20..620 and y 20..465. The OK button, at x 520 with width 100,
            // ends at 620, flush with the workspace's right edge, and sits below it at y 477.
            this.WorkspaceView.GetControl().Size = new System.Drawing.Size(600, 445);
            this.WorkspaceView.GetControl().Location = new System.Drawing.Point(20, 20);

            // Add the about view to the workspace.
            formWorkspaceBuilder.Controller.AddView(
                new PageBuilder<AboutViews>(WorkContext, new ViewID(typeof(AboutViews), 1)),
                new ViewInfo("About", string.Empty));

            // Lets the form see key events before the focused child control does, so F1 reaches
            // AboutForm_KeyUp wherever focus is.
            this.KeyPreview = true;

            //KeyUp Event Trigger, Call detail EventCallBack defined below.
            this.KeyUp += AboutForm_KeyUp;
        }

        private void AboutForm_KeyUp(object sender, KeyEventArgs e)
        {
            if(e.KeyCode == Keys.F1) //Activate Help when user press F1 Button on Keyboard
            {
                if (WorkContext != null)
                {
                    WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
                }
                
            }
        }

        /// <summary>
        /// Close the Form
        /// </summary>
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This form creates the components container, so Dispose releases it. The chained Font
        /// assignment gives the form and the button the same Tahoma bold font.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_btnOk = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOk.ControlID = null;
            this.m_btnOk.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnOk.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.Location = new System.Drawing.Point(520, 477);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(100, 35);
            this.m_btnOk.TabIndex = 7;
            this.m_btnOk.Text = Resources.Button_Ok;
            this.m_btnOk.Font = this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnOk.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.WaitForUpdate = false;
            this.m_btnOk.WaitForUpdateTimeout = 1000;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            this.ClientSize = new System.Drawing.Size(640, 525);
            this.BackColor = Ralsanex.Kernos.UI.Framework.Controls.RalsanexColorsFrameworkControls.PanelBackColor;
            this.Controls.Add(this.m_btnOk);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "AboutForm";
        }
    }
}
