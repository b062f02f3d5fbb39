/*
 * Typed count element: a raw long count with its label.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public interface ICountModelElementTyped : IModelElement
    {
        long Count { get; }
        string CountLabel { get; }
    }
}
