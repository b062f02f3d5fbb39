using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    /// <summary>
    /// Model provider of the DsnPdhTxRxStatistic view.
    /// </summary>
    public interface IDsnPdhTxRxStatisticModelProvider : IModelProvider
    {
    }
}
