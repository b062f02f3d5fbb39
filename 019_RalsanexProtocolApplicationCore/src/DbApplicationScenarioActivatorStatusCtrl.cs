/*
 * Keeps a database model of the scenario activator's status in step with live notifications. The
 * constructor subscribes to the activator status and disposal unsubscribes. Each notification
 * copies the relevant values into the model and raises an object change. While models are
 * connected, the active unit monitor processor also receives the scenario-changing flag and the
 * activated scenario. Between a disconnect and the next connect the processor is null, and those
 * calls are skipped.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;

namespace Ralsanex.Protocol.Application.Core
{
    internal sealed class DbApplicationScenarioActivatorStatusCtrl : DbModelObjectController<IDbApplicationScenarioActivatorStatusDependenciesProvider,
                                                                                             IDbApplicationScenarioActivatorStatus,
                                                                                             DbApplicationScenarioActivatorStatus>,
                                                                     IScenarioActivatorStatusListener, IDbApplicationScenarioActivatorStatusCtrl
    {
        private readonly IScenarioActivatorStatus m_activatorStatus;
        /// <summary>
        /// Set on model connect and cleared on disconnect, so every use checks it for null.
        /// </summary>
        private IDbActiveUnitMonitorProcessor m_dbActiveUnitMonitorProcessor;

        public DbApplicationScenarioActivatorStatusCtrl(IScenarioActivatorStatus activatorStatus, IDbObjectID modelID, IDbObjectBinaryFormatter<DbApplicationScenarioActivatorStatus> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IModelDistributionManagerFactory modelDistributionManager)
            : base(modelDistributionManager, modelID, binaryFormatter, persistencyDescription, clientDbManager)
        {
            m_activatorStatus = activatorStatus;
            // The registration lasts until OnDbObjectControllerDispose unregisters this
            // controller.
            m_activatorStatus.RegisterForNotifications(this);
        }

        #region IScenarioActivatorStatusListener Members

        public void OnBeginScenarioChange()
        {
            Model.IsScenarioChanging.Value = true;

            if (m_dbActiveUnitMonitorProcessor != null)
            {
                m_dbActiveUnitMonitorProcessor.SetIsScenarioChangingState(true);
            }

            RaiseObjectChanged();
        }

        /// <summary>
        /// Reads the new scenario once and uses it for both the model and the processor. The
        /// processor gets the scenario before its changing flag is cleared.
        /// </summary>
        public void OnEndScenarioChange()
        {
            Protocol.Client.Framework.Types.OrganizationID organizationID = m_activatorStatus.CurrentlyActivatedScenario;
            Model.CurrentlyActivatedScenario.Value = organizationID;

            Model.IsScenarioChanging.Value = false;

            if (m_dbActiveUnitMonitorProcessor != null)
            {
                m_dbActiveUnitMonitorProcessor.SetCurrentScenario(organizationID);
                m_dbActiveUnitMonitorProcessor.SetIsScenarioChangingState(false);
            }

            RaiseObjectChanged();
        }

        public void OnScenarioActivationTypeChanged()
        {
            Model.CurrentActivationType.Value = m_activatorStatus.CurrentActivationType;

            RaiseObjectChanged();
        }

        #endregion

        #region DbModelObjectController Members

        protected override void OnApplicationConnectModels(IDbApplicationScenarioActivatorStatusDependenciesProvider modelProvider)
        {
            m_dbActiveUnitMonitorProcessor = modelProvider.ActiveUnitMonitorOperation;
            // Seeds the processor with the scenario that is active at connect time, because
            // otherwise it would only learn the scenario at the next OnEndScenarioChange.
            m_dbActiveUnitMonitorProcessor.SetCurrentScenario(m_activatorStatus.CurrentlyActivatedScenario);
        }

        protected override void OnApplicationDisconnectModels()
        {
            m_dbActiveUnitMonitorProcessor = null;
        }

        #endregion

        protected override void OnDbObjectControllerDispose()
        {
            m_activatorStatus.UnregisterFromNotifications(this);
        }

        /// <summary>
        /// Until the first notification arrives, the object and all three fields are marked
        /// unavailable rather than given default values.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            Model.State = Instrument.DatabaseTypes.ObjectState.Unavailable;
            Model.CurrentActivationType.State = Instrument.DatabaseTypes.DataState.Unavailable;
            Model.CurrentlyActivatedScenario.State = Instrument.DatabaseTypes.DataState.Unavailable;
            Model.IsScenarioChanging.State = Instrument.DatabaseTypes.DataState.Unavailable;
        }
    }
}
