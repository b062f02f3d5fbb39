using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the FeacView view.
    /// </summary>
    public interface IFeacViewModelProvider : IModelProvider
    {
    }
}
