namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// View info of a tab: its title, whether the tab can be chosen, and its order on the tab bar
    /// (lower first; equal orders keep their registration order).
    /// </summary>
    public class TabViewInfo : ViewInfo
    {
        private bool m_enabled;
        private int m_priorityOrder;

        public TabViewInfo()
            : this(string.Empty, string.Empty, true, 0)
        {
        }

        public TabViewInfo(string title, string description)
            : this(title, description, true, 0)
        {
        }

        public TabViewInfo(string title, string description, int priorityOrder)
            : this(title, description, true, priorityOrder)
        {
        }

        public TabViewInfo(string title, string description, bool enabled, int priorityOrder)
            : base(title, description)
        {
            m_enabled = enabled;
            m_priorityOrder = priorityOrder;
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }

        public int PriorityOrder
        {
            get { return m_priorityOrder; }
        }

        public override void CopyTo(out IViewInfo destination)
        {
            destination = new TabViewInfo(Title, Description, Enabled, PriorityOrder);
        }
    }
}
