using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the DsnPdhTxStatistic view.
    /// </summary>
    public interface IDsnPdhTxStatisticModelProvider : IModelProvider
    {
    }
}
