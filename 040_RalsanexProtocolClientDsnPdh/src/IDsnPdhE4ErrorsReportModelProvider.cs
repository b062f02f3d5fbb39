/*
 * Supplies the one get-only E4 statistic model ID that the E4 errors report reads its statistics
 * from.
 */
using Ralsanex.Protocol.Application.ModelViewPresenter.UnitBasedErrors;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhE4ErrorsReportModelProvider
        : Client.Framework.Types.IModelProvider
    {
        Application.ModelServices.IModelID      E4StatisticRxID
        {
            get;
        }
    }
}
