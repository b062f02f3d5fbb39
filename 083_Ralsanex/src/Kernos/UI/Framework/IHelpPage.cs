/*
 * A help page, displayed by passing a Windows Forms control to Show.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IHelpPage
    {
        void Show( Control control );
    }
}
