using System;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// EventArgs for MenuItem events
    /// </summary>
    public class MenuItemEventArgs : EventArgs
    {
        private readonly MenuItem m_clickedMenuItem;

        /// <summary>
        /// The clicked MenuItem
        /// </summary>
        public MenuItem MenuItem
        {
            get { return m_clickedMenuItem; }
        }

        /// <summary>
        /// The item is stored as given; null is not rejected.
        /// </summary>
        public MenuItemEventArgs(MenuItem clickedMenuItem)
        {
            m_clickedMenuItem = clickedMenuItem;
        }
    }

}
