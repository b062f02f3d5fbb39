/*
 * Exposes the IModelIDs of the Hop Tcm receive statistics model and the receive setup model.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopTcmAlarmsModelProvider : IModelProvider
    {
        IModelID HopTcmStatisticRxID { get; }
        IModelID SonetSdhSetupRxID { get; }
    }
}
