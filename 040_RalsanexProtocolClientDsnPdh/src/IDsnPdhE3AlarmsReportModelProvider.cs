/*
 * Supplies the one get-only E3 statistic model ID for the E3 alarms report.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE3AlarmsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      E3StatisticRxID
        {
            get;
        }
    }
}
