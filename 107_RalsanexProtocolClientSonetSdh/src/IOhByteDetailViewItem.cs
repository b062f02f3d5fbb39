/*
 * Detail item whose byte name and layer are set through method calls rather than properties.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhByteDetailViewItem : IViewItem
    {
        void SetByteName(string byteName);
        void SetByteLayer(OhByteLayer layer);
    }
}
