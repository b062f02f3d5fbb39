/*
 * View content with a single getter-only text item named Type.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ITestApplicationTypeReportView : IApplicationViewContent
    {
        ITextViewItem Type { get; }
    }
}
