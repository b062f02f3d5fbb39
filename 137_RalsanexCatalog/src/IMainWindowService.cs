using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Delegate for message observers.
    /// </summary>
    /// <param name="hWnd">window handle</param>
    /// <param name="msg">message ID</param>
    /// <param name="wparam">message's wParam field</param>
    /// <param name="lparam">message's lParam field</param>
    public delegate void MainWindowMessageDelegate(IntPtr hWnd, int msg, IntPtr wparam, IntPtr lparam);

    /// <summary>
    /// Defines methods to handle the main window.
    /// </summary>
    public interface IMainWindowService
    {
        /// <summary>
        /// Hides main window and all of its children.
        /// </summary>
        void Close();

        /// <summary>
        /// Indicates whether the main window or one of its children is foreground window.
        /// </summary>
        bool IsForegroundWindow();

        /// <summary>
        /// Sets a message handler to be executed for specified message and before main window default procedure.
        /// </summary>
        /// <param name="msg">Messsage Id</param>
        /// <param name="msgHandler">Message's delegate</param>
        void AddMessageObserver(int msg, MainWindowMessageDelegate msgHandler);

        /// <summary>
        /// Removes a message handler previously added to the message observers list.
        /// </summary>
        /// <param name="msg">Messsage Id</param>
        /// <param name="msgHandler">Message's delegate</param>
        void RemoveMessageObserver(int msg, MainWindowMessageDelegate msgHandler);

        /// <summary>
        /// An event handler which is raised when key is pressed.
        /// </summary>
        event EventHandler KeyDown;
        
        /// <summary>
        /// An event handler which is raised when key is released.
        /// </summary>
        event EventHandler KeyUp;

        /// <summary>
        ///  An event handler which is raised when hotkey is pressed.
        /// </summary>
        event Action<Int32> HotKeyPressed;
    }
}
