/*
 * Base byte item: the name is readable and writable, while the value is a write-only string.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhByteViewItem : IViewItem
    {
        string ByteName { get; set; }
        string ByteValue { set; }
    }
}
