namespace USBDataMover.Copy
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Service;
    using Ralsanex.Kernos.UI.Framework;

    // Represents a UI window for copy workspace form
    internal class CopyWorkSpace : WorkspaceForm
    {
        // view set index at which the copy view started
        private const int CopyView = 0;

        private readonly ICopyMoveService m_copyMoveService;

        private readonly WorkspaceBuilder m_workspaceBuilder;

        private readonly IContainer m_components;

        // Initializes a new instance of CopyWorkSpace class
        public CopyWorkSpace(Ralsanex.Kernos.Framework.Core.IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {
            // Save the workspace builder
            m_workspaceBuilder = formWorkspaceBuilder;

            // Required for Windows Form Designer support
            InitializeComponent();

            // copy move service
            m_copyMoveService = WorkContext.Services.GetService<ICopyMoveService>(USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            // The handler is removed in CopyWorkSpace_FormClosed so the service does not keep a
            // reference to a closed form.
            m_copyMoveService.CancelCopy += new EventHandler(m_copyMoveService_CancelCopy);

            // Initialize the root workspace
            InitializeWizardView();
        }

        private void m_copyMoveService_CancelCopy(object sender, EventArgs e)
        {
            // A cancel raised by the service is the only way this form closes itself.
            this.Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Turn on zone activation
            WorkspaceRoot.ZoneActivationManager.Enabled = true;
            WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
        }

        // Initialize the wizard view
        private void InitializeWizardView()
        {
        }

        // on form closed method
        private void CopyWorkSpace_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_copyMoveService.CancelCopy -= new EventHandler(m_copyMoveService_CancelCopy);
        }

        // key down event
        private void CopyWorkSpace_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+F4 is swallowed, and ControlBox is false, so the user cannot close the form in
            // the middle of a copy.
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                e.Handled = true; //// Prevent Dialog from closing.
            }

            // Help is shown only when the help service is registered, so the lookup cannot fail.
            if (e.KeyCode == Keys.F1 && WorkContext.Services.IsRegistered<IHelpActivationService>())
            {
                WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            }
        }

        // release the resources used by the form
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_components != null)
            {
                m_components.Dispose();
            }

            base.Dispose(disposing);
        }

        // form layout
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CopyWorkSpace));
            SuspendLayout();

            BackColor = Color.FromArgb(242, 242, 242);
            resources.ApplyResources(this, "$this");
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CopyWorkSpace";
            ShowIcon = false;
            ShowInTaskbar = false;
            FormClosed += new FormClosedEventHandler(CopyWorkSpace_FormClosed);
            KeyDown += new KeyEventHandler(CopyWorkSpace_KeyDown);

            ResumeLayout(false);
        }
    }
}
