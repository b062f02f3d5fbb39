/*
 * Panel with a transparent background, so the parent's painted gradient shows through it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Ralsanex.Kernos.UI.WinForms {

  public class SidePanel : Panel {

    public SidePanel() {
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      UpdateStyles();
      BackColor = Color.Transparent;
    }

  }

}
