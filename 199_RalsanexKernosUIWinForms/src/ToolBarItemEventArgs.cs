using System;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// EventArgs for ToolBarItem events
    /// </summary>
    public class ToolBarItemEventArgs : EventArgs
    {
        private readonly ToolBarItem m_toolBarItem;

        /// <summary>
        /// The clicked ToolBarItem
        /// </summary>
        public ToolBarItem ToolBarItem
        {
            get { return m_toolBarItem; }
        }

        public ToolBarItemEventArgs(ToolBarItem toolBarItem)
        {
            m_toolBarItem = toolBarItem;
        }
    }
}
