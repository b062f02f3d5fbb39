/*
 * Provider for the status indicator: it needs only the Tx statistic, global alarm/error statistic
 * and test operation model IDs.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Clock
{
    public interface IClockSyncStatusIndicatorModelProvider: IModelProvider
    {
        IModelID TxStatisticID { get; }
        IModelID GlobalAlarmErrorStatisticID { get; }
        IModelID TestOperationID { get; }
    }
}
