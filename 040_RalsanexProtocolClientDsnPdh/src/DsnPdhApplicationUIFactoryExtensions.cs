/*
 * Extension that builds a list view item by wrapping a GridValueButton in
 * E0Ds0GridValueButtonListViewItem; the factory argument itself is not used.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
  using Application.FrameworkTypes;
  using Application.UI;

  public static class DsnPdhApplicationUIFactoryExtensions
  {
    public static IListViewItem CreateGridValueButtonListViewItem(this IApplicationUIFactory applicationUIFactory,
      GridValueButton button)
    {
      return new E0Ds0GridValueButtonListViewItem(button);
    }
  }
}
