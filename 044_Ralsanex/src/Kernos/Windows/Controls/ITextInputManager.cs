using System.Windows.Forms;

namespace Ralsanex.Kernos.Windows.Controls
{
    /// <summary>
    /// Manages a modal dialog box for the input of formatted text, e.g. a touch keypad; a control
    /// seeds it with Text, shows it, and reads Text back.
    /// </summary>
    public interface ITextInputManager
    {
        /// <summary> Text edited by the dialog. </summary>
        string Text { get; set; }

        /// <summary> Shows the dialog modally and returns how it was closed. </summary>
        DialogResult ShowDialog(IWin32Window owner);
    }
}
