/*
 * Supplies the one get-only E4 statistic model ID for the E4 alarms report.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE4AlarmsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      E4StatisticRxID
        {
            get;
        }
    }
}
