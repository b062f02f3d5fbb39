namespace Ralsanex.Protocol.Application.FrameworkTypes
{
    /// <summary>
    /// Base of every view a presenter drives: pages, controls, forms and report sections.
    /// </summary>
    public interface IApplicationViewContent
    {
    }
}
