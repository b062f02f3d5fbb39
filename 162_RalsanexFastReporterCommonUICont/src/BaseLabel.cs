using System.Windows.Forms;

namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// The label the program's dialogs place (a plain Windows Forms label).
    /// </summary>
    public class BaseLabel : Label
    {
    }
}
