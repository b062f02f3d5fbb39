/*
 * Contract for a selectable layer that holds a replaceable OlmFiberSection.
 */
namespace Ralsanex.Renderer.Olm.Interfaces
{
    using Ralsanex.Olm;
    using Ralsanex.Renderer.Interfaces;

    internal interface IFiberSection : ISelectable
    {
        OlmFiberSection FiberSection { get; set; }
    }
}
