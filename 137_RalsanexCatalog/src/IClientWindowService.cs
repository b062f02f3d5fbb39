using System;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Defines methods to manage windows.
    /// </summary>
    public interface IClientWindowService
    {
        /// <summary>
        /// Define if the window service support keypad navigation;
        /// If set to false, even if the device support it, the windows won't response to keypad event.
        /// </summary>
        Boolean SupportsKeypadNavigation { get; }
        /// <summary>
        /// The Zone Activation Manager implementation object;
        /// This Object must be a singleton.
        /// </summary>
        Object ZoneActivationManager { get; }
        
        /// <summary>
        /// Shows the application window
        /// </summary>
        void ShowApplication();
        /// <summary>
        /// Creates a new window options collection using default options.
        /// </summary>
        IClientWindowOptions CreateDefaultWindowOptions();
        /// <summary>
        /// Creates a new window and initializes content, for non modal window.
        /// </summary>
        /// <param name="id">The window unique id.</param>
        /// <param name="content">The window content.</param>
        /// <param name="options">The window options.</param>
        IClientWindow CreateWindow(Object id, Object content, IClientWindowOptions options);
        /// <summary>
        /// Closes a non-modal window identified by its id.
        /// </summary>
        /// <param name="id">The window unique id.</param>
        /// <param name="cancel">Whether to ask the window to cancel itself.</param>
        /// <returns>False if close was canceled with window option indicating cancellation capacity.</returns>
        Boolean CloseWindow(Object id, Boolean cancel);
        /// <summary>
        /// Indicates if the window is opened or not.
        /// </summary>
        /// <param name="id">The window unique id.</param>
        Boolean IsWindowOpened(Object id);
        
        /// <summary>
        /// Displays a message box.
        /// </summary>
        /// <param name="text">Content text.</param>
        /// <param name="title">Content title.</param>
        /// <param name="subtitle">Content subtitle.</param>
        /// <param name="options">Content options.</param>
        /// <returns>The message result.</returns>
        MessageBoxResult ShowMessage(String text, String title, String subtitle, MessageBoxOptions options);

        /// <summary>
        /// Returns the view workspace overlap size.
        /// </summary>
        Object ViewWorkspaceOverlapSize { get; }
    }
}
