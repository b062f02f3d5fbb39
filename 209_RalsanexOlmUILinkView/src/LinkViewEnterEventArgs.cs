/*
 * Parameterless void handler signature; listeners receive no event data at all.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  public delegate void LinkViewEnterHandler();
}
