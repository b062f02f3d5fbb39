/*
 * Model provider for the full clock sync page. It exposes model IDs for the Rx and Tx
 * configuration and statistics, the global alarm/error statistic and the test operation. It also
 * hands out the Rx, Tx and test operation controls themselves, plus the name processor used to
 * caption clock interfaces.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.TFClockSyncTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncPageModelProvider: IModelProvider
    {
        IModelID RxConfigurationID { get; }
        IModelID TxConfigurationID { get; }
        IModelID RxStatisticID  { get; }
        IModelID TxStatisticID { get; }
        IModelID GlobalAlarmErrorStatisticID { get; }
        IDbExternalTimingConfigurationRxCtrl RxOperation { get; }
        IDbExternalTimingConfigurationTxCtrl TxOperation { get; }
        ITestOperationCtrl TestOperation { get; }
        IModelID TestOperationID { get; }
        IDbClockInterfaceNameGlobalizationProcessor ClockInterfaceNameGlobalizationProcessor { get; }
    }
}
