/*
 * Layer button view with a boolean selection item, text items for two standards and the layer
 * name, a warning icon per standard, a write-only mode and visibility.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.PerformanceMonitoring
{
  public interface IEpmsLayerButtonView : IApplicationViewContent
  {
    IBooleanViewItem LayerSelectionButtonViewItem { get; }

    ITextViewItem Standard1ViewItem { get; }

    ITextViewItem Standard2ViewItem { get; }

    ITextViewItem LayerNameViewItem { get; }

    IViewItem WarningStandard1IconViewItem { get; }

    IViewItem WarningStandard2IconViewItem { get; }

    EpmsLayerButtonMode Mode { set; }

    bool Visible { get; set; }
  }
}
