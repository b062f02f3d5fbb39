/*
 * Identifies which menu changed and which item within it, both fixed when the arguments are
 * created.
 */
using System;

namespace Ralsanex.Catalog
{
  [Serializable]
  public class MenuChangedEventArgs : EventArgs
  {
    public MenuChangedEventArgs(Menu menu,
      MenuItem menuItem)
    {
      Menu = menu;
      MenuItem = menuItem;
    }

    public Menu Menu { get; private set; }
    public MenuItem MenuItem { get; private set; }
  }
}
