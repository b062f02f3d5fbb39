/*
 * Declares what a model browser exposes for the second receiver: database object IDs and frequency
 * receive controls for the electrical and optical paths, each with a dependencies controller typed
 * to that path's own dependencies provider.
 */
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;


namespace Ralsanex.Protocol.Client.Telecom
{
    public interface IDsnPdhBertDualRxModelBrowser
    {
        // DB Object ID's
        IDbObjectID DbElectFreqRx2ID { get; }
        IDbFrequencyRxCtrl DbElectFrequencyRx2Processor { get; }
        IDbObjectID DbOptFreqRx2ID { get; }
        IDbFrequencyRxCtrl DbOptFrequencyRx2Processor { get; }

        IDbModelProcessorDependenciesController<IDbElectFrequencyRxModelDependenciesProvider> DbElectFrequencyRx2ModelDependenciesController { get; }
        IDbModelProcessorDependenciesController<IDbOptFrequencyRxModelDependenciesProvider> DbOptFrequencyRx2ModelDependenciesController { get; }

    }
}
