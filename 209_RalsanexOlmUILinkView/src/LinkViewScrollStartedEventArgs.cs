/*
 * Parameterless void handler signature; listeners get no scroll details with it.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  public delegate void LinkViewScrollStartedEventHandler();
}
