/*
 * Single-port interface model: per-lane Tx and Rx providers, plus a link status statistic ID.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ISinglePortInterfaceModelProvider : IModelProvider
    {
        /// <summary>
        /// Same name as IMultiLaneLaserOnOffModelProvider.OpticLanesTx, but a different element
        /// type.
        /// </summary>
        List<ISinglePortInterfaceOpticLaneTxProvider> OpticLanesTx { get; }
        List<ISinglePortInterfaceOpticLaneRxProvider> OpticLanesRx { get; }
        IModelID LinkStatusStatisticID { get; }
    }
}
