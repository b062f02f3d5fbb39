/*
 * Declares the handler signature for menu item click events.
 */
using System.Windows.Forms;

namespace Ralsanex.Kernos.UI.WinForms
{
  public delegate void MenuItemClickedHandler(object sender, MenuItemEventArgs e);
}
