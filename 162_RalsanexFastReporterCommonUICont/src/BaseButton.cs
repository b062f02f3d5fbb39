using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// The button the program's dialogs place (a plain Windows Forms button).
    /// </summary>
    public class BaseButton : Button
    {
    }
}
