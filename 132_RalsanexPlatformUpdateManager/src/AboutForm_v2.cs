/*
 * Shows an About page in the base form's workspace area with two buttons in a row beneath it: one
 * opens the licence agreement as a modal popup, the other closes the dialog. The constructor
 * builds the buttons first, then places the workspace view and registers the page with the
 * builder's controller. Pressing F1 asks the help service to show the help page.
 */
namespace Ralsanex.Platform.UpdateManager
{
    using System;
    using System.Windows.Forms;

    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.Controls;

    public class AboutForm_v2 : SingleWorkspaceForm
    {
        private DeckWorkspaceBuilder    m_builder = null;
        private EULAForm                m_EULAForm = null;

        private readonly System.ComponentModel.IContainer components = null;
        private XButton                 m_btnLicense;
        private XButton                 m_btnOk;

        public AboutForm_v2(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder) : base(workContext, formWorkspaceBuilder)
        {
            InitializeComponent();

            // The view ends at y 354, so the buttons at y 360 with height 35 end at 395, inside
            // the 400 client height.
            WorkspaceView.GetControl().Size = new System.Drawing.Size(570, 348);
            WorkspaceView.GetControl().Location = new System.Drawing.Point(6, 6);

            formWorkspaceBuilder.Controller.AddView(new PageBuilder<AboutViews_v2>(WorkContext, new ViewID(typeof(AboutViews_v2), 1)), new ViewInfo("About", String.Empty));

            // Key preview lets F1 reach the form even when a button has focus.
            KeyPreview = true;
            KeyUp += new KeyEventHandler(AboutForm_KeyUp);
        }

        private void AboutForm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 && WorkContext != null)
            {
                // Show the help page for this form.
                WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        private void m_btnLicense_Click(object sender, EventArgs e)
        {
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            }

            if (m_EULAForm == null)
            {
                m_EULAForm = new EULAForm(this.WorkContext, m_builder);
                m_EULAForm.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.EULA_LicenseAgreement;
            }

            // ShowDialog blocks until the popup closes; the popup is then disposed and both fields
            // are cleared, so each click builds a new builder and a new form.
            m_EULAForm.ShowDialog();
            m_EULAForm.Dispose();
            m_EULAForm = null;
            m_builder = null;
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The licence button spans x 250 to 470 and OK spans 476 to 576, inside the 580 client
        /// width. The chained font assignment on OK also sets the form's own Font.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            m_btnLicense = new XButton();
            m_btnOk = new XButton();

            m_btnLicense.ControlID = null;
            m_btnLicense.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_btnLicense.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_btnLicense.Location = new System.Drawing.Point(250, 360);
            m_btnLicense.Name = "m_btnLicense";
            m_btnLicense.Size = new System.Drawing.Size(220, 35);
            m_btnLicense.TabIndex = 6;
            m_btnLicense.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_btnLicense.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.EULA_ViewEULA;
            m_btnLicense.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_btnLicense.UseVisualStyleBackColor = true;
            m_btnLicense.WaitForUpdate = false;
            m_btnLicense.WaitForUpdateTimeout = 1000;
            m_btnLicense.Click += new EventHandler(m_btnLicense_Click);

            m_btnOk.ControlID = null;
            m_btnOk.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_btnOk.ImageMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_btnOk.Location = new System.Drawing.Point(476, 360);
            m_btnOk.Name = "m_btnOk";
            m_btnOk.Size = new System.Drawing.Size(100, 35);
            m_btnOk.TabIndex = 7;
            m_btnOk.Text = Ralsanex.Platform.UpdateManager.Properties.Resources.Button_Ok;
            m_btnOk.Font = Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            m_btnOk.TextMargins = new System.Drawing.Printing.Margins(0, 0, 0, 0);
            m_btnOk.UseVisualStyleBackColor = true;
            m_btnOk.WaitForUpdate = false;
            m_btnOk.WaitForUpdateTimeout = 1000;
            m_btnOk.Click += new EventHandler(m_btnOk_Click);

            ClientSize = new System.Drawing.Size(580, 400);
            BackColor = RalsanexColorsFrameworkControls.PanelBackColor;
            Controls.Add(m_btnLicense);
            Controls.Add(m_btnOk);
            StartPosition = FormStartPosition.CenterParent;
            Padding = new Padding(10);
            Name = "About";
            Text = Ralsanex.Platform.UpdateManager.Properties.Resources.About;
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
    }
}
