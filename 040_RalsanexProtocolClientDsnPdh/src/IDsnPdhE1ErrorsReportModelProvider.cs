/*
 * Supplies the one get-only E1 statistic model ID for the E1 errors report.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE1ErrorsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      E1StatisticRxID
        {
            get;
        }
    }
}
