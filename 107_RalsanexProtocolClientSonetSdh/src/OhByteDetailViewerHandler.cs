/*
 * A callback for an overhead byte's detail, receiving the display item, the layer, the byte's data
 * and its name.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public delegate void OhByteDetailViewerHandler(
        IOhByteDisplayViewItem viewItem,
        OhByteLayer layer,
        IDbData<byte> value,
        string byteName);
}
