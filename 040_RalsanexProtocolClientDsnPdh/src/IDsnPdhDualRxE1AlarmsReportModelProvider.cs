/*
 * Supplies the two get-only E1 statistic model IDs, named Rx and Rx2, for the dual-receiver E1
 * alarms report.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDualRxE1AlarmsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      E1StatisticRxID
        {
            get;
        }

        Application.ModelServices.IModelID      E1StatisticRx2ID
        {
            get;
        }
    }
}
