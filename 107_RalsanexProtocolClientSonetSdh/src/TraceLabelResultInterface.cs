/*
 * Declares two internal contracts for the received traces and labels screen. ITraceLabelResultView
 * extends the Rx setup view with read-only items for received traces, labels and Tcm values, copy
 * buttons and string label text items, plus methods that set the fore color of each received
 * trace. ITraceLabelRxLayoutParam supplies the receive SonetSdhMode and LoType as layout
 * parameters.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Kernos.UI.Framework.TextInput;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.ModelViewPresenter;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;
    using Ralsanex.Protocol.Instrument.FrameworkTypes;
    using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    internal interface ITraceLabelResultView : ITraceLabelRxSetupView, IApplicationViewContent
    {
        // Traces ...
        ITextViewItem RsTraceReceived { get; }
        ITextViewItem HopTraceReceived { get; }
        ITextViewItem LopTraceReceived { get; }

        /// <summary>
        /// Copy buttons exist for the Rs, Hop and Lop traces, and further down for Hop and Lop Tcm,
        /// but none is declared for received labels.
        /// </summary>
        IButtonViewItem RxRsCopyRx { get; }
        IButtonViewItem RxHopCopyRx { get; }
        IButtonViewItem RxLopCopyRx { get; }

        // Labels ...
        ITextViewItem HopLabelReceived { get; }
        ITextViewItem LopLabelReceived { get; }

        // HO/LO TCM ....
        ITextViewItem HopTcmReceived { get; }
        ITextViewItem LopTcmReceived { get; }

        IButtonViewItem HopTcmCopyRx { get; }
        IButtonViewItem LopTcmCopyRx { get; }

        // Labels
        ITextViewItem RsReceivedStringLabel { get; }
        /// <summary>
        /// The StringLabel items are text items separate from the received values above. There is
        /// one for each received value and each copy button, plus TracesReceived, LabelsReceived
        /// and TcmReceived ones.
        /// </summary>
        ITextViewItem HopReceivedStringLabel { get; }
        ITextViewItem LopReceivedStringLabel { get; }

        ITextViewItem TracesReceivedStringLabel { get; }
        ITextViewItem RxRsCopyRxStringLabel { get; }
        ITextViewItem RxHopCopyRxStringLabel { get; }
        ITextViewItem RxLopCopyRxStringLabel { get; }

        ITextViewItem HopTcmCopyRxStringLabel { get; }
        ITextViewItem LopTcmCopyRxStringLabel { get; }
        
        ITextViewItem LabelsReceivedStringLabel { get; }

        ITextViewItem HopLabelReceivedStringLabel { get; }
        ITextViewItem LopLabelReceivedStringLabel { get; }

        ITextViewItem TcmReceivedStringLabel { get; }
        ITextViewItem HopTcmReceivedStringLabel { get; }
        ITextViewItem LopTcmReceivedStringLabel { get; }

        /// <summary>
        /// Fore color can be set for the five received trace items (Rs, Hop, Lop, Hop Tcm, Lop Tcm)
        /// but not for the received labels.
        /// </summary>
        void SetForeColorRsTraceReceived(TraceForeColor traceForeColor);
        void SetForeColorHopTraceReceived(TraceForeColor traceForeColor);
        void SetForeColorLopTraceReceived(TraceForeColor traceForeColor);

        void SetForeColorHopTcmTraceReceived(TraceForeColor traceForeColor);
        void SetForeColorLopTcmTraceReceived(TraceForeColor traceForeColor);
    }

    /// <summary>
    /// Unlike the Tx and Rx mode parameters elsewhere, this one also exposes the receive LoType
    /// alongside the receive SonetSdhMode.
    /// </summary>
    internal interface ITraceLabelRxLayoutParam : ILayoutParameterProvider
    {
        SonetSdhMode SonetSdhModeRx { get; }
        LoType LoTypeRx { get; }
    }
}
