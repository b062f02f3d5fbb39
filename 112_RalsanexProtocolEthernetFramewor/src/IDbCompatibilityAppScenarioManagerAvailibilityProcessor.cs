/*
 * Availability processor that combines model-object processing, dependency control and
 * criteria-change listening. OnAvailibilityCriteriaChange receives the criteria monitor type that
 * the mounting processor's CanScenarioAvailable also accepts. The mounting processor can only be
 * assigned here, never read back.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Core;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface IDbCompatibilityAppScenarioManagerAvailibilityProcessor : IDbScenarioManagerAvailibilityProcessor, 
                                                                               IDbModelObjectProcessor<IScenarioManagerAvailibilityProcessorModelProvider>, 
                                                                               IDbModelProcessorDependenciesController<IScenarioManagerAvailibilityProcessorModelProvider>, 
                                                                               IScenarioManagerAvailibilityCriteriaChangeListener
    {
        IDbProtocolInstrumentBasedScenarioMountingProcessor MountingProcessor { set; }
    }

}
