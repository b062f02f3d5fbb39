using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// The models are cached while connected and released on disconnect; selection checks depend on
    /// m_modelProvider being set.
    /// </summary>
    public abstract class DbScenarioMountingProcessor : DbModelObjectProcessor<IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider>, IDbProtocolInstrumentBasedScenarioMountingProcessor,
        ISelectionModelListener
    {
        #region Private fields

        private ISimplifiedTestConfiguration m_simplifiedTestConfiguration;
        private ITestInjection m_testInjection;// Needed when mounting

        private readonly IDbCompatibilityAppScenarioManagerMountingProcessor m_scenarioManagerMountingProcessor;

        private bool m_isActivated;

        /// <summary>
        /// Set in OnApplicationConnectModels and cleared on disconnect; the VerifyIfCan* methods
        /// dereference it and so need models connected.
        /// </summary>
        private IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider m_modelProvider; // Cache the model provider !

        #endregion

        #region Constructor

        protected DbScenarioMountingProcessor(IModelDistributionManagerFactory modelDistributionManager, IDbCompatibilityAppScenarioManagerMountingProcessor scenarioManagerMountingProcessor) : base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(scenarioManagerMountingProcessor, "scenarioManagerMountingProcessor");

            m_scenarioManagerMountingProcessor = scenarioManagerMountingProcessor;
        }

        #endregion

        #region IPlayerModelObjectProcessor overridden methods

        protected sealed override void OnApplicationConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(modelProvider.SimplifiedTestConfigurationModel, "SimplifiedTestConfigurationModel");
            Guard.ThrowIfParamNull(modelProvider.TestInjectionModel, "TestInjectionModel");
            Guard.ThrowIfParamNull(modelProvider.ScenarioSelectionModelListenerRegistration, "ScenarioSelectionModelListenerRegistration");

            // The model provider and the models are stored before registering as a selection
            // listener, because a callback can read m_modelProvider as soon as registration
            // completes.
            m_modelProvider = modelProvider;

            m_simplifiedTestConfiguration = modelProvider.SimplifiedTestConfigurationModel;
            m_testInjection = modelProvider.TestInjectionModel;

            m_scenarioManagerMountingProcessor.RegisterSelectionModelListener(this);

            OnConnectModels(modelProvider);
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // The derived hook runs first, while the models are still reachable, and the listener
            // is unregistered before the references are cleared.
            OnDisconnectModels();

            m_scenarioManagerMountingProcessor.UnregisterSelectionModelListener(this);

            m_simplifiedTestConfiguration = null;
            m_testInjection = null;

            m_modelProvider = null; // Do not keep reference on current model !
        }

        #endregion

        #region IScenario method

        void IActivable.Activate()
        {
            m_isActivated = true;
            OnActivate();
        }

        void IActivable.Deactivate()
        {
            m_isActivated = false;
            OnDeactivate();
        }

        bool IActivable.IsActivated
        {
            get
            {
                return m_isActivated;
            }
        }

        #endregion

        #region ScenarioUnit overridden methods

        /// <summary>
        /// When subscribing to this method, you are responsible of appropriately directly set (ApplicationType and ToolSelection) of the specified <see cref="IScenarioSelectionUnit.SelectionModel"/>.
        /// <para>If you think you want still keep the possibility to verify the ApplicationType &amp; ToolSelection values later on, then you should directly set the right values and call <c>UpdateComboBoxListBySelection</c> method of the global model.</para>
        /// </summary>
        protected virtual ERemoteConnectionType AssociatedRemoteConnectionType()
        {
            return ERemoteConnectionType.ERemoteConnectionTypeNone;
        }

        void IMountable.Mount()
        {
            // A fresh selector is built on every mount from the models currently cached; outside a
            // model connection both are null.
            Mount(new ApplicationTypeSelector(m_simplifiedTestConfiguration, m_testInjection));
        }

        protected abstract void Mount(IApplicationTypeSelector applicationTypeSelector);

        /// <summary>
        /// The method in charge of allowing the scenario to be available or not.
        /// </summary>
        /// <param name="criteriaProvider">Availability criteria provider to consider before determining the visibility of the scenario.</param>
        /// <returns>True of the scenario is to be made available/visible, else False to hide it.</returns>
        public abstract bool CanScenarioAvailable(IDbScenarioManagerAvailibilityCriteriaMonitoringProcessor criteriaProvider);

        /// <summary>
        /// Indicates whether the scenario specified by <paramref name="scenarioConfiguration"/> is mounted or not.
        /// This will determine whether the scenario specified should highlighted or not in order to give the user the current mounting status/situation.
        /// </summary>
        /// <param name="scenarioConfiguration">Scenario configuration to check.</param>
        /// <returns>True if mounted, else False.</returns>
        public abstract bool IsMounted(IScenarioConfiguration scenarioConfiguration);

        #endregion

        #region Processor models methods

        protected virtual void OnConnectModels(IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider modelProvider)
        {

        }

        protected virtual void OnDisconnectModels()
        {

        }

        #endregion

        #region ScenarioUnit methods

        protected virtual void OnActivate()
        {

        }

        protected virtual void OnDeactivate()
        {

        }

        #endregion

        #region ISelectionModelListener implementation

        void ISelectionModelListener.OnSelected(OrganizationID senderId, UnitType targetType)
        {
        }

        void ISelectionModelListener.OnSynchronized(OrganizationID senderId, UnitType targetType)
        {
        }

        void ISelectionModelListener.OnDeselected(OrganizationID senderId, UnitType targetType)
        {
        }

        /// <summary>
        /// SIU will need to attach to this method an appropriate setting of the currently selected ApplicationType and ToolSelection.
        /// IMPORTANT : You will need to call <see cref="IScenarioManagerMountingProcessor.UpdateComboBoxListBySelection"/> method as well !
        /// </summary>
        void ISelectionModelListener.OnPreApplyCurrentSelection(OrganizationID senderId, UnitType targetType)
        {
        }

        void ISelectionModelListener.OnApplyCurrentSelection(OrganizationID senderId, UnitType targetType)
        {
        }

        bool ISelectionModelListener.VerifyIfCanSelect(OrganizationID senderId, UnitType targetType)
        {
            // When the instrument is not available selection is always allowed, and the derived
            // check runs only when it is available.
            return !m_modelProvider.IsInstrumentAvailable || OnVerifyIfCanSelect();
        }

        protected virtual bool OnVerifyIfCanSelect()
        {
            return true;
        }

        bool ISelectionModelListener.VerifyIfCanDeselect(OrganizationID senderId, UnitType targetType)
        {
            return !m_modelProvider.IsInstrumentAvailable || OnVerifyIfCanDeselect();
        }

        protected virtual bool OnVerifyIfCanDeselect()
        {
            return true;
        }

        bool ISelectionModelListener.VerifyIfCanApplyCurrentSelection(OrganizationID senderId, UnitType targetType)
        {
            return !m_modelProvider.IsInstrumentAvailable || OnVerifyIfCanApplyCurrentSelection();
        }

        protected virtual bool OnVerifyIfCanApplyCurrentSelection()
        {
            return true;
        }

        #endregion
    }
}
