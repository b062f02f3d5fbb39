/*
 * Describes the view items that a trace and label RX setup presenter binds to, without tying them
 * to a UI technology. RS, HOP and LOP each get the same set: a format list, a TIM boolean, an
 * expected trace text item and a padding list. HOP and LOP also get an expected label list and a
 * PLM boolean. TCM adds expected text items, enable booleans and padding lists for HOP and LOP.
 * The StringLabel text items follow, and SetupLopAndTcmControls is the only method.
 * ITraceLabelTxRxSetupView inherits this interface alongside the TX view.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface defines the logical view required to render trace labels RX setup
    /// </summary>
    internal interface ITraceLabelRxSetupView : Ralsanex.Protocol.Application.FrameworkTypes.IApplicationViewContent
    {
        /// <summary>
        /// RS has no label or PLM items, unlike HOP and LOP. Its expected text item is named
        /// RxRsExpected rather than ending in ExpectedTrace.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxRsFormat { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IBooleanViewItem RxRsTim { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxRsExpected { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxRsPadding { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxHopFormat { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IBooleanViewItem RxHopTim { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopExpectedTrace { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxHopPadding { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxLopFormat { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IBooleanViewItem RxLopTim { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopExpectedTrace { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxLopPadding { get; }

        /// <summary>
        /// Expected labels are list items, so the value is picked from a set, while expected traces
        /// are free text items.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxHopExpectedLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IBooleanViewItem RxHopExpectedPlm { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxLopExpectedLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IBooleanViewItem RxLopExpectedPlm { get; }

        // TCM
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxTcmHop { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxTcmLop { get; }

        /// <summary>
        /// These two flags have counterparts in the hopTcmEnable and lopTcmEnable arguments of
        /// SetupLopAndTcmControls.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.IBooleanViewItem RxTcmEnableHop { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IBooleanViewItem RxTcmEnableLop { get; }

        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxTcmHopPadding { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.IListViewItem RxTcmLopPadding { get; }

        /// <summary>
        /// One call sets LOP visibility and both TCM enables together. The TX view has the same
        /// signature, and the TX-RX view redeclares it so a reference of the combined type resolves
        /// to one method.
        /// </summary>
        void SetupLopAndTcmControls(bool lopVisible, bool hopTcmEnable, bool lopTcmEnable);

        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxRsStringLabel { get; }

        //HOP
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxHopOhStringLabel { get; }

        //LOP
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxLopOhStringLabel { get; }

        //TCM
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxTcmHopStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxTcmLopStringLabel { get; }

        /// <summary>
        /// TracesStringLabel, LabelsStringLabel and TcmStringLabel have the same names in the TX
        /// view. ITraceLabelTxRxSetupView redeclares them so the combined type sees one member
        /// each, not an ambiguous pair.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxFormatStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem RxPaddingStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TracesStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TracesExpectedStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem LabelsStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem LabelsExpectedStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TcmStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TcmExpectedStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TcmPaddingExpectedStringLabel { get; }
    }
}
