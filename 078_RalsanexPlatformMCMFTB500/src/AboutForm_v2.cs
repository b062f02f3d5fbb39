/*
 * Shows an about dialog that always hosts the AboutViews_v2 page in the inherited workspace. An OK
 * button closes it, and F1 opens the help page. The constructor lays out the controls first, then
 * sizes the workspace and registers the single view.
 */
using System;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.MCM.FTB500.Properties;

namespace Ralsanex.Platform.MCM.FTB500
{
    public class AboutForm_v2 : SingleWorkspaceForm
    {
        private readonly System.ComponentModel.IContainer components = null;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOk;

        public AboutForm_v2(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            this.InitializeComponent();
            // The workspace spans x 6..576 and y 6..354. The OK button, at x 476 with width 100,
            // ends at 576, flush with the workspace, and sits just below it at y 360 inside the
            // 580x400 client area.
            this.WorkspaceView.GetControl().Size = new System.Drawing.Size(570, 348);
            this.WorkspaceView.GetControl().Location = new System.Drawing.Point(6, 6);

            // Add the about view to the workspace.
            formWorkspaceBuilder.Controller.AddView(
                new PageBuilder<AboutViews_v2>(WorkContext, new ViewID(typeof(AboutViews_v2), 1)),
                new ViewInfo("About", string.Empty));

            // Lets the form receive key events before the focused control, so F1 reaches
            // AboutForm_KeyUp wherever focus is.
            this.KeyPreview = true;

            //KeyUp Event Trigger, Call detail EventCallBack defined below.
            this.KeyUp += AboutForm_KeyUp;
        }

        /// <summary>
        /// Keys other than F1 do nothing, and so does F1 when there is no work context.
        /// </summary>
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_btnOk = new Ralsanex.Kernos.Windows.Controls.XButton();
            this.m_btnOk.ControlID = null;
            this.m_btnOk.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_btnOk.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.Location = new System.Drawing.Point(476, 360);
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
            this.ClientSize = new System.Drawing.Size(580, 400);
            this.BackColor = Ralsanex.Kernos.UI.Framework.Controls.RalsanexColorsFrameworkControls.PanelBackColor;
            this.Controls.Add(this.m_btnOk);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Name = "About";
            this.Text = "About";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
