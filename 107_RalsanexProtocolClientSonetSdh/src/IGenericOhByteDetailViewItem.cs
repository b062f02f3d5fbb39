/*
 * Detail item for an Oh byte that is shown as one preformatted string.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IGenericOhByteDetailViewItem : IOhByteDetailViewItem, IViewItem
    {
        void SetByte(string value);
    }
}
