/*
 * Describes the view items that a trace and label TX setup presenter fills. RS, HOP and LOP each
 * get a format list, a generated trace text item and a padding list. HOP and LOP also get overhead
 * lists, and TCM adds text and padding items for both paths. Unlike the RX view, there are no TIM
 * or PLM booleans and no expected values. The StringLabel text items follow, and
 * SetupLopAndTcmControls sets LOP visibility and both TCM enables in one call.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface defines the logical view required to render trace labels TX setup
    /// </summary>
    internal interface ITraceLabelTxSetupView : Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewContent
    {
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxRsFormat { get; }
        /// <summary>
        /// The TX side uses Generated where the RX view uses Expected, as in its RxRsExpected item.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxRsGenerated { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxRsPadding { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxHopFormat { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxHopGenerated { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxHopPadding { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxLopFormat { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxLopGenerated { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxLopPadding { get; }

        /// <summary>
        /// Overhead values are list items, so they are chosen from a set rather than typed.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxHopOh { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxLopOh { get; }

        // TCM
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxTcmHop { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxTcmLop { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxTcmHopPadding { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem TxTcmLopPadding { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxRsStringLabel { get; }

        //HOP
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxHopStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxHopOhStringLabel { get; }

        //LOP
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxLopStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxLopOhStringLabel { get; }

        //TCM
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxTcmHopStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxTcmLopStringLabel { get; }

        /// <summary>
        /// These names, together with LabelsStringLabel and TcmStringLabel, also occur in the RX
        /// view, so the combined TX-RX view redeclares them.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TracesStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxFormatStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TracesGeneratedStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TxPaddingStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem LabelsStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem LabelsGeneratedStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TcmStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TcmGeneratedStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TcmPaddingGeneratedStringLabel { get; }

        // TCM
        void SetupLopAndTcmControls(bool lopVisible, bool hopTcmEnable, bool lopTcmEnable);
    }
}
