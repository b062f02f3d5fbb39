/*
 * Extends the base physical interface view, which supplies the title text and mapping setters. It
 * adds list items for termination, LBO, line coding and framing, plus an auto-detect button.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUEmulationPhysicalInterfaceConfigurationControlView : IPhysicalInterfaceConfigurationControlView, IApplicationViewContent
    {
        //
        // view items
        //

        IListViewItem Termination { get; }
        IListViewItem LBO { get; }
        IListViewItem SelectionLineCoding { get; }       
        IListViewItem Framing { get; }
        IButtonViewItem AutoDetect { get; }
    }
}
