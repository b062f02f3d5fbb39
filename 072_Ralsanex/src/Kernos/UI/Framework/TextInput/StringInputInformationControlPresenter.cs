/*
 * Writes the settings' maximum character count, as text, into the information control once at
 * construction; it keeps no reference to either object.
 */
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Kernos.UI.Framework.TextInput
{
    public class StringInputInformationControlPresenter
    {
        public StringInputInformationControlPresenter(MaxCharInputInformationControl maxCharInputInformationControl, IMaskStringTextInputSettings maskStringTextInputSettings)
        {
            maxCharInputInformationControl.MaxChar = maskStringTextInputSettings.MaxChar.ToString();
        }
    }
}
