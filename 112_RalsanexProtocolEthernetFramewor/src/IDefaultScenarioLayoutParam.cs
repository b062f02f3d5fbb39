/*
 * Splits access to the default configuration page ID into a read-only interface and a write-only
 * interface.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Ethernet.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IDefaultConfigPageIDGetter
    {
        ViewID DefaultConfigPageID { get; }
    }

    public interface IDefaultConfigPageIDSetter
    {
        ViewID DefaultConfigPageID { set; }
    }
}
