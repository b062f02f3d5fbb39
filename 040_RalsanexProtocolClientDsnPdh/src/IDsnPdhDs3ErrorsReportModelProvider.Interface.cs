/*
 * Ds3 errors report dependencies, reduced to the single Ds3 receive statistic model ID.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.DsnPdh
{
    public interface IDsnPdhDs3ErrorsReportModelProvider : IModelProvider
    {
        IModelID Ds3StatisticRxID { get; }
    }
}
