/*
 * Holds the main form's size, opening window state, title bar style and status bar style. Callers
 * can only read them; only derived classes can assign them, through protected setters.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Ralsanex.Kernos.UI.Framework.Configuration
{
    /// <summary>
    /// A subclass that assigns nothing leaves each value at its default: an empty Size and the
    /// zero-valued member of each enum.
    /// </summary>
    public abstract class MainFormConfiguration : IMainFormConfiguration
    {
        private Size m_size;
        private MainFormTitleBarStyle m_titleBarStyle;
        private FormWindowState m_initialMainFormWindowState;
        private MainFormStatusBarStyle m_statusBarStyle;

        public Size Size
        {
            get { return m_size; }
            protected set { m_size = value; }
        }
        public FormWindowState InitialMainFormWindowState
        {
            get { return m_initialMainFormWindowState; }
            protected set { m_initialMainFormWindowState = value; }
        }
        public MainFormTitleBarStyle TitleBarStyle
        {
            get { return m_titleBarStyle; }
            protected set { m_titleBarStyle = value; }
        }
        public MainFormStatusBarStyle StatusBarStyle
        {
            get { return m_statusBarStyle; }
            protected set { m_statusBarStyle = value; }
        }
    }
}
