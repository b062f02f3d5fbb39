/*
 * View content whose items are grouped by the existing section comments into job information,
 * report header, logger inclusion and file generation; every member is a getter-only view item.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface IReportGenerationView : IApplicationViewContent
    {
        // Job information group
        ITextViewItem JobID { get; }
        ITextViewItem CircuitID { get; }
        ITextViewItem ContractorName { get; }
        ITextViewItem CustomerName { get; }
        ITextViewItem OperatorName { get; }
        ITextViewItem Comment { get; }

        // Report header group
        IButtonViewItem RestoreDefaultButton { get; }
        /// <summary>
        /// ReportHeader and ReportTitle are plain text items; RestoreDefaultButton is a separate
        /// button, so its click and the text values arrive through different items.
        /// </summary>
        ITextViewItem ReportHeader { get; }
        ITextViewItem ReportTitle { get; }

        // Log in reports group
        IBooleanViewItem LoggerInReport { get; }

        // Generate report group
        ITextViewItem FileName { get; }
        IButtonViewItem SaveReportButton { get; }
        /// <summary>
        /// SaveToDrives, FileFormat and AvailableLogos are list items, so those choices come as
        /// list selections, while ViewReport, ReportPrompt and LogoEnable are boolean items.
        /// </summary>
        IListViewItem SaveToDrives { get; }
        IBooleanViewItem ViewReport { get; }
        IBooleanViewItem ReportPrompt { get; }
        IListViewItem FileFormat { get; }
        IBooleanViewItem LogoEnable { get; }
        IListViewItem AvailableLogos { get; }
    }
}
