/*
 * Exposes only the Ds1FdlStatisticRxID model ID for the Fdl performance message event count view.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IFdlPerformanceMessageEventCountModelProvider : IModelProvider
    {
        IModelID Ds1FdlStatisticRxID { get; }
    }
}
