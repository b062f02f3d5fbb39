/*
 * Supplies the one get-only E2 statistic model ID for the E2 errors report.
 */
namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE2ErrorsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      E2StatisticRxID
        {
            get;
        }
    }
}
