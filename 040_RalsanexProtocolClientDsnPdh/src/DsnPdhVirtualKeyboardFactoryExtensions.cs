using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Extension method on the virtual keyboard factory that builds the DSn/PDH channel number
    /// keypad dialog manager.
    /// </summary>
    internal static class DsnPdhVirtualKeyboardFactoryExtensions
    {
        /// <summary>
        /// The factory argument is not used; each call returns a new manager, whose settings take
        /// the position utility (and with it the mask) before the dialog is shown.
        /// </summary>
        public static IConfigurableTextInputManager<IDsnPdhTextInputSettings> CreateDsnPdhNumberTextInputManager(this IVirtualKeyboardFactory virtualKeyboardFactory, TextInputValidationMethod textInputValidationMethod)
        {
            return new DsnPdhTextInputManager(textInputValidationMethod);
        }
    }
}
