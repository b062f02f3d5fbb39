/*
 * Reduced Rx view for dual-Rx mode with only termination, frequency and offset items, and no line
 * coding or framing.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IRxDualRxPhysicalConfigurationControlView : IPhysicalInterfaceConfigurationControlView
    {
        IListViewItem Termination { get; }      
        ITextViewItem Frequency { get; }
        ITextViewItem Offset { get; }
    }
}
