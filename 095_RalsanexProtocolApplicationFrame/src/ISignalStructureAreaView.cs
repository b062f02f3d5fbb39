/*
 * One getter-only button plus write-only Image, string and bool members that callers can set but
 * never read.
 */
namespace Ralsanex.Protocol.Application.Framework
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using System.Drawing;

    public interface ISignalStructureAreaView : IApplicationViewContent
    {
        IButtonViewItem ModifyStructureButtonViewItem { get; }
        Image TopologyIcon { set; }
        string Topology { set;}
        bool ShowTopology {set;}
    }
}
