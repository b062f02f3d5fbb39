/*
 * Internal view for modifying a structure. It exposes rate and connector list items, plus a
 * write-only header text and enabled state.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;


namespace Ralsanex.Protocol.Client.Telecom
{
    internal interface IModifyStructureView : IApplicationViewContent
    {
        IListViewItem Rate { get; }
        IListViewItem Connector { get; }

        string Header { set; }

        bool Enabled { set; }
    }
}
