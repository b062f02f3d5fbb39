namespace USBDataMover.Copy
{
    using System;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.UI.Framework;

    using global::USBDataMover.DialogAndMessageBox;

    /// <summary>
    /// Action of the Copy menu item: shows the copy dialog (CopyWorkSpace with the CopyView),
    /// which copies the selected source folders to the chosen removable medium and closes itself
    /// when done.
    /// </summary>
    class CopyAction : Ralsanex.Kernos.Framework.Core.Action, IContextualObject
    {
        private readonly IWorkContext m_workContext;

        private DeckWorkspaceBuilder m_builder;

        private CopyWorkSpace m_copyWorkSpace;

        public CopyAction(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, "workContext");
            m_workContext = workContext;
        }

        public override void Execute()
        {
            // As in the other actions, the builder and workspace are built for each Execute and
            // dropped after the dialog.
            m_builder = new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
            m_copyWorkSpace = new CopyWorkSpace(m_workContext, m_builder);
            m_copyWorkSpace.KeyPreview = true;
            m_copyWorkSpace.WorkspaceRoot.ViewRegistration.Add(
                new NavigableZonePageBuilder<CopyView>(m_workContext,
                                                       new ViewID(typeof(CopyView), 1),
                                                       m_copyWorkSpace.WorkspaceRoot.ZoneActivationManager,
                                                       1),
                new ViewInfo(" Copy View", string.Empty));
            m_copyWorkSpace.Text = Properties.Resources.Copy;

            DlgBox.ShowDialog(m_copyWorkSpace);
            ((IDisposable)m_copyWorkSpace).Dispose();
            m_copyWorkSpace = null;
            m_builder = null;
        }

        public IWorkContext WorkContext
        {
            get
            {
                return m_workContext;
            }
        }
    }
}
