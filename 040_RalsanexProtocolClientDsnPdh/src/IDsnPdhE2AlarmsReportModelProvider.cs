/*
 * Supplies the one get-only E2 statistic model ID for the E2 alarms report.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE2AlarmsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      E2StatisticRxID
        {
            get;
        }
    }
}
