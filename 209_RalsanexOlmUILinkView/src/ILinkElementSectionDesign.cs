/*
 * Single-method contract for redrawing one section of a link element.
 */
namespace Ralsanex.Olm.UI.LinkView
{
    internal interface ILinkElementSectionDesign
    {
        void Design();
    }
}
