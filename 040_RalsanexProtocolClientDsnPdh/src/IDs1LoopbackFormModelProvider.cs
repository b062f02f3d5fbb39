using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the Ds1LoopbackForm view.
    /// </summary>
    public interface IDs1LoopbackFormModelProvider : IModelProvider
    {
    }
}
