/*
 * Parameterless handler signature that returns nothing and carries no event data.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  public delegate void LinkViewDeleteKeyPressHandler();
}
