/*
 * View content with two getter-only text items and one getter-only date-time item.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IReportDetailsReportView : IApplicationViewContent
    {
        ITextViewItem Header { get; }
        ITextViewItem Title { get; }
        IDateTimeViewItem Date { get; }
    }
}
