/*
 * Links the instrument's test-ready notifications to a scenario activation controller.
 * EnableActivation stores the controller and registers a remotable proxy of this object with the
 * notifier. The invoker marshals the notifier's callbacks to private handlers. Those handlers map
 * the mounted test template to a scenario through the finder processor and switch the controller
 * with BeginScenarioChange, ActivateScenario and EndScenarioChange. Connect must precede
 * EnableActivation, because the notifier and finder come from the model provider and are cleared
 * on disconnect.
 */
using System;
using System.Threading;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DbTestPortalScenarioActivationProcessor : DbModelObjectProcessor<IDbApplicationScenarioActivationProcessorDependenciesProvider>, ITestReadyListener, IDbApplicationScenarioActivationProcessor, IScenarioActivationModel
    {
        #region[Fields]
        /// <summary>
        /// Runs listener callbacks on its own thread, either directly or through BeginInvoke.
        /// </summary>
        private readonly IInvokable m_invoker;
        /// <summary>
        /// Remotable proxy wrapping this instance. The notifier registers, unregisters and receives
        /// this proxy rather than this object, and sponsoring applies to it.
        /// </summary>
        private readonly ITestReadyListener m_testReadyListenerMbr;
        private readonly IRemotableObjectSponsor m_remotableObjectSponsor;
        private IDbMountedScenarioFinderProcessor m_mountedScenarioFinderProcessor;
        private ITestReadyNotifier m_testReadyNotifier;
        /// <summary>
        /// Non-null from EnableActivation until UnregistrationConfirmation runs; while it is null
        /// the handlers do nothing.
        /// </summary>
        private IScenarioActivationController m_activationController;

        #endregion

        #region[Constructor]

        public DbTestPortalScenarioActivationProcessor([NotNull] IModelDistributionManagerFactory modelDistributionManager, [NotNull]IInvokable invoker, IRemotableObjectFactory remotableObjectFactory, IRemotableObjectSponsor remotableObjectSponsor)
            : base(modelDistributionManager)
        {
            Guard.ThrowIfParamNull(invoker, "invoker");
            Guard.ThrowIfParamNull(remotableObjectFactory, "remotableObjectFactory");
            Guard.ThrowIfParamNull(remotableObjectSponsor, "remotableObjectSponsor");

            m_invoker = invoker;
            m_remotableObjectSponsor = remotableObjectSponsor;
            m_testReadyListenerMbr = remotableObjectFactory.CreateRemotableObjectForTarget<ITestReadyListener>(this);
        }

        #endregion

        #region[Public methods]

        void IScenarioActivationModel.EnableActivation(IScenarioActivationController activationController)
        {
            Guard.ThrowIfParamNull(activationController, "activationController");

            m_activationController = activationController;

            // The controller is stored before registering, so a confirmation arriving during
            // Register already finds it.
            m_testReadyNotifier.Register(m_testReadyListenerMbr);
        }

        void IScenarioActivationModel.DisableActivation()
        {
            // The controller stays set until UnregistrationConfirmation, so test-change callbacks
            // queued before then still reach it.
            m_testReadyNotifier.Unregister(m_testReadyListenerMbr);
        }

        void ITestReadyListener.RegistrationConfirmation(bool isTestChanging, IDbObject currentDbTestTemplate)
        {
            System.Action action = delegate
                                {
                                    RegistrationConfirmation(isTestChanging, currentDbTestTemplate);
                                };
            // BeginInvoke returns at once, so the remote notifier is not held while the controller
            // switches scenarios. A notifier that calls back on this thread, inside EnableActivation's
            // Register, is answered at once: EnableActivation must have activated a scenario on return.
            if (!m_invoker.InvokeRequired)
            {
                action();
                return;
            }
            m_invoker.BeginInvoke(action);
        }

        void ITestReadyListener.UnregistrationConfirmation()
        {
            System.Action action = delegate
                                {
                                    UnregistrationConfirmation();
                                };
            // Unlike RegistrationConfirmation, this is always queued through BeginInvoke, even on
            // the invoker's thread.
            m_invoker.BeginInvoke(action);
        }

        void ITestReadyListener.BeginTestChange()
        {
            System.Action action = delegate
                                {
                                    BeginTestChange();
                                };
            m_invoker.BeginInvoke(action);
        }

        void ITestReadyListener.EndTestChange(IDbObject currentDbTestTemplate)
        {
            System.Action action = delegate
                                {
                                    EndTestChange(currentDbTestTemplate);
                                };
            m_invoker.BeginInvoke(action);
        }

        #endregion

        #region[Private methods]

        private void RegistrationConfirmation(bool isTestChanging, IDbObject currentDbTestTemplate)
        {
            if (m_activationController != null)
            {
                // Test change in progress: clear the scenario and open a change, which
                // EndTestChange later closes.
                if (isTestChanging)
                {
                    m_activationController.ActivateScenario(null);
                    m_activationController.BeginScenarioChange();
                }
                else if (currentDbTestTemplate != null)
                {
                    // For example, a template that maps to scenario S yields BeginScenarioChange,
                    // ActivateScenario(S), EndScenarioChange. An unmatched template throws between
                    // BeginScenarioChange and EndScenarioChange.
                    m_activationController.BeginScenarioChange();
                    var configurationProvider = new TestPortalConfigurationProvider(currentDbTestTemplate);
                    var mountedScenario = m_mountedScenarioFinderProcessor.GetMountedScenario(configurationProvider);
                    Guard.ThrowIfTrue(mountedScenario == null,
                                      new InvalidOperationException(
                                          "The instrument has mounted a test that is not recognized by the application! This could signify a missing application plugin."));

                    m_activationController.ActivateScenario(mountedScenario);
                    m_activationController.EndScenarioChange();
                }
                else
                {
                    // No test mounted: activate nothing, with no Begin/End pair.
                    m_activationController.ActivateScenario(null);
                }

                // Sponsoring of the proxy starts only when a controller is set; with a null
                // controller nothing happens at all.
                m_remotableObjectSponsor.StartSponsoring(m_testReadyListenerMbr as MarshalByRefObject);
            }
        }

        private void UnregistrationConfirmation()
        {
            // Guard throws if no controller is set, e.g. for an unregistration without an earlier
            // EnableActivation.
            Guard.ThrowIfParamNull(m_activationController, "activationController");

            m_activationController = null;
            m_remotableObjectSponsor.StopSponsoring(m_testReadyListenerMbr as MarshalByRefObject);
        }

        private void BeginTestChange()
        {
            if (m_activationController != null)
            {
                // The scenario is cleared before confirming. A thread-pool thread then sends the
                // confirmation, with the proxy passed as state, so the invoker thread does not
                // wait on the remote call.
                m_activationController.BeginScenarioChange();
                m_activationController.ActivateScenario(null);

                ThreadPool.QueueUserWorkItem(state => { m_testReadyNotifier.ConfirmNotUsingTestComplete((ITestReadyListener) state); }, m_testReadyListenerMbr);
            }
        }

        private void EndTestChange(IDbObject currentDbTestTemplate)
        {
            if (m_activationController != null)
            {
                // Closes the change opened by BeginTestChange or by a registration with
                // isTestChanging, after activating the mounted scenario or none.
                if (currentDbTestTemplate != null)
                {
                    var configurationProvider = new TestPortalConfigurationProvider(currentDbTestTemplate);
                    var mountedScenario = m_mountedScenarioFinderProcessor.GetMountedScenario(configurationProvider);
                    Guard.ThrowIfTrue(mountedScenario == null,
                                      new InvalidOperationException(
                                          "The instrument has mounted a test that is not recognized by the application! This could signify a missing application plugin."));

                    m_activationController.ActivateScenario(mountedScenario);
                }
                else
                {
                    m_activationController.ActivateScenario(null);
                }

                m_activationController.EndScenarioChange();
            }
        }

        #endregion

        #region[Override]

        protected override void OnApplicationConnectModels(IDbApplicationScenarioActivationProcessorDependenciesProvider modelProvider)
        {
            // The provider must also be a test-portal provider; otherwise Guard throws, naming
            // testPortalModelProvider.
            var testPortalModelProvider = modelProvider as ITestPortalScenarioActivationProcessorDependenciesProvider;
            Guard.ThrowIfParamNull(testPortalModelProvider, "testPortalModelProvider");
            m_testReadyNotifier = testPortalModelProvider.TestReadyNotifierOperation;
            m_mountedScenarioFinderProcessor = modelProvider.MountedScenarioFinderProcessor;
        }

        protected override void OnApplicationDisconnectModels()
        {
            // This does not unregister from the notifier. DisableActivation called after this
            // would dereference a null notifier.
            m_testReadyNotifier = null;
            m_mountedScenarioFinderProcessor = null;
        }

        #endregion
    }
}
