/*
 * Shows a fixed-size replace-confirmation dialog tied to the copy/move service, which it resolves
 * from the work context and subscribes to in the constructor. When the service raises
 * ConfirmFileReplaceEvent, the form marks the flag and closes itself. On any close it
 * unsubscribes, and if the close did not come from that event it sets the service's
 * FileReplaceConfirm to Cancel. Escape cancels and closes, and F1 opens help when a help service
 * is registered.
 */
namespace USBDataMover.ConfirmFileReplace {
    using USBDataMover = global::USBDataMover;
    internal class ConfirmFileReplaceWorkSpace : Ralsanex.Kernos.UI.Framework.WorkspaceForm {
        private const int CopyView = 0;
        private readonly System.ComponentModel.IContainer m_components;
        private readonly USBDataMover.Service.ICopyMoveService m_copyMoveService;
        private readonly Ralsanex.Kernos.UI.Framework.WorkspaceBuilder m_workspaceBuilder;

        protected override void Dispose(bool disposing) {
            if (disposing && (m_components != null)) {
                m_components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfirmFileReplaceWorkSpace));
            this.SuspendLayout();
            // ConfirmFileReplaceWorkSpace
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmFileReplaceWorkSpace";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConfirmFileReplaceWorkSpace_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ConfirmFileReplaceWorkSpace_KeyDown);
            this.ResumeLayout(false);
        }

        public ConfirmFileReplaceWorkSpace(Ralsanex.Kernos.Framework.Core.IWorkContext workContext, Ralsanex.Kernos.UI.Framework.WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder) {
            this.m_workspaceBuilder = formWorkspaceBuilder;
            this.InitializeComponent();

            this.m_copyMoveService = this.WorkContext.Services.GetService<USBDataMover.Service.ICopyMoveService>(USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            // This subscription is removed in FormClosed, so a closed form is not kept as a
            // handler.
            this.m_copyMoveService.ConfirmFileReplaceEvent += new System.EventHandler(this.m_copyMoveService_ConfirmFileReplaceEvent);
        }

        protected override void OnLoad(System.EventArgs e) {
            base.OnLoad(e);

            this.WorkspaceRoot.ZoneActivationManager.Enabled = true;
            this.WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();

            this.TopMost = true;
            this.Text = USBDataMover.Properties.Resources.FileReplaceDialogTitle;

            this.Activate();
        }

        private void ConfirmFileReplaceWorkSpace_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e) {
            m_copyMoveService.ConfirmFileReplaceEvent -= m_copyMoveService_ConfirmFileReplaceEvent;
            // A close from the title bar or Escape leaves the flag false, so Cancel becomes the
            // answer.
            if (!this.IsConfirmFileReplaceEventCalled) m_copyMoveService.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.Cancel;
        }

        /// <summary>
        /// Separates a close driven by the service from a close started by the user.
        /// </summary>
        private bool IsConfirmFileReplaceEventCalled = false;
        private void m_copyMoveService_ConfirmFileReplaceEvent(object sender, System.EventArgs e) {
            // Set before Close because FormClosed reads it during the close; setting it afterwards
            // would let FormClosed overwrite the answer with Cancel.
            this.IsConfirmFileReplaceEventCalled = true;
            this.Close();
        }

        private void ConfirmFileReplaceWorkSpace_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // IsRegistered is checked first so F1 does nothing when no help service exists.
            if ((e.KeyCode == System.Windows.Forms.Keys.F1) && WorkContext.Services.IsRegistered<Ralsanex.Kernos.UI.Framework.IHelpActivationService>())
                WorkContext.Services.GetService<Ralsanex.Kernos.UI.Framework.IHelpActivationService>(Ralsanex.Kernos.UI.Framework.ApplicationServices.HelpActivationService).ShowHelpPage();
            if (e.KeyCode == System.Windows.Forms.Keys.Escape) {
                m_copyMoveService.FileReplaceConfirm = USBDataMoverConstants.FileReplaceConfirmation.Cancel;
                this.Close();
            }
        }
    }
}
