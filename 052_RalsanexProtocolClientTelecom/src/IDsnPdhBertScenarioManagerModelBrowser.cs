/*
 * Declares the DSn/PDH BERT scenario-manager model browser and the selection-info provider it
 * depends on. The browser exposes the DSn/PDH model browser and a dependencies controller typed to
 * the selection-info provider. That provider in turn exposes the DSn/PDH capabilities.
 */
using Ralsanex.Protocol.Client.DsnPdh;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertScenarioManagerModelBrowser : ITelecomScenarioManagerBrowser, IModelBrowser
    {
        #region Regular Properties
        IDsnPdhModelBrowser DsnPdhModelBrowser { get; }
        #endregion

        IDbModelProcessorDependenciesController<IDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider> DsnPdhBertScenarioManagerSelectionInfoDependenciesController { get; }
    }

    public interface IDsnPdhBertScenarioManagerSelectionInfoCtrlModelProvider : IModelProvider
    {
        #region Regular Properties
        IDsnPdhCapabilities DsnPdhCapabilities { get; }
        #endregion
    }

}
