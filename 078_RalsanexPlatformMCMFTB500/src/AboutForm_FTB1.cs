/*
 * Shows an about dialog whose page depends on the current device type. An FTB200v2 device gets
 * AboutViews_v2, an FTB1 device gets AboutViews_FTB1, and any other value gets the generic
 * AboutViews. The constructor builds the OK button, reads the device type once into m_deviceType,
 * sizes the hosted workspace, registers exactly one view and hooks F1 to the help service. The OK
 * button closes the form.
 */
using System;
using System.Windows.Forms;
using LicenseInstrument.FTB500;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.MCM.FTB500.Properties;

namespace Ralsanex.Platform.MCM.FTB500
{
    public class AboutForm_FTB1 : SingleWorkspaceForm
    {
        /// <summary>
        /// Read once in the constructor and used there only to choose which about view to register.
        /// </summary>
        private string m_deviceType;
        private readonly System.ComponentModel.IContainer components = null;
        private Ralsanex.Kernos.Windows.Controls.XButton m_btnOk;

        #region Constructor

        /// <summary>
        /// Constructor of the about window.
        /// </summary>
        /// <param name="workContext">The work context.</param>
        /// <param name="formWorkspaceBuilder">The workspace builder.</param>
        public AboutForm_FTB1(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            this.InitializeComponent();

            // Select the about view for the current device type.
            m_deviceType = MaintenanceContractManagerConstants.GetCurrentDeviceType();            
            // The workspace occupies x 6..576 and y 6..356. The OK button, at x 582 with width
            // 113, sits to its right and ends at 695, inside the 700-wide client area.
            this.WorkspaceView.GetControl().Size = new System.Drawing.Size(570, 350);
            this.WorkspaceView.GetControl().Location = new System.Drawing.Point(6, 6);            
            // The checks run in order, and a device type matching neither constant takes the final
            // branch with the generic AboutViews page.
            if (m_deviceType == MaintenanceContractManagerConstants.DeviceFTB200v2)
            {
                formWorkspaceBuilder.Controller.AddView(new PageBuilder<AboutViews_v2>(WorkContext, new ViewID(typeof(AboutViews_v2), 1)),
                          new ViewInfo("About", string.Empty));
            }
            else if (m_deviceType == MaintenanceContractManagerConstants.DeviceFTB1)
            {
                // Add the about view to the workspace.
                formWorkspaceBuilder.Controller.AddView(
                    new PageBuilder<AboutViews_FTB1>(WorkContext, new ViewID(typeof(AboutViews_FTB1), 1)),
                    new ViewInfo("About", string.Empty));
            }
            else
            {
                formWorkspaceBuilder.Controller.AddView(new PageBuilder<AboutViews>(WorkContext, new ViewID(typeof(AboutViews), 1)),
                          new ViewInfo("About", string.Empty));
            }            

            // Lets the form receive key events before the focused control, so F1 works from
            // anywhere in the dialog.
            this.KeyPreview = true;

            //KeyUp Event Trigger, Call detail EventCallBack defined below.
            this.KeyUp += AboutForm_KeyUp;
        }

        /// <summary>
        /// Only F1 is handled, and with no work context the key press is ignored.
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

        #endregion

        /// <summary>
        /// components is readonly and never assigned here, so only the base disposal does any work.
        /// </summary>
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
            this.m_btnOk.Location = new System.Drawing.Point(582, 320);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(113, 35);
            this.m_btnOk.TabIndex = 7;
            this.m_btnOk.Text = Resources.Button_Ok;
            this.m_btnOk.Font = this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnOk.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            this.m_btnOk.UseVisualStyleBackColor = true;
            this.m_btnOk.WaitForUpdate = false;
            this.m_btnOk.WaitForUpdateTimeout = 1000;
            this.m_btnOk.Click += new System.EventHandler(this.m_btnOk_Click);
            this.ClientSize = new System.Drawing.Size(700, 360);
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
