/*
 * View contract for the Fdl performance message report count table. It has four table row items,
 * T0 and T01 to T03, and each row has a matching label text item in the same order.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlPerformanceMessageReportCountView : IApplicationViewContent
    {
        ITableRowViewItem T0RowViewItem { get; }
        ITableRowViewItem T01RowViewItem { get; }
        ITableRowViewItem T02RowViewItem { get; }
        ITableRowViewItem T03RowViewItem { get; }
        
        ITextViewItem T0LabelViewItem { get; }
        ITextViewItem T01LabelViewItem { get; }
        ITextViewItem T02LabelViewItem { get; }
        ITextViewItem T03LabelViewItem { get; }
    }
}
