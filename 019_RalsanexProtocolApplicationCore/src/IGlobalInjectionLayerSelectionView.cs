/*
 * View contract for picking a layer: a text item that labels a list item holding the choices.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;





namespace Ralsanex.Protocol.Application.Core

{
    public interface IGlobalInjectionLayerSelectionView

        : IApplicationViewContent

    {

        ITextViewItem LayerLabelViewItem { get; }



        IListViewItem LayerViewItem { get; }

    }

}
