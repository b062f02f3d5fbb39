/*
 * Describes the text items of a report section on transmitted values: traces for RS, HOP and LOP,
 * overhead labels for HOP and LOP, and TCM for both paths.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface defines the logical view required to render trace labels setup report section
    /// </summary>
    public interface ITracesLabelsSetupReportSectionView : Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewContent
    {
        /// <summary>
        /// This matches the result report's UpdateView: LOP visibility, one TCM flag for both
        /// paths, and the SonetSdhMode value.
        /// </summary>
        void UpdateView(bool lopVisible, bool tcmEnable, SonetSdhMode sonetSdhMode);

        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxRsReceivedTrace { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxHopReceivedTrace { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxLopReceivedTrace { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxHopOhReceivedLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxLopOhReceivedLabel { get; }

        // TCM
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxHopReceivedTcm { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxLopReceivedTcm { get; }
    }
}
