/*
 * View for modifying the NICSU structure, exposing only the connector and interface selection
 * lists.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface INICSUModifyStructureView : IApplicationViewContent
    {
        //
        // view items
        //

        IListViewItem Connector { get; }

        IListViewItem Interface { get; }

    }
}
