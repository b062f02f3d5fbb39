namespace Ralsanex.Catalog
{
    /// <summary>
    /// A default message box.
    /// </summary>
    public static class MessageBox
    {
        /// <summary>
        /// Gets or sets the default message box title.
        /// </summary>
        public static string DefaultTitle { get; set; }

        /// <summary>
        /// Whether message windows take keypad navigation (the CUIF shell, 138, sets it from the platform).
        /// </summary>
        public static bool EnabledKeypadNavigation { get; set; }

        /// <summary>
        /// Displays a message box that has a message and returns a result.
        /// </summary>
        /// <param name="text">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <returns>A <see cref="MessageBoxResult"/> value that specifies which message box button is clicked by the user.</returns>
        public static MessageBoxResult Show(string text)
        {
            // Passing a null title makes the final overload use DefaultTitle.
            return Show(text, null, null, new MessageBoxOptions(WindowButtons.OK));
        }

        /// <summary>
        /// Displays a message box in front of the specified window and returns a result. The message box displays a message and title.
        /// </summary>
        /// <param name="text">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="title">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <returns>A <see cref="MessageBoxResult"/> value that specifies which message box button is clicked by the user.</returns>
        public static MessageBoxResult Show(string text, string title)
        {
            return Show(text, title, null, new MessageBoxOptions(WindowButtons.OK));
        }

        /// <summary>
        /// Displays a message box in front of the specified window and returns a result. The message box displays a message, title and sub title.
        /// </summary>
        /// <param name="text">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="title">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <param name="subtitle">A <see cref="T:System.String"/> that specifies the sub title.</param>
        /// <returns>A <see cref="MessageBoxResult"/> value that specifies which message box button is clicked by the user.</returns>
        public static MessageBoxResult Show(string text, string title, string subtitle)
        {
            return Show(text, title, subtitle, new MessageBoxOptions(WindowButtons.OK));
        }

        /// <summary>
        /// Displays a message box in front of the specified window and returns a result. The message box displays a message, title, buttons and displayed sub title.
        /// </summary>
        /// <param name="text">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="title">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <param name="subtitle">A <see cref="T:System.String"/> that specifies the sub title to display.</param>
        /// <param name="buttons">A <see cref="WindowButtons"/> value that specifies which button(s) to display.</param>
        /// <param name="icon">A <see cref="WindowIcon"/> value that specifies the icon to display.</param>
        /// <returns>A <see cref="MessageBoxResult"/> value that specifies which message box button is clicked by the user.</returns>
        public static MessageBoxResult Show(string text, string title, string subtitle, WindowButtons buttons, WindowIcon icon)
        {
            return Show(text, title, subtitle, new MessageBoxOptions(buttons, icon));
        }

        public static MessageBoxResult Show(string text, string title, WindowButtons buttons, WindowIcon icon)
        {
            // Unlike the other overloads, the subtitle here is an empty string rather than null.
            return Show(text, title, string.Empty, new MessageBoxOptions(buttons, icon));
        }
        /// <summary>
        /// Displays a message box in front of the specified window and returns a result. The message box displays a message, title, buttons, icon and "don't ask me again" options.
        /// </summary>
        /// <param name="text">A <see cref="T:System.String"/> that specifies the text to display.</param>
        /// <param name="title">A <see cref="T:System.String"/> that specifies the title bar caption to display.</param>
        /// <param name="subtitle">A <see cref="T:System.String"/> that specifies the subtitle to display.</param>
        /// <param name="options">A <see cref="MessageBoxOptions"/> object that specifies the message box options.</param>
        /// <returns>A <see cref="MessageBoxResult"/> value that specifies which message box button is clicked by the user.</returns>
        public static MessageBoxResult Show(string text, string title, string subtitle, MessageBoxOptions options)
        {
            // When no window service is registered, nothing is shown and a default
            // MessageBoxResult is returned without error.
            var clientWindowService = Context.Get<IClientWindowService>();
            if (clientWindowService != null)
            {
                // A null title falls back to DefaultTitle, and null options fall back to a single
                // OK button with no icon.
                return clientWindowService.ShowMessage(text, title ?? DefaultTitle, subtitle, options ?? new MessageBoxOptions());
            }

            return new MessageBoxResult();
        }
    }
}
