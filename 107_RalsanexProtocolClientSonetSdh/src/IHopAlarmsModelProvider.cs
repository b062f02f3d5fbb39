/*
 * Exposes the IModelIDs of the Hop receive statistics model and the receive setup model.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopAlarmsModelProvider : IModelProvider
    {
        IModelID HopStatisticRxID { get; }

        IModelID SonetSdhSetupRxID { get; }
    }
}
