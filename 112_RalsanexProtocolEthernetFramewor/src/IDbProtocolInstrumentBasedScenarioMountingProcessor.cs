/*
 * Defines the contracts that link scenario mounting to availability criteria. A criteria
 * monitoring processor exposes the connection, DTS, remote and third-party statuses plus the
 * remote connection type. Listeners registered through
 * IScenarioManagerAvailibilityCriteriaListenerRegistration receive that monitor in
 * OnAvailibilityCriteriaChange. The instrument-based mounting processor's CanScenarioAvailable
 * accepts the same monitor type. Each processor's inputs arrive through a model provider, which is
 * connected via an IDbModelProcessorDependenciesController of that provider type.
 */
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    #region IDbProtocolInstrumentBasedScenarioMountingProcessor
    public interface IDbProtocolInstrumentBasedScenarioMountingProcessor : IDbModelObjectProcessor<IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider>,
        IDbModelProcessorDependenciesController<IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider>,
        IDbScenarioMountingProcessor,
        IMountable,
        IActivable
    {
        /// <summary>
        /// Receives the criteria monitor as an argument rather than holding one, so the answer
        /// depends on the monitor passed at call time.
        /// </summary>
        bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider);
    }
    #endregion

    #region IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider
    public interface IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider : IProtocolInstrumentBasedScenarioModelProvider,
        IRemoteSystemControlSettingsModelProvider,            
        IModelProvider
    {
        /// <summary>
        /// Registration point for selection model listeners, exposed to the mounting processor
        /// through its model provider.
        /// </summary>
        ISelectionModelListenerRegistration ScenarioSelectionModelListenerRegistration { get; }
        /// <summary>
        /// //cannot query TestInjection.Module.Available inside a db model provider, 
        //to make this design work, it will be of a composite model provider, then we can query what's base on IsModuleAvailable
        /// </summary>
        bool IsInstrumentAvailable { get; }
    }
    #endregion

    #region IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor
    public interface IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor : IDbObjectProcessor
    {
        bool ConnectionStatus { get; }
        bool DtsStatus { get; }
        bool RemoteStatus { get; }
        bool ThirdPartyConnectionStatus { get; }
        /// <summary>
        /// Partly qualified name: lookup through the enclosing namespaces reaches
        /// Ralsanex.Protocol.Instrument.Interop, which no using directive in this file imports.
        /// </summary>
        Instrument.Interop.ERemoteConnectionType RemoteConnectionType { get; }
    }

    /// <summary>
    /// Gives access to the controller through which the criteria monitor's model provider is
    /// connected and disconnected.
    /// </summary>
    public interface IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorDependenciesCtrlAccess
    {
        /// <summary>
        /// The DbScenarioManagerAvailibilityCriteriaMonitoringProcessor's ModelProcessorDependenciesController.
        /// </summary>
        IDbModelProcessorDependenciesController<IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorModelProvider> ScenarioManagerAvailibilityCriteriaMonitoringProcessorDependencyProvider { get; }
    }

    /// <summary>
    /// Inputs for the criteria monitor: remote system control settings, the director test
    /// exclusivity monitor and the ID of the selection unit info model.
    /// </summary>
    public interface IDbScenarioManagerAvailibilityCriteriaMonitoringProcessorModelProvider : IRemoteSystemControlSettingsModelProvider,
        IModelProvider
    {
        IDbDirectorTestExclusivityMonitorProcessor DirectorTestExclusivityMonitorProcessor { get; }
        IModelID SelectionUnitInfoID { get; }
    }
    #endregion

    #region interface IScenarioManagerAvailibilityCriteriaChangeListener
    /// <summary>
    /// Callback that receives the monitor whose criteria changed, so the listener reads the current
    /// statuses from that object.
    /// </summary>
    public interface IScenarioManagerAvailibilityCriteriaChangeListener
    {
        void OnAvailibilityCriteriaChange(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider);
    }
    #endregion

    #region interface IScenarioManagerAvailibilityCriteriaListenerRegistration
    /// <summary>
    /// Listeners are added and removed by instance through this register and unregister pair.
    /// </summary>
    public interface IScenarioManagerAvailibilityCriteriaListenerRegistration
    {
        void RegisterAvailibilityCriteriaChangeListener(IScenarioManagerAvailibilityCriteriaChangeListener listener);
        void UnregisterAvailibilityCriteriaChangeListener(IScenarioManagerAvailibilityCriteriaChangeListener listener);
    }
    #endregion

}
