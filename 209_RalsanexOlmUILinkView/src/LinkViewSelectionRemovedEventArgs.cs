/*
 * Parameterless void handler signature; no removed selection is passed to listeners.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  public delegate void LinkViewSelectionRemovedHandler();
}
