/*
 * Rx Dsn physical configuration view. It has list items for termination, line coding and framing,
 * text items for frequency, offset and a line coding display, plus the base title and mapping
 * setters.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IRxDsnPhysicalConfigurationControlView : IPhysicalInterfaceConfigurationControlView
    {
        IListViewItem Termination { get; }
        ITextViewItem FieldDisplayLineCoding { get; }
        IListViewItem SelectionLineCoding { get; }
        ITextViewItem Frequency { get; }
        ITextViewItem Offset { get; }
        IListViewItem Framing { get; }
    }
}
