/*
 * View content with a getter-only text item and a getter-only date-time item; callers use the
 * items but cannot replace them.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IBodyFooterReportView : IApplicationViewContent
    {
        ITextViewItem ReportFileName { get; }

        IDateTimeViewItem ReportDate { get; }
    }
}
