using System.Collections.Generic;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// The interface in charge to process the global injection type and mode.
    /// </summary>
    public interface IDbGlobalInjectionProcessor :
            IDbModelObjectController<IDbGlobalInjectionProcessorDependenciesProvider>,
            IDbModelObjectProcessor<IDbGlobalInjectionProcessorDependenciesProvider>
    {
        /// <summary>
        /// Select layer layerId.
        /// </summary>
        OrganizationID Layer { set; }

        /// <summary>
        /// Changes the injection mode applied by the injection processor to the specified mode.
        /// </summary>
        GlobalInjectionMode InjectionMode { set; }

        /// <summary>
        /// Changes the injection type applied by the injection processor to the specified type.
        /// </summary>
        GlobalInjectionType InjectionType { set; }

        /// <summary>
        /// Sets all injections modes enabling states at once.
        /// </summary>
        /// <param name="errorManualState">true to enable manual operation of error mode injection, false otherwise.</param>
        /// <param name="errorRateState">True to enable defect rate operation of ercute modee injection, false otherwise.</param>
        /// <param name="errorContinuousModeState">True to enable continous operation of ercute modee injection, false otherwise.</param>
        /// <param name="alarmManualState">true to enable manual operation of alarm injection, false otherwise.</param>
        /// <param name="alarmRateState">True to enable defect rate operation of alarm injection, false otherwise.</param>
        /// <param name="alarmContinuousModeState">True to enable continous operation of alarm injection, false otherwise.</param>
        /// <param name="injectionStatus">True to enable injection status for the layer, false otherwise.</param>
        /// <param name="layerId">Current layer id.</param>
        void SetModeStates(DataState errorManualState, DataState errorRateState, DataState errorContinuousModeState, DataState alarmManualState, DataState alarmRateState, DataState alarmContinuousModeState, bool injectionStatus, OrganizationID layerId);

        /// <summary>
        /// Registers an injection layer with its related id and injection processor.
        /// </summary>
        /// <param name="layerId">Id of the layer.</param>
        /// <param name="layerName">Name of the layer.</param>
        /// <param name="layerObjectID">Id of the layer processor</param>
        /// <param name="layerInjectionProcessor">Layer injection object</param>
        /// <param name="validAlarmModes">available alarm modes for the layer.</param>
        /// <param name="validErrorModes">available error modes for the layer</param>
        /// <param name="validTypes">available error type for a layer.</param>
        /// <param name="priorityIndex">Place for layer within Layers list</param>
        void RegisterInjectionLayer(OrganizationID layerId, string layerName, IDbObjectID layerObjectID, IDbInjectionProcessor layerInjectionProcessor, List<GlobalInjectionMode> validAlarmModes, List<GlobalInjectionMode> validErrorModes, List<GlobalInjectionType> validTypes, int priorityIndex);

        /// <summary>
        /// Unregister an injection layer with its id and injection processor.
        /// If  the id is not registered, silently ignore the information.
        /// </summary>
        /// <param name="layerId">Id of the layer to unregister.</param>
        void UnregisterInjectionLayer(OrganizationID layerId);

        /// <summary>
        /// Starts the simulated error injection.
        /// </summary>
        void StartInjection();

        /// <summary>
        /// Stops the simulated error injection.
        /// </summary>
        void StopInjection();

        /// <summary>
        /// Enables or disables injection status for the specified layer.
        /// </summary>
        /// <param name="status">True to enable, false otherwise.</param>
        /// <param name="layerId">Corresponding layer id</param>
        void ResetInjectionStatus(bool status, OrganizationID layerId);

        /// <summary>
        /// Resets back to default injection type and mode values for the specified layer object.
        /// </summary>
        /// <param name="mode">Global injection application mode.</param>
        /// <param name="type">Global injection application type.</param>
        /// <param name="layerId">Corresponding layer id</param>
        void ResetTypeAndModeStatus(GlobalInjectionMode mode, GlobalInjectionType type, OrganizationID layerId);

        /// <summary>
        /// Updates the defect summary of all the injection layers.
        /// </summary>
        /// <param name="newDefectSummary">The injection layer defect summary.</param>
        void UpdateDefectSummary(string newDefectSummary);

        /// <summary>
        /// Resets back to currently selected layer to default settings
        /// </summary>
        void ResetCurrentlySelectedLayerToDefault();
    }
}
