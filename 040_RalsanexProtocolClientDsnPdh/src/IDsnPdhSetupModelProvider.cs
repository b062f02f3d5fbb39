using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the DsnPdhSetup view.
    /// </summary>
    public interface IDsnPdhSetupModelProvider : IModelProvider
    {
    }
}
