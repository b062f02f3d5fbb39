/*
 * Detail item for the H1 byte that receives its SS bits as a string.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IH1OhByteDetailViewItem : IOhByteDetailViewItem, IViewItem
    {
        void SetSSBits(string value);
    }
}
