using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ralsanex.Kernos.UI.WinForms
{
    /// <summary>
    /// Replacement for the MS StatusBarPanel, which has old, legacy width restrictions and 
    /// was a clone of the MS ToolStripStatusLabel with width restrictions.
    /// </summary>
    [ToolStripItemDesignerAvailability(ToolStripItemDesignerAvailability.StatusStrip)]
    public class XStatusLabel : ToolStripStatusLabel
    {
        public XStatusLabel()
            : base()
        {
            // Width does not follow the text. It is set by the caller or by
            // XStatusBar.LayoutItems.
            this.Spring = false;
            this.AutoSize = false;
            this.Font = RalsanexFonts.CreateDefault(RalsanexFonts.StatusBarSize);
        }
    }
}
