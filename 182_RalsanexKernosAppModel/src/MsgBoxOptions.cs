/*
 * Holds the settings for one message box: the button set, the icon, which result counts as the
 * default, optional texts for up to three buttons, and whether a don't-show-again checkbox is
 * shown and starts checked. All the constructors end in the three-argument one, which works out a
 * default result from the button set when it is given WindowResult.None. Each static preset is a
 * single shared mutable instance, so setting a property on one, such as Warning, changes it for
 * every later user of that preset.
 */
namespace Ralsanex.Kernos.AppModel
{
    public class MsgBoxOptions
    {
        private WindowButtons _buttons;
        private WindowIcon _icon;
        private string _button1Text;
        private string _button2Text;
        private string _button3Text;
        private bool _dontShowAgainVisible;
        private bool _dontShowAgainByDefault;
        /// <summary>
        /// Error passes OK explicitly. The other presets pass no default and get OK from the switch
        /// below, because they all use WindowButtons.OK.
        /// </summary>
        public static readonly MsgBoxOptions Error = new MsgBoxOptions(WindowButtons.OK, WindowIcon.Error, WindowResult.OK);
        public static readonly MsgBoxOptions Warning = new MsgBoxOptions(WindowButtons.OK, WindowIcon.Warning);
        public static readonly MsgBoxOptions Info = new MsgBoxOptions(WindowButtons.OK, WindowIcon.Information);
        public static readonly MsgBoxOptions Pass = new MsgBoxOptions(WindowButtons.OK, WindowIcon.Pass);
        public static readonly MsgBoxOptions Fail = new MsgBoxOptions(WindowButtons.OK, WindowIcon.Fail);
        public MsgBoxOptions()
            : this(WindowButtons.OK, WindowIcon.None, WindowResult.OK)
        {
        }
        /// <summary>
        /// Passes WindowResult.None, so the default result is derived from the button set.
        /// </summary>
        public MsgBoxOptions(WindowButtons buttons, WindowIcon icon)
            : this(buttons, icon, WindowResult.None)
        {
        }
        private WindowResult _defaultResult = WindowResult.Cancel;
        public MsgBoxOptions(WindowButtons buttons, WindowIcon icon, WindowResult defaultResult)
        {
            _buttons = buttons;
            _icon = icon;
            _defaultResult = defaultResult;
            // Only None starts the derivation. Any other value is kept as given, even if none of
            // the chosen buttons produces it.
            if (defaultResult == WindowResult.None)
            {
                // Determine default result based on buttons
                switch (buttons)
                {
                    case WindowButtons.OK:
                        _defaultResult = WindowResult.OK;
                        break;
                    // Question-style sets default to the negative answer, e.g. YesNo gives No.
                    case WindowButtons.SaveQuestionEx:
                    case WindowButtons.YesNo:
                    case WindowButtons.OverwriteOrCancelQuestion:
                        _defaultResult = WindowResult.No;
                        break;
                    case WindowButtons.AbortRetryIgnore:
                        _defaultResult = WindowResult.Abort;
                        break;
                    case WindowButtons.YesNoCancel:
                    case WindowButtons.RetryCancel:
                    case WindowButtons.SaveQuestionExCancel:
                    // Any button set not listed above also gets Cancel.
                    default:
                        _defaultResult = WindowResult.Cancel;
                        break;
                }
            }
        }
        public WindowButtons Buttons
        {
            get
            {
                return _buttons;
            }
            set
            {
                _buttons = value;
            }
        }
        public WindowIcon Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
            }
        }
        public WindowResult DefaultResult
        {
            get
            {
                return _defaultResult;
            }
            set
            {
                _defaultResult = value;
            }
        }
        public string Button1Text
        {
            get
            {
                return _button1Text;
            }
            set
            {
                _button1Text = value;
            }
        }
        public string Button2Text
        {
            get
            {
                return _button2Text;
            }
            set
            {
                _button2Text = value;
            }
        }
        public string Button3Text
        {
            get
            {
                return _button3Text;
            }
            set
            {
                _button3Text = value;
            }
        }
        public bool DontShowAgainVisible
        {
            get
            {
                return _dontShowAgainVisible;
            }
            set
            {
                _dontShowAgainVisible = value;
            }
        }
        public bool DontShowAgainByDefault
        {
            get
            {
                return _dontShowAgainByDefault;
            }
            set
            {
                _dontShowAgainByDefault = value;
            }
        }
    }
}
