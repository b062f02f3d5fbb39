/*
 * The dual-receive variant of the Ds1 alarms report dependencies. It holds two Ds1 receive
 * statistic model IDs: Rx and Rx2.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxDs1AlarmsReportModelProvider : IModelProvider
    {
        IModelID Ds1StatisticRxID { get; }

        IModelID Ds1StatisticRx2ID { get; }
    }
}
