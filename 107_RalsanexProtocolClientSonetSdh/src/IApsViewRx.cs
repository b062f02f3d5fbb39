using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh 
{
    /// <summary>
    /// Defines the external ApsViewRx
    /// </summary>
    public interface IApsViewRx : IApplicationViewContent
    {
        /// <summary>
        /// Sets the current operation mode
        /// </summary>
        ApsSwitchingMode Mode { set; }

        /// <summary>
        /// Gets the switching mode item
        /// </summary>
        IListViewItem SwitchingModeViewItem { get; }

        /// <summary>
        /// Gets the switching mode label
        /// </summary>
        ITextViewItem SwitchingModeLabelViewItem { get; }

        /// <summary>
        /// Gets the ring request value
        /// </summary>
        ITextViewItem RingRequestViewItem { get; }

        /// <summary>
        /// Gets the ring request label item
        /// </summary>
        ITextViewItem RingRequestLabelViewItem { get; }

        /// <summary>
        /// Gets the ring destination node id value
        /// </summary>
        ITextViewItem RingDestinationNodeIdViewItem { get; }

        /// <summary>
        /// Gets the ring destination node id label
        /// </summary>
        ITextViewItem RingDestinationNodeIdLabelViewItem { get; }

        /// <summary>
        /// Gets the ring source node id value
        /// </summary>
        ITextViewItem RingSourceNodeIdViewItem { get; }

        /// <summary>
        /// Gets the ring source node id label
        /// </summary>
        ITextViewItem RingSourceNodeIdLabelViewItem { get; }

        /// <summary>
        /// Gets the ring bridge request value
        /// </summary>
        ITextViewItem RingBridgeRequestViewItem { get; }

        /// <summary>
        /// Gets the ring bridge request label
        /// </summary>
        ITextViewItem RingBridgeRequestLabelViewItem { get; }

        /// <summary>
        /// Gets the ring operation mode value
        /// </summary>
        ITextViewItem RingOperationModeViewItem { get; }

        /// <summary>
        /// Gets the ring operation mode label
        /// </summary>
        ITextViewItem RingOperationModelLabelViewItem { get; }

        /// <summary>
        /// Gets the linear request value
        /// </summary>
        ITextViewItem LinearRequestViewItem { get; }

        /// <summary>
        /// Gets the linear request label
        /// </summary>
        ITextViewItem LinearRequestLabelViewItem { get; }

        /// <summary>
        /// Gets the linear channel value
        /// </summary>
        ITextViewItem LinearChannelViewItem { get; }

        /// <summary>
        /// Gets the linear channel label
        /// </summary>
        ITextViewItem LinearChannelLabelViewItem { get; }

        /// <summary>
        /// Gets the linear protected channel value
        /// </summary>
        ITextViewItem LinearProtectedChannelViewItem { get; }

        /// <summary>
        /// Gets the linear protected channel label
        /// </summary>
        ITextViewItem LinearProtectedChannelLabelViewItem { get; }

        /// <summary>
        /// Gets the linear architecture
        /// </summary>
        ITextViewItem LinearArchitectureViewItem { get; }

        /// <summary>
        /// Gets the linear architecture label
        /// </summary>
        ITextViewItem LinearArchitectureLabelViewItem { get; }

        /// <summary>
        /// Gets the linear operation mode
        /// </summary>
        ITextViewItem LinearOperationModeViewItem { get; }

        /// <summary>
        /// Gets the linear operation mode label
        /// </summary>
        ITextViewItem LinearOperationModelLabelViewItem { get; }
    }
}
