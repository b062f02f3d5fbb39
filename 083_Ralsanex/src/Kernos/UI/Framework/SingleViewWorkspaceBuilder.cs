using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Builder of a workspace that shows one view at a time; with rememberSelectedView the view
    /// last shown is shown again the next time a workspace is built.
    /// </summary>
    public abstract class SingleViewWorkspaceBuilder : UserControlWorkspaceBuilder
    {
        private readonly bool m_rememberSelectedView;

        protected SingleViewWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, object viewTag)
            : base(ID, keepAlive, viewTag)
        {
            m_rememberSelectedView = rememberSelectedView;
        }

        protected SingleViewWorkspaceBuilder(ViewID ID, bool keepAlive, bool rememberSelectedView, object viewTag, BorderStyle borderStyle)
            : base(ID, keepAlive, viewTag, borderStyle)
        {
            m_rememberSelectedView = rememberSelectedView;
        }

        public bool RememberSelectedView
        {
            get { return m_rememberSelectedView; }
        }

        internal ViewID SelectedView { get; set; }
    }
}
