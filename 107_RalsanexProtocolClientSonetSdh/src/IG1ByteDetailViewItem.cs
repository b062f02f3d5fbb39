/*
 * Detail item for the G1 byte that receives its Rei, Rdi and Res bit groups as separate
 * preformatted strings.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IG1ByteDetailViewItem : IOhByteDetailViewItem, IViewItem
    {
        void SetReiBits(string value);

        void SetRdiBits(string value);

        void SetResBits(string value);
    }
}
