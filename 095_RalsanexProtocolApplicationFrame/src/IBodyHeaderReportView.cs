/*
 * View content with a single getter-only text item, ReportHeaderName.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IBodyHeaderReportView : IApplicationViewContent
    {
        ITextViewItem ReportHeaderName { get; }
    }
}
