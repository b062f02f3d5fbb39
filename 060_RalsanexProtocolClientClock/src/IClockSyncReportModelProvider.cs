/*
 * Narrower provider for the report: it exposes only the Rx configuration, Rx statistic and test
 * operation IDs plus the interface name processor, with nothing on the Tx side.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncReportModelProvider: IModelProvider
    {
        IModelID RxConfigurationID { get; }
        IModelID RxStatisticID { get; }
        IModelID TestOperationID { get; }
        IDbClockInterfaceNameGlobalizationProcessor ClockInterfaceNameGlobalizationProcessor { get; }
    }
}
