/*
 * Counter element whose count is text, produced by a settable long formatter.
 */
namespace Ralsanex.Protocol.Design.Presentation
{
    public interface ICounterModelElement : IModelElement
    {
        string Count { get; }
        string CountLabel { get; }
        IValueFormatter< long > CountFormatter { get; set; }
    }
}
