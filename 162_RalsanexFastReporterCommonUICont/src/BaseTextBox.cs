using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// The text box the program's dialogs place (a plain Windows Forms text box).
    /// </summary>
    public class BaseTextBox : TextBox
    {
    }
}
