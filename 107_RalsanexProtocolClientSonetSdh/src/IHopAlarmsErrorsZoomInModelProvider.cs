/*
 * Model provider for the full Hop zoom-in page, joining the alarm and error bases.
 * HopTcmStatisticRxID is declared here and again in both Tcm base interfaces.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsErrorsZoomInModelProvider : IAlarmErrorModelProvider, IHopAlarmsModelProvider, IHopErrorsModelProvider, IHopTcmAlarmsModelProvider, IHopTcmErrorsModelProvider, IModelProvider
    {
        IModelID HopTcmStatisticRxID { get; }
    }
}
