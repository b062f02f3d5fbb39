/*
 * Statistics and setup identifiers for the Lop Tcm alarms panel; ILopTcmErrorsModelProvider
 * declares the same member set.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface ILopTcmAlarmsModelProvider: IModelProvider
    {
        IModelID LopTcmStatisticRxID { get; }
        IModelID SonetSdhSetupRxID { get; }
    }
}
