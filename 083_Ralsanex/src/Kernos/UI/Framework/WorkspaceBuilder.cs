namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Builder of a workspace. The workspace controller that holds the views registered in the
    /// workspace attaches itself here, so every workspace the builder creates shows those views.
    /// </summary>
    public abstract class WorkspaceBuilder : ViewBuilder
    {
        private IWorkspaceController m_controller;

        protected WorkspaceBuilder(ViewID ID)
            : base(ID)
        {
        }

        protected WorkspaceBuilder(ViewID ID, bool keepAlive)
            : base(ID, keepAlive)
        {
        }

        protected WorkspaceBuilder(ViewID ID, bool keepAlive, object viewTag)
            : base(ID, keepAlive, viewTag)
        {
        }

        public IWorkspaceController Controller
        {
            get { return m_controller; }
            internal set { m_controller = value; }
        }
    }
}
