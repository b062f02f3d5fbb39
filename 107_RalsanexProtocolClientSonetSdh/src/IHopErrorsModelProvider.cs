/*
 * Declares the same two model IDs as IHopAlarmsModelProvider, separately for the Hop errors side.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopErrorsModelProvider : IModelProvider
    {
        IModelID HopStatisticRxID { get; }

        IModelID SonetSdhSetupRxID { get; }
    }
}
