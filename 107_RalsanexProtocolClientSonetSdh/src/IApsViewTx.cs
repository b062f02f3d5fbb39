/*
 * Declares the transmit-side Aps view: a write-only switching mode, plus one list item and one
 * text label for each setting. The settings fall into a ring group and a linear group. A presenter
 * pushes the mode in and works with each list item and its label through the getters.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IApsViewTx : IApplicationViewContent
    {
        /// <summary>
        /// Write-only, so a presenter can push the current ApsSwitchingMode but cannot read it back
        /// through this interface; any code that needs the mode later must keep its own copy.
        /// </summary>
        ApsSwitchingMode Mode { set; }

        IListViewItem SwitchingModeViewItem { get; }
        ITextViewItem SwitchingModeLabelViewItem { get; }

        IListViewItem RingRequestViewItem { get; }
        ITextViewItem RingRequestLabelViewItem { get; }

        IListViewItem RingDestinationNodeIdViewItem { get; }
        ITextViewItem RingDestinationNodeIdLabelViewItem { get; }

        IListViewItem RingSourceNodeIdViewItem { get; }
        ITextViewItem RingSourceNodeIdLabelViewItem { get; }

        IListViewItem RingBridgeRequestViewItem { get; }
        ITextViewItem RingBridgeRequestLabelViewItem { get; }

        IListViewItem RingOperationModeViewItem { get; }
        ITextViewItem RingOperationModelLabelViewItem { get; }

        IListViewItem LinearRequestViewItem { get; }
        ITextViewItem LinearRequestLabelViewItem { get; }

        IListViewItem LinearChannelViewItem { get; }
        ITextViewItem LinearChannelLabelViewItem { get; }

        IListViewItem LinearProtectedChannelViewItem { get; }
        ITextViewItem LinearProtectedChannelLabelViewItem { get; }

        IListViewItem LinearArchitectureViewItem { get; }
        ITextViewItem LinearArchitectureLabelViewItem { get; }

        IListViewItem LinearOperationModeViewItem { get; }
        ITextViewItem LinearOperationModelLabelViewItem { get; }
    }
}
