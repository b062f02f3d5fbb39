/*
 * Extends the element builder with retrieval of the built LinkElementControl.
 */
namespace Ralsanex.Olm.UI.LinkView
{
  internal interface ILinkElementBuilder : IElementBuilder
  {
    LinkElementControl GetLinkElement();
  }
}
