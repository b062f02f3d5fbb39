/*
 * Exposes two model identifiers for the Lop alarms panel, one for Rx statistics and one for setup.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopAlarmsModelProvider: IModelProvider
    {
        IModelID LopStatisticRxID { get; }

        IModelID SonetSdhSetupRxID { get; }
    }
}
