/*
 * Parameterless void handler signature; no click position or button is passed.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  public delegate void LinkViewMouseClick();
}
