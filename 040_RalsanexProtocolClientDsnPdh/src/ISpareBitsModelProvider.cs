using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the SpareBits view.
    /// </summary>
    public interface ISpareBitsModelProvider : IModelProvider
    {
    }
}
