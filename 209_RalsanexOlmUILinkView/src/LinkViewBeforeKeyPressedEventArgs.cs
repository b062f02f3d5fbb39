/*
 * Handler signature that receives a LinkViewBeforeKeyPressedEventArgs and returns nothing.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  public delegate void LinkViewBeforeKeyPressedHandler(LinkViewBeforeKeyPressedEventArgs e);
}
