/*
 * Scenario model browser that adds only the scenario mounting processor to the general model
 * browser.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core{
    public interface IApplicationCoreScenarioModelBrowser : IModelBrowser{

        #region DbScenarioMountingProcessor
        IDbScenarioMountingProcessor DbScenarioMountingProcessor { get; }
        #endregion
    }

}
