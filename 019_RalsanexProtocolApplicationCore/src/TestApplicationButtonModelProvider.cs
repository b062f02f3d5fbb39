using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The models of one test application button: its scenario manager selection unit info, the
    /// unit selection processor that selects it, and the wait form shown while it activates.
    /// </summary>
    public sealed class TestApplicationButtonModelProvider : ITestApplicationButtonModelProvider
    {
        public TestApplicationButtonModelProvider(IDbUnitSelectionModelProcessor unitSelectionModelProcessor,
                                                  IModelID dbScenarioManagerSelectionUnitInfo,
                                                  ITestApplicationSelectionWaitFormProcessor testApplicationSelectionWaitFormProcessor)
        {
            UnitSelectionModelProcessor = unitSelectionModelProcessor;
            DbScenarioManagerSelectionUnitInfo = dbScenarioManagerSelectionUnitInfo;
            TestApplicationSelectionWaitFormProcessor = testApplicationSelectionWaitFormProcessor;
        }

        public IModelID DbScenarioManagerSelectionUnitInfo { get; private set; }

        public IDbUnitSelectionModelProcessor UnitSelectionModelProcessor { get; private set; }

        public ITestApplicationSelectionWaitFormProcessor TestApplicationSelectionWaitFormProcessor { get; private set; }
    }
}
