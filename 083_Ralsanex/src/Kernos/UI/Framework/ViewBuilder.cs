using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Base of every builder: the view's ID, whether the view is kept when hidden, and the tag
    /// handed to the view when it is created.
    /// </summary>
    public abstract class ViewBuilder : IViewBuilder
    {
        private readonly ViewID m_viewID;
        private bool m_keepAlive;
        private readonly object m_viewTag;

        protected ViewBuilder(ViewID ID)
            : this(ID, false, null)
        {
        }

        protected ViewBuilder(ViewID ID, bool keepAlive)
            : this(ID, keepAlive, null)
        {
        }

        protected ViewBuilder(ViewID ID, bool keepAlive, object viewTag)
        {
            Guard.ThrowIfParamNull(ID, "ID");
            m_viewID = ID;
            m_keepAlive = keepAlive;
            m_viewTag = viewTag;
        }

        public ViewID ViewID
        {
            get { return m_viewID; }
        }

        public bool KeepAlive
        {
            get { return m_keepAlive; }
            // A view can ask to be kept alive once built (the OLM application's element and measurement info views, 064).
            set { m_keepAlive = value; }
        }

        public object ViewTag
        {
            get { return m_viewTag; }
        }

        public abstract T CreateView<T>() where T : class;
    }
}
