using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the FdlBitOrientedMessages view.
    /// </summary>
    public interface IFdlBitOrientedMessagesModelProvider : IModelProvider
    {
    }
}
