/*
 * View content with nine getter-only text items, grouped by the existing comments into product and
 * hardware information.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;

    public interface ISystemInformationReportSectionView : IApplicationViewContent
    {
        // Product info
        ITextViewItem ProductName { get; }
        ITextViewItem ModuleSoftVersion { get; }
        ITextViewItem ModuleId { get; }

        // ASM hardware info
        ITextViewItem SoftwareProductVersion { get; }
        /// <summary>
        /// AsmHardwareRevision and CalibrationDate each appear as two text items, with and without
        /// the Value suffix.
        /// </summary>
        ITextViewItem AsmHardwareRevisionValue { get; }
        ITextViewItem SerialNumber { get; }
        ITextViewItem CalibrationDateValue { get; }
        ITextViewItem AsmHardwareRevision { get; }
        ITextViewItem CalibrationDate { get; }
    }
}
