/*
 * Rx PDH physical configuration view with the same six items and types as the Rx Dsn view,
 * declared separately rather than through a shared base.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IRxPdhPhysicalConfigurationControlView : IPhysicalInterfaceConfigurationControlView
    {
        IListViewItem Termination { get; }
        ITextViewItem FieldDisplayLineCoding { get; }
        IListViewItem SelectionLineCoding { get; }
        ITextViewItem Frequency { get; }
        ITextViewItem Offset { get; }
        IListViewItem Framing { get; }
    }
}
