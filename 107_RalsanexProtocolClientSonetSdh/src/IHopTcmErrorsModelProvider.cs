/*
 * Declares the same two model IDs as IHopTcmAlarmsModelProvider, separately for the Tcm errors
 * side.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IHopTcmErrorsModelProvider : IModelProvider
    {
        IModelID HopTcmStatisticRxID { get; }
        IModelID SonetSdhSetupRxID { get; }
    }
}
