/*
 * Hosts the move workflow in a fixed dialog workspace that closes itself when the copy-move
 * service raises CancelMove. The constructor subscribes to that event and FormClosed unsubscribes.
 * OnLoad enables zone activation and activates the first zone, and F1 opens the help page if a
 * help activation service is registered.
 */
using System;
using System.Windows.Forms;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using USBDataMover.Service;

namespace USBDataMover.Move
{
    internal partial class MoveWorkSpace : WorkspaceForm
    {
      
        #region constants



        #endregion

        #region enum

        private const int MoveView = 0;

        #endregion

        #region data memebers

        private readonly ICopyMoveService m_copyMoveService;
        WorkspaceBuilder m_workspaceBuilder;

        #endregion

        #region constructor

        public MoveWorkSpace(IWorkContext workContext, WorkspaceBuilder formWorkspaceBuilder)
            : base(workContext, formWorkspaceBuilder)
        {

            m_workspaceBuilder = formWorkspaceBuilder;
            // Wires the FormClosed and KeyDown handlers before the service lookup below.
            InitializeComponent();
            //register event for cancel
            m_copyMoveService = WorkContext.Services.GetService<ICopyMoveService>(USBDataMoverConstants.ServiceNames.CopyMoveServiceName);
            m_copyMoveService.CancelMove += new EventHandler(m_copyMoveService_CancelMove);
            //Actions
            InitializeWizardView();
        }

        void m_copyMoveService_CancelMove(object sender, EventArgs e)
        {
            // Closing raises FormClosed, which detaches this handler from the service.
            Close();
        }

        #endregion

        #region overridden methods

        protected override void OnLoad(EventArgs e)
        {
            
            base.OnLoad(e);
            WorkspaceRoot.ZoneActivationManager.Enabled = true;
            WorkspaceRoot.ZoneActivationManager.ActivateFirstZone();
            
        }

        #endregion

        #region methods

        private void InitializeWizardView()
        {

        }

        #endregion

        private void MoveWorkSpace_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate over the same instance and method compares equal, so this removes the
            // subscription. Without it the service would keep the closed form reachable and call
            // Close on it again.
            m_copyMoveService.CancelMove -= new EventHandler(m_copyMoveService_CancelMove);
        }

        private void MoveWorkSpace_KeyDown(object sender, KeyEventArgs e)
        {
            // The IsRegistered check keeps F1 silent when no help activation service exists.
            if (e.KeyCode == Keys.F1 && WorkContext.Services.IsRegistered<IHelpActivationService>())
            {
                WorkContext.Services.GetService<IHelpActivationService>(ApplicationServices.HelpActivationService).ShowHelpPage();
            } 
        }
    }
}
