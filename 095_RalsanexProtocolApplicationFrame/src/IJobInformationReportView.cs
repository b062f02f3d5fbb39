/*
 * View content with six getter-only text items whose names and order match the first six items of
 * IReportGenerationView's job information group.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IJobInformationReportView : IApplicationViewContent
    {
        ITextViewItem JobID { get; }
        ITextViewItem CircuitID { get; }
        ITextViewItem ContractorName { get; }
        ITextViewItem CustomerName { get; }
        ITextViewItem OperatorName { get; }
        ITextViewItem Comment { get; }
    }
}
