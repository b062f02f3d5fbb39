/*
 * Describes the text items of a report section that shows received and expected values side by
 * side. It covers traces for RS, HOP and LOP, labels for HOP and LOP, and TCM for HOP and LOP.
 * Every item is an ITextViewItem, so the presenter writes all values as text.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface defines the logical view required to render trace labels result report section
    /// </summary>
    public interface ITracesLabelsResultReportSectionView : Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewContent
    {
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxRsReceivedTrace { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopReceivedTrace { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopReceivedTrace { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxRsExpectedTrace { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopExpectedTrace { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopExpectedTrace { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopReceivedLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopReceivedLabel { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopExpectedLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopExpectedLabel { get; }

        // TCM
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopReceivedTcm { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopReceivedTcm { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopExpectedTcm { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopExpectedTcm { get; }

        /// <summary>
        /// A single TCM flag covers both the HOP and LOP rows, unlike the separate enables in the
        /// setup views. The mode argument is a SonetSdhMode value: Sonet, Sdh or Other.
        /// </summary>
        void UpdateView(bool lopVisible, bool tcmEnable, SonetSdhMode sonetSdhModeRx);
    }
}
