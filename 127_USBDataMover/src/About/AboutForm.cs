namespace USBDataMover.About
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;
    using Service;

    // Represents a UI for the about service
    public class AboutForm : WorkspaceForm
    {
        private IApplicationService m_applicationService;

        // Initializes a new instance of AboutForm class
        public AboutForm(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            InitializeComponent();

            // KeyPreview lets the form receive F1 before the child control that has focus.
            KeyPreview = true;
            KeyUp += AboutForm_KeyUp;

            // register the application components(views, services and commands)..
            RegisterService();

            // Application service
            m_applicationService = WorkContext.Services.GetService<IApplicationService>(USBDataMoverConstants.ServiceNames.ApplicationInfoServiceName);
            // The service closes this form by raising AboutClose, so the handler must be attached
            // for that to work.
            m_applicationService.AboutClose += new EventHandler(m_applicationService_AboutClose);
        }

        // resgister service..
        private void RegisterService()
        {
            // analyze this service is registered or not.. if it is not registered..
            // following code will make to register this service..
            if (!WorkContext.Services.IsRegistered<IApplicationService>(USBDataMoverConstants.ServiceNames.ApplicationInfoServiceName))
            {
                // A new instance is registered only when none exists under this name. The lookup
                // that follows therefore always finds an instance, and forms share it.
                m_applicationService = new ApplicationService();

                // calling the framework registering service..
                WorkContext.Services.RegisterService(m_applicationService, typeof(IApplicationService), USBDataMoverConstants.ServiceNames.ApplicationInfoServiceName);
            }
        }

        // close the aboout form when about close event is fired from the service
        private void m_applicationService_AboutClose(object sender, EventArgs e)
        {
            Close();
        }

        // detach from the shared service once the form is closed
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            m_applicationService.AboutClose -= new EventHandler(m_applicationService_AboutClose);
            base.OnFormClosed(e);
        }

        // processing after form loaded..
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Zone activation is switched on after base.OnLoad so that the first zone gets focus
            // once the workspace is built.
            WorkspaceRoot.ZoneActivationManager.Enabled = true;
            WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        // user pressed F1 key to avail help
        private void AboutForm_KeyUp(object sender, KeyEventArgs e)
        {
            // WorkContext is checked because the key can arrive when no context is set.
            if (e.KeyCode == Keys.F1 && WorkContext != null)
            {
                WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        // form layout
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AboutForm));
            SuspendLayout();

            AccessibleDescription = null;
            AccessibleName = null;
            resources.ApplyResources(this, "$this");
            BackColor = Color.FromArgb(242, 242, 242);
            BackgroundImage = null;
            Icon = null;
            Name = "AboutForm";
            ShowInTaskbar = false;

            ResumeLayout(false);
        }
    }
}
