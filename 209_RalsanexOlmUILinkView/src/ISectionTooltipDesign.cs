/*
 * Contract for showing a section's tooltip from the data of a mouse event.
 */
using System.Windows.Forms;

namespace Ralsanex.Olm.UI.LinkView
{
  internal interface ISectionTooltipDesign
  {
    void DisplayToolTip(MouseEventArgs e);
  }
}
