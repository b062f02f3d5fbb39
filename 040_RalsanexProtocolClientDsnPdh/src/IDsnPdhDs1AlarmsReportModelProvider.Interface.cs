/*
 * Ds1 alarms report dependencies, reduced to the single Ds1 receive statistic model ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDs1AlarmsReportModelProvider : IModelProvider
    {
        IModelID Ds1StatisticRxID { get; }
    }
}
