/*
 * Opens the Move popup as a framework action. Execute creates the builder and a MoveWorkSpace only
 * when none is held, registers one MoveView page, sets the title from resources, and passes the
 * workspace to DlgBox.ShowDialog. Afterwards it disposes the workspace and nulls both fields, so a
 * workspace supplied through the constructor or MoveWs serves one Execute call and each later call
 * builds a new one.
 */
namespace USBDataMover.Move
{
    using System;
    using System.Windows.Forms;
   
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;

    using global::USBDataMover.DialogAndMessageBox;

    using global::USBDataMover.Service;


    /// <summary>
    /// Class MoveAction file
    /// </summary>
    class MoveAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        private readonly IWorkContext m_workContext;

        private DeckWorkspaceBuilder m_builder;
        
        /// <summary>
        /// Null unless supplied; always null again after Execute finishes.
        /// </summary>
        private MoveWorkSpace m_moveWorkSpace;

        /// <summary>
        /// Constructor MoveAction
        /// </summary>
        public MoveAction(IWorkContext workContext)
            :
            this(workContext, null)
        { }

        /// <summary>
        /// Constructor for Dual constructor to allow passing in the popup for reuse.
        /// </summary>
        /// <param name="workContext">IWorkContext</param>
        /// <param name="popup">MoveWorkSpace</param>
        public MoveAction(IWorkContext workContext, MoveWorkSpace popup)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
            m_moveWorkSpace = popup;
        }

        /// <summary>
        /// Fumction Execute
        /// </summary>
        public override void Execute()
        {
            // The builder is recreated per call because it is cleared at the end of Execute.
            if (m_builder == null)
            {
                m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")),
                                                     false, false);
            }

            if (m_moveWorkSpace == null)
            {
               
                // Only a workspace created here gets KeyPreview, the MoveView page and the
                // resource title; a supplied one is shown without these steps.
                m_moveWorkSpace = new MoveWorkSpace(this.WorkContext, m_builder);
                m_moveWorkSpace.KeyPreview = true;


                // View ID 1 and the workspace's own ZoneActivationManager bind this page to this
                // workspace instance.
                m_moveWorkSpace.WorkspaceRoot.ViewRegistration.Add(
                    new NavigableZonePageBuilder<MoveView>(m_workContext,
                                                           new ViewID(typeof(MoveView), 1),
                                                           m_moveWorkSpace.WorkspaceRoot.ZoneActivationManager,
                                                           1),
                    new ViewInfo(" Move View", string.Empty));

                m_moveWorkSpace.Text = Properties.Resources.Move;
            }

            // Dispose and the two null assignments run after the dialog call returns, so the same
            // workspace is never shown twice.
            DlgBox.ShowDialog(m_moveWorkSpace);
            ((IDisposable)m_moveWorkSpace).Dispose();
            m_moveWorkSpace = null;
            m_builder = null;
        }
      
        #region Public Property
        /// <summary>
        /// Property MoveWs
        /// </summary>
        public MoveWorkSpace MoveWs
        {
            get
            {
                return m_moveWorkSpace;
            }
            // A value set here is shown and disposed by the next Execute call.
            set
            {
                m_moveWorkSpace = value;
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
