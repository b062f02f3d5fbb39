/*
 * Handler signature that receives a LinkViewKeyPressedEventArgs and returns nothing.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  public delegate void LinkViewKeyPressedHandler(LinkViewKeyPressedEventArgs e);
}
