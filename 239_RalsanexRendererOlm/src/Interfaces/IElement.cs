/*
 * Contracts for selectable link element layers: IElement exposes the element's position, and
 * IElement<T> adds access to the typed link element.
 */
namespace Ralsanex.Renderer.Olm.Interfaces
{
    using Ralsanex.Olm;
    using Ralsanex.Renderer.Interfaces;
    using Ralsanex.Renderer.Olm.Models;

    internal interface IElement : ISelectable
    {
        LinkElementPosition Position { get; }
    }

    internal interface IElement<T> : IElement, ISelectable
        where T : BaseLinkElement
    {
        T Element { get; set; }
    }
}
