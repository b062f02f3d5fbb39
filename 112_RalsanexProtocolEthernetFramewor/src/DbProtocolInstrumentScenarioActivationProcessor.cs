using System;
using System.Diagnostics;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Utility class to get:
    ///     1. ActivationController for activating the 'Protocol-Instrument' scenario.
    ///     2. set callback for ActivationController.
    /// </summary>
    /// <remarks>
    ///     1. This class has to be instantiated after creating ActivationService.
    ///     2. This class has to be disposed when ActivationService is disposed.
    /// </remarks>
    public sealed class DbProtocolInstrumentScenarioActivationProcessor : DbModelObjectProcessor<IDbApplicationScenarioActivationProcessorDependenciesProvider>, IDbApplicationScenarioActivationProcessor, IScenarioActivationModel
    {
        // ======================================== Members ===========================================
        private IDbMountedScenarioFinderProcessor m_mountedScenarioFinderProcessor;

        /// <summary>
        /// Set by EnableActivation and cleared by DisableActivation; while null, no scenario is
        /// activated.
        /// </summary>
        private IScenarioActivationController m_activationController;

        /// <summary>
        /// m_loadOperationManager is used to determine whether this manager is being instantiated
        /// in the middle of a Configuration context (i.e. Load, RestoreDefault, RollBack)
        /// </summary>
        private IDbDirectorConfigurationLoadOperationManagerProcessor m_loadOperationManager;

        ///<summary>
        /// This member represents whether the instrument is busy Synchronizing test contexts or not.
        /// By Synchronizing test context we mean Load, RestoreDefault and RollBack operation. 
        /// Initially during the instrument start up, it is Free.
        ///</summary>
        private bool m_isInstrumentBusyInSynchronizingTestContexts;

        private ISimplifiedTestConfiguration m_simplifiedTestConfiguration;

        private ITestInjection m_testInjection;

        private ITestState m_testState;

        private readonly IUserInputBlocker m_userInputBlocker;

        /// <summary>
        /// Holds -1 when no block is recorded; it is reset after each activation.
        /// </summary>
        private int m_userBlockerID = -1;

        private readonly IInvokable m_invoker;

        private EApplicationType m_currentApplicationType;

        private EToolSelection m_currentToolSelection = EToolSelection.TestToolSelectionNone;

        /// <summary>
        /// Set before the unregistering in DisableActivation, so notifications already marshalled
        /// to the invoker thread are dropped once disabling has started.
        /// </summary>
        private bool m_isDisconnected;

        //---- Constructor ---------------------------------
        /// <summary>
        /// Constructor:    Initialized the 'ScenarioActivationProcessor' with ActivationController.
        /// </summary>
        /// <param name="modelDistributionManager"> The class factory for IComClassFactory interface. This interface is used for accessing InstrumentConfiguration object.</param>
        /// <param name="userInputBlocker">The user input blocker at the application level</param>
        /// <param name="invoker">The invoker associated with the ActivationService</param>
        /// <exception cref="NullReferenceException">
        ///     1. Appropriate error-messages are thrown when the 'modelDistributionManager', 'userInputBlocker' 
        ///         or 'invoker' is 'null'.
        /// </exception>
        public DbProtocolInstrumentScenarioActivationProcessor(IModelDistributionManagerFactory modelDistributionManager, IUserInputBlocker userInputBlocker, IInvokable invoker)
            : base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(invoker, "invoker");
            Guard.ThrowIfParamNull(userInputBlocker, "userInputBlocker");
            m_invoker = invoker;
            m_userInputBlocker = userInputBlocker;
        }

        // ------ Method EnableActivation ------
        /// <summary>
        /// This method is called by the application in EnableActivation-interface.
        /// </summary>
        /// <param name="activationController">The ActivationController associated with this InstrumentScenario</param>
        void IScenarioActivationModel.EnableActivation(IScenarioActivationController activationController)
        {
            // The controller must be stored before RegistrationConfirmation, because the
            // activation attempt at its end needs it.
            Guard.ThrowIfParamNull(activationController, "activationController");

            m_activationController = activationController;

            // register for SimplifiedTestConfiguration and TestInjection notifications
            RegistrationConfirmation();

            // This is cleared only after registration, so any notification handled during
            // registration is ignored.
            m_isDisconnected = false;
        }

        // ------ Method: DisableActivation ------
        /// <summary>
        /// This method is called by the application in DisableActivation-interface.
        /// </summary>
        void IScenarioActivationModel.DisableActivation()
        {
            m_isDisconnected = true;
            UnregistrationConfirmation();
        }

        // ------ Method: RegistrationConfirmation ------
        /// <summary>
        /// This method registers for SimplifedTestConfiguration and TestInjection notifications.
        /// </summary>
        private void RegistrationConfirmation()
        {
            // The models come from OnApplicationConnectModels, so EnableActivation must follow
            // that call or these guards throw.
            Guard.ThrowIfParamNull(m_simplifiedTestConfiguration, "m_simplifiedTestConfiguration");
            // get the current application type
            m_currentApplicationType = m_simplifiedTestConfiguration.ApplicationType;

            // register for notification from SimplifiedTestConfiguration model
            ((BaseObject)m_simplifiedTestConfiguration).BaseObjectChanged += SimplifiedTestConfiguration_NotifyObjectChanged;

            Guard.ThrowIfParamNull(m_testInjection, "m_testInjection");

            // get the current tool-selection
            m_currentToolSelection = m_testInjection.ToolSelection;

            // register for notification from TestInjection model
            ((BaseObject)m_testInjection).BaseObjectChanged += TestInjection_NotifyObjectChanged;

            Guard.ThrowIfParamNull(m_testState, "m_testState");

            // register for notification from TestState model
            ((BaseObject)m_testState).BaseObjectChanged += TestState_NotifyObjectChanged;

            // mount the appropriate scenario since we have already
            // received the notification for application-type and tool-selection
            // We need to do this since the Instacom apps registered after
            // the Instrument-Layer got registered and completed mounting stage.
            Trace.WriteLine("=================================");
            // The application type and tool selection were read just above, so the first scenario
            // is activated here without waiting for a change notification.
            Trace.WriteLine(string.Format("Mounting scenario from RegistrationConfirmation : {0} and {1}", m_currentApplicationType, m_currentToolSelection));
            // Activation is attempted last, after all three subscriptions are in place.
            TryActivateScenarioFromInstrumentConfiguration();
        }

        // ------ Method: UnregistrationConfirmation ------
        /// <summary>
        /// This method un-registers for SimplifedTestConfiguration and TestInjection notifications.
        /// </summary>
        private void UnregistrationConfirmation()
        {
            // DisableActivation without an earlier EnableActivation throws here, after
            // m_isDisconnected is already set.
            Guard.ThrowIfParamNull(m_activationController, "activationController");

            m_activationController = null;

            if (m_simplifiedTestConfiguration != null)
            {
                // Unregister notification to SimplifiedTestConfiguration model
                ((BaseObject)m_simplifiedTestConfiguration).BaseObjectChanged -= SimplifiedTestConfiguration_NotifyObjectChanged;
            }

            if (m_testInjection != null)
            {
                try
                {
                    // A running injection is stopped before unsubscribing. Any failure is only
                    // traced, so unregistration always goes on.
                    if (m_testInjection.RunningStatus)
                    {
                        m_testInjection.RunningStatus = false;
                        // Sleep(0) gives up the rest of the time slice so other ready threads can
                        // run after the stop request.
                        System.Threading.Thread.Sleep(0);
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("====================================");
                    Trace.WriteLine("Exception while setting running status to stop running target :" + e.Message);
                    Trace.WriteLine("====================================");
                }

                // Unregister notification to TestInjection model
                ((BaseObject)m_testInjection).BaseObjectChanged -= TestInjection_NotifyObjectChanged;
            }

            if (m_testState != null)
            {
                // Unregister notification to TestState model
                ((BaseObject)m_testState).BaseObjectChanged -= TestState_NotifyObjectChanged;
            }
        }

        /// <summary>
        /// This method will check whether the associated application type or the associated tool selection
        /// is not null and then call 'TryActivateScenario()' to check whether the scenario can be activated.
        /// </summary>
        private void TryActivateScenarioFromInstrumentConfiguration()
        {
            OrganizationID associatedScenarioId;
            // Without a controller, the application type and tool selection are still recorded but
            // nothing is activated.
            if (m_activationController != null)
            {
                var configuration = new ApplicationTypeScenarioConfiguration(m_currentApplicationType, m_currentToolSelection);
                associatedScenarioId = GetAssociatedScenario(delegate { return m_mountedScenarioFinderProcessor.GetMountedScenario(configuration); });

                if (associatedScenarioId != null)
                {
                    // The old scenario is deactivated by ActivateScenario(null) before the new one
                    // is activated, inside one Begin/End pair.
                    m_activationController.BeginScenarioChange();

                    // deactivate current scenario, if any active.
                    m_activationController.ActivateScenario(null);

                    // activate new scenario
                    m_activationController.ActivateScenario(associatedScenarioId);
                    m_activationController.EndScenarioChange();

                    // The input block is released only after a successful scenario change, so a
                    // call that finds no scenario keeps the block.
                    if (m_userBlockerID != -1)
                    {
                        m_userInputBlocker.Unblock(m_userBlockerID);
                    }
                    m_userBlockerID = -1;
                }
            }
        }

        /// <summary>
        /// Gets an associated scenario given the specified delegate.
        /// </summary>
        /// <param name="function">The function delegate.</param>
        /// <returns>
        ///     If there is no associated-scenario.
        ///     or
        ///     If current application-type or tool-selection is neither instrumentConfigurationApplicationType nor instrumentConfigurationToolSelection.
        ///     'null' is returned.
        ///     Else
        ///     An associated scenario-id is returned.
        /// </returns>
        private OrganizationID GetAssociatedScenario(Func<OrganizationID> function)
        {
            Guard.ThrowIfParamNull(function, "function");
            // A scenario is looked up only when the two agree: the tools with a tool selected, or
            // another application type with no tool. A half-made change returns null without a lookup.
            if (m_currentApplicationType == EApplicationType.ApplicationTypeTools && m_currentToolSelection == EToolSelection.TestToolSelectionNone ||
                    (m_currentApplicationType != EApplicationType.ApplicationTypeTools && m_currentToolSelection != EToolSelection.TestToolSelectionNone))
            {
                return null;
            }

            return function.Invoke();
        }

        /// <summary>
        /// This method will be called when a notification is being raised from Instrument-Layer's 
        /// 'SimplifiedTestConfiguration'.
        /// </summary>
        /// <param name="sender">The sender has no significance.</param>
        /// <param name="e">'Notification' arguments will contain the updated base-object.</param>
        private void SimplifiedTestConfiguration_NotifyObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            // Changes during Load, RestoreDefault or RollBack, or during a configuration load, are
            // dropped and not queued. m_current* is then not updated, so a later notification with
            // the same value does not activate anything.
            if (m_isInstrumentBusyInSynchronizingTestContexts || m_loadOperationManager.IsConfigurationLoadOperationInProgress())
            {
                return;
            }
            var simplifiedTestConfiguration = e.BaseObject as ISimplifiedTestConfiguration;
            // Updates are marshalled to the invoker thread so that the state and the controller
            // are changed on one thread only.
            if (m_invoker.InvokeRequired)
            {
                m_invoker.Invoke(new UpdateSimplifiedTestConfigurationDelegate(UpdateSimplifiedTestConfiguration), new object[] { simplifiedTestConfiguration });
            }
            else
            {
                UpdateSimplifiedTestConfiguration(simplifiedTestConfiguration);
            }
        }// Method: SimplifiedTestConfiguration_NotifyObjectChanged

        /// <summary>
        /// Updates the simplified test configuration.
        /// </summary>
        /// <param name="simplifiedTestConfiguration">The simplified test configuration.</param>
        private void UpdateSimplifiedTestConfiguration(ISimplifiedTestConfiguration simplifiedTestConfiguration)
        {
            if (m_isDisconnected)
            {
                return;
            }

            // Only a real change of application type activates again; a repeated notification with
            // the same value does nothing.
            if ((simplifiedTestConfiguration != null) && (simplifiedTestConfiguration.ApplicationType != m_currentApplicationType))
            {
                m_currentApplicationType = simplifiedTestConfiguration.ApplicationType;

                // since we have a new application-type notification
                // we need to mount a new scenario
                Trace.WriteLine("=================================");
                Trace.WriteLine(string.Format("Mounting scenario from SimplifiedTestConfiguration notification : {0}", m_currentApplicationType));
                TryActivateScenarioFromInstrumentConfiguration();
            }
        }// Method: UpdateSimplifiedTestConfiguration

        /// <summary>
        /// This method will be called when a notification is being raised from Instrument-Layer's 
        /// 'Test-Injection'.
        /// </summary>
        /// <param name="sender">The sender has no significance.</param>
        /// <param name="e">'Notification' arguments will contain the updated 'Test-Injection'.</param>
        private void TestInjection_NotifyObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            if (m_isInstrumentBusyInSynchronizingTestContexts || m_loadOperationManager.IsConfigurationLoadOperationInProgress())
            {
                return;
            }
            var testInjection = e.BaseObject as ITestInjection;
            if (m_invoker.InvokeRequired)
            {
                m_invoker.Invoke(new UpdateTestInjectionDelegate(UpdateTestInjection), new object[] { testInjection });
            }
            else
            {
                UpdateTestInjection(testInjection);
            }
        }// Method: TestInjection_NotifyObjectChanged

        ///<summary>
        /// Updates the test injection.
        ///</summary>
        ///<param name="testInjection">The test injection.</param>
        private void UpdateTestInjection(ITestInjection testInjection)
        {
            if (m_isDisconnected)
            {
                return;
            }

            // As with the application type, only a changed tool selection activates again.
            if ((testInjection != null) && (testInjection.ToolSelection != m_currentToolSelection))
            {
                m_currentToolSelection = testInjection.ToolSelection;

                // since we have a new tool-selection notification
                // we need to mount a new scenario
                Trace.WriteLine("=================================");
                Trace.WriteLine(string.Format("Mounting scenario from TestInjection notification : {0}", m_currentToolSelection));
                TryActivateScenarioFromInstrumentConfiguration();
            }
        }

        ///<summary>
        /// This method is used to track the instrument-configuration sub-system state transitions.
        ///</summary>
        ///<param name="sender">The sender has no significance.</param>
        ///<param name="e">'Notification' arguments will contain the updated 'Test-State'.</param>
        private void TestState_NotifyObjectChanged(object sender, NotifyObjectChangedEventArgs e)
        {
            var testState = e.BaseObject as ITestState;
            // Test state is handled on the calling thread without marshalling, so the busy flag
            // can change on a notification thread.
            UpdateTestState(testState);
        }// Method: TestState_NotifyObjectChanged

        /// <summary>
        /// Updates the test state. Here we are trying to track the instrument state is whether instrument is 
        /// busy in some context like(Load, RestoreDefault, RollBack) or instrument is free.
        /// </summary>
        /// <param name="testState">State of the test.</param>
        private void UpdateTestState(ITestState testState)
        {
            if (m_isDisconnected || testState == null)
            {
                return;
            }

            // The busy flag turns on when synchronization starts and turns off only on the move to
            // free running; other states leave it unchanged.
            if (testState.TestStateValue == ETestState.TestStateLoadingFromFile && !m_isInstrumentBusyInSynchronizingTestContexts)
            {
                m_isInstrumentBusyInSynchronizingTestContexts = true;
                Trace.WriteLine("=================================");
                Trace.WriteLine("Instrument is busy in Load/RestoreDefault/RollBack operation.");
            }
            else if (testState.TestStateValue == ETestState.TestStateMonitoringStopped && m_isInstrumentBusyInSynchronizingTestContexts)
            {
                //This is the time when instrument comes back to free state from busy state because of Load/RestoreDefault/RollBack operation.
                m_isInstrumentBusyInSynchronizingTestContexts = false;
                Trace.WriteLine("=================================");
                Trace.WriteLine("Instrument is free from last Load/RestoreDefault/RollBack operation.");
            }
        }// Method: UpdateTestState

        ///<summary>
        /// Ons the application connect models.
        ///</summary>
        ///<param name="modelProvider">The model provider.</param>
        protected override void OnApplicationConnectModels(IDbApplicationScenarioActivationProcessorDependenciesProvider modelProvider)
        {
            // The provider must be the protocol instrument type; another type gives null and the
            // guard throws.
            var dependenciesProvider = modelProvider as IProtocolInstrumentScenarioActivationProcessorDependenciesProvider;
            Guard.ThrowIfParamNull(dependenciesProvider, "activationModelProvider");
            m_simplifiedTestConfiguration = dependenciesProvider.SimplifiedConfigurationModel;
            m_testInjection = dependenciesProvider.TestInjectionModel;
            m_testState = dependenciesProvider.TestStateModel;
            m_mountedScenarioFinderProcessor = dependenciesProvider.MountedScenarioFinderProcessor;
            m_loadOperationManager = dependenciesProvider.DirConfigLoadOperationMgrProcessor;
        }// Method: OnApplicationConnectModels

        ///<summary>
        /// Ons the application disconnect models.
        ///</summary>
        protected override void OnApplicationDisconnectModels()
        {
            // These are cleared with no unsubscribing, so DisableActivation must run first to
            // detach the handlers.
            m_simplifiedTestConfiguration = null;
            m_testInjection = null;
            m_testState = null;
            m_mountedScenarioFinderProcessor = null;
            m_loadOperationManager = null;
        }// Method: OnApplicationDisconnectModels

        private delegate void UpdateSimplifiedTestConfigurationDelegate(ISimplifiedTestConfiguration simplifiedTestConfiguration);

        private delegate void UpdateTestInjectionDelegate(ITestInjection testInjection);
    }
}
