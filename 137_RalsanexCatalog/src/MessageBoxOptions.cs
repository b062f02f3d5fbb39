namespace Ralsanex.Catalog
{
    /// <summary>
    /// Represents message box display options.
    /// </summary>
    public class MessageBoxOptions
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxOptions"/> class.
        /// </summary>
        public MessageBoxOptions()
            : this(WindowButtons.OK, WindowIcon.None, null, null, null, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxOptions"/> class.
        /// </summary>
        /// <param name="buttons">The buttons displayed.</param>
        public MessageBoxOptions(WindowButtons buttons)
            : this(buttons, WindowIcon.None, null, null, null, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxOptions"/> class.
        /// </summary>
        /// <param name="buttons">The buttons displayed.</param>
        /// <param name="icon">The displayed icon.</param>
        public MessageBoxOptions(WindowButtons buttons, WindowIcon icon)
            : this(buttons, icon, null, null, null, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxOptions"/> class.
        /// </summary>
        /// <param name="buttons">The buttons displayed.</param>
        /// <param name="icon">The displayed icon.</param>
        /// <param name="btn1Text">The first button text.</param>
        /// <param name="btn2Text">The second button text.</param>
        /// <param name="btn3Text">The third button text.</param>
        public MessageBoxOptions(WindowButtons buttons, WindowIcon icon, string btn1Text, string btn2Text, string btn3Text)
            : this(buttons, icon, btn1Text, btn2Text, btn3Text, false, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageBoxOptions"/> class.
        /// </summary>
        /// <param name="buttons">The buttons displayed.</param>
        /// <param name="icon">The displayed icon.</param>
        /// <param name="dontShowAgainVisible">A value indicating whether the message box will display "don't show again" option.</param>
        public MessageBoxOptions(WindowButtons buttons, WindowIcon icon, string btn1Text, string btn2Text, string btn3Text, bool dontShowAgainVisible,
            bool dontShowAgainByDefault)
        {
            // Button texts may be null; what a null text means is left to the window service.
            this.Buttons = buttons;
            this.Icon = icon;
            this.Button1Text = btn1Text;
            this.Button2Text = btn2Text;
            this.Button3Text = btn3Text;
            this.DontShowAgainVisible = dontShowAgainVisible;
            this.DontShowAgainByDefault = dontShowAgainByDefault;
        }

        /// <summary>
        /// Buttons, icon and texts remain settable after construction.
        /// </summary>
        public WindowButtons Buttons { get; set; }

        public WindowIcon Icon { get; set; }

        public string Button1Text { get; set; }

        public string Button2Text { get; set; }

        public string Button3Text { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the message box dialog will display the "show message next time" checkbox.
        /// </summary>
        public bool DontShowAgainVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the "show message next time" checkbox will be checked or unchecked by default.
        /// </summary>
        public bool DontShowAgainByDefault { get; set; }
    }
}
