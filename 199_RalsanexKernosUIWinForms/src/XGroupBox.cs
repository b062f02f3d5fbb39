/*
 * Group box whose constructor replaces the inherited font with the shared default font.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
    public class XGroupBox : System.Windows.Forms.GroupBox
    {
        public XGroupBox()
        {
            Font = RalsanexFonts.CreateDefault();
        }
    }
}
