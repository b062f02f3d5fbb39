/*
 * Scenario manager's model browser: a general model browser with unit selection that also exposes
 * the default scenario mounting processor.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core{
    public interface IApplicationCoreScenarioManagerModelBrowser : IModelBrowser, IUnitSelectionModelBrowser {

        #region DbScenarioMountingProcessor
        IDbDefaultScenarioMountingProcessor DbDefaultScenarioMountingProcessor { get; }
        #endregion
    }

}
