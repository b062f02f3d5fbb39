/*
 * Common Rx view base with five detail items: one generic item and dedicated ones for S1, H1, G1
 * and V5. IOhSdhRxView and IOhSonetRxView both extend it.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhRxView : IApplicationViewContent
    {
        IGenericOhByteDetailViewItem GenericByteDetailViewItem { get; }
        IS1OhByteDetailViewItem S1ByteDetailViewItem { get; }
        IH1OhByteDetailViewItem H1ByteDetailViewItem { get; }
        IG1ByteDetailViewItem G1ByteDetailViewItem { get; }
        IV5OhByteDetailViewItem V5ByteDetailViewItem { get; }
    }
}
