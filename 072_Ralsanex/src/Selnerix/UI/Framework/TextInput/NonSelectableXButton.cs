using Ralsanex.Selnerix.Windows.Controls;

namespace Ralsanex.Selnerix.UI.Framework.TextInput
{
    /// <summary>
    /// An XButton that cannot be selected with the keyboard.
    /// </summary>
    public class NonSelectableXButton : XButton
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public NonSelectableXButton()
        {
            // Clearing Selectable keeps the button from taking focus when used from the keyboard,
            // so focus stays on the control being edited.
            Font = RalsanexFont.Tahoma9Regular;

            // Make it non selectable with the keyboard ...
            SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
        }
    }
}
