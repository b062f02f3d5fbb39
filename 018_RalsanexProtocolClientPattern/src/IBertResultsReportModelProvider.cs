/*
 * Supplies the three model IDs a BERT results report needs: expert mode test case statistics,
 * pattern configuration and receive pattern statistics.
 */
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Pattern
{
    public interface IBertResultsReportModelProvider : Ralsanex.Protocol.Client.Framework.Types.IModelProvider
    {
        IModelID TestCaseHandlerExpertModeStatisticID { get; }

        IModelID PatternConfigurationID { get; }

        IModelID PatternStatisticRxID { get; }
    }
}
