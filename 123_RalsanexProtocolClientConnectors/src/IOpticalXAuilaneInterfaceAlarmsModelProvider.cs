/*
 * Optical lane alarms model: per-lane Rx providers for optic and Aui lanes, in lists whose
 * signatures match the other providers.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IOpticalXAuilaneInterfaceAlarmsModelProvider : IModelProvider
    {
        List<ISinglePortInterfaceOpticLaneRxProvider> OpticLanesRx { get; }
        List<IFrequencyZoomInInterfaceAuiLaneModelProvider> AuiLanesRx { get;  }
    }
}
