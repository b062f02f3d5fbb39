/*
 * Opens the confirm-file-replace popup as a framework action. Execute builds a
 * DeckWorkspaceBuilder and a ConfirmFileReplaceWorkSpace only when none is held, registers one
 * ConfirmFileReplaceView page in that workspace, hands the workspace to DlgBox.ShowDialog, then
 * disposes it and clears both fields. A workspace given to the constructor or through
 * ConfirmFileReplaceWs is therefore used by the next Execute call only, and every later call
 * builds a fresh one.
 */
namespace USBDataMover.ConfirmFileReplace
{
    using System;
    using System.Windows.Forms;
    using System.IO;
   
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;

    using global::USBDataMover.DialogAndMessageBox;

    using global::USBDataMover.Service;


    /// <summary>
    /// Class ConfirmFileReplaceAction file
    /// </summary>
    class ConfirmFileReplaceAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        /// <summary>
        /// Fixed at construction and passed on to the new workspace and to the view page builder.
        /// </summary>
        private readonly IWorkContext m_workContext;

        private DeckWorkspaceBuilder m_builder;
        
        private ConfirmFileReplaceWorkSpace m_confirmFileReplaceWorkSpace;

        /// <summary>
        /// Constructor ConfirmFileReplaceAction
        /// </summary>
        public ConfirmFileReplaceAction(IWorkContext workContext)
            :
            this(workContext, null)
        { }

        /// <summary>
        /// Constructor for Dual constructor to allow passing in the popup for reuse.
        /// </summary>
        /// <param name="workContext">IWorkContext</param>
        /// <param name="popup">ConfirmFileReplaceWorkSpace</param>
        public ConfirmFileReplaceAction(IWorkContext workContext, ConfirmFileReplaceWorkSpace popup)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            // May be null, in which case Execute creates the workspace itself.
            m_confirmFileReplaceWorkSpace = popup;
        }

        /// <summary>
        /// Fumction Execute
        /// </summary>
        public override void Execute()
        {
            // Rebuilt on each call because Execute sets the builder back to null at its end.
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")),
                                                     false, false);
            }

            if (m_confirmFileReplaceWorkSpace == null)
            {
               
                // KeyPreview and the view registration apply only to a workspace built here; a
                // supplied workspace is shown as it was handed in. No title text is set for this
                // popup.
                m_confirmFileReplaceWorkSpace = new ConfirmFileReplaceWorkSpace(this.WorkContext, m_builder);
                m_confirmFileReplaceWorkSpace.KeyPreview = true;


                // The page gets view ID 1 and this workspace's own ZoneActivationManager, so the
                // registration belongs to this workspace instance only.
                m_confirmFileReplaceWorkSpace.WorkspaceRoot.ViewRegistration.Add(
                    new NavigableZonePageBuilder<ConfirmFileReplaceView>(m_workContext,
                                                           new ViewID(typeof(ConfirmFileReplaceView), 1),
                                                           m_confirmFileReplaceWorkSpace.WorkspaceRoot.ZoneActivationManager,
                                                           1),
                    new ViewInfo(" Confirm File Replace View", string.Empty));

              
            }

            // After the dialog call returns, the workspace is disposed and both fields are
            // cleared, so ConfirmFileReplaceWs reads null until it is set again.
            DlgBox.ShowDialog(m_confirmFileReplaceWorkSpace);
            ((IDisposable)m_confirmFileReplaceWorkSpace).Dispose();
            m_confirmFileReplaceWorkSpace = null;
            m_builder = null;
        }
      
        #region Public Property
        /// <summary>
        /// Property ConfirmFileReplaceWs
        /// </summary>
        public ConfirmFileReplaceWorkSpace ConfirmFileReplaceWs
        {
            get
            {
                return m_confirmFileReplaceWorkSpace;
            }
            set
            {
                m_confirmFileReplaceWorkSpace = value;
            }
        }

        /// <summary>
        /// Property WorkContext represting IWorkContext object
        /// </summary>
        public IWorkContext WorkContext
        {
            get
            {
                return m_workContext;
            }
        }
        #endregion
    }

}
