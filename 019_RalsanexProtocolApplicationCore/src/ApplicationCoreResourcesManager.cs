/*
 * Prepares client and instrument resources for application-core units on top of ResourcesManager.
 * It seals the base load, unload, start, wait and stop hooks, does shipment-manager and
 * model-operation bookkeeping in them, and forwards to OnAppCore virtuals. Subclasses call a Setup
 * method for each ClientResources set: shell, legacy, live, shared or cloned instrument. Each
 * Setup method attaches callbacks that add manifests, portals, publication factories and notifiers
 * to that set. Live entries go into LiveInstruments, which OnWaitForResourcesStarted fills with a
 * shipment manager, model operation manager and proxied test portal, and which OnStopResources
 * empties again. Shared and cloned entries live in private dictionaries and acquire from, and
 * release back to, another director's resources on activation and deactivation.
 */
using System.Collections.Generic;
using Castle.DynamicProxy;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.ObjectDelivery;


namespace Ralsanex.Protocol.Application.Core
{
    public abstract class ApplicationCoreResourcesManager<TAppInfo> : ResourcesManager, IApplicationCoreResourcesManagerProcessor where TAppInfo : IClientApplicationInfo
    {

        #region Declarations

        /// <summary>
        /// Client-side shipment manager, registered under m_clientShipmentManagerID for the span
        /// between load and unload, and also the source that clones are created from and destroyed
        /// by.
        /// </summary>
        private readonly IClientObjectShipmentManager m_clientShipmentManager;
        private readonly IShipmentManagerRegistration m_shipmentManagerRegistration;
        private readonly IModelOperationManagerFactory m_modelOperationManagerFactory;
        private readonly IInterceptorFactory m_interceptorFactory;
        private readonly IProxyGeneratorProvider m_proxyFactory;
        private readonly ShipmentManagerID m_clientShipmentManagerID;

        /// <summary>
        /// Keyed by the resources passed to SetupDirectorSharedInstrumentResources; its activation
        /// and deactivation callbacks look entries up here by the same key.
        /// </summary>
        private readonly IDictionary<ClientResources, SharedInstrumentInfo> m_sharedInstruments =
            new Dictionary<ClientResources, SharedInstrumentInfo>();

        /// <summary>
        /// Keyed by the resources passed to SetupDirectorClonedClientAndInstrumentResources; each
        /// entry holds the clone state between activation and deactivation.
        /// </summary>
        private readonly IDictionary<ClientResources, ClonedClientAndInstrumentInfo> m_clonedClientsAndInstruments =
            new Dictionary<ClientResources, ClonedClientAndInstrumentInfo>();

        private readonly IClientModelPublicationFactory m_clientModelPublicationFactory;

        protected delegate IProtocolInstrument GetInstrumentDelegate();
        protected delegate IActionExecutionEngine GetOperationExecutionEngineDelegate();

        /// <summary>
        /// The delegates are stored rather than invoked, so the instrument and engine are only
        /// obtained once resources have started; the other properties are filled by
        /// OnWaitForResourcesStarted and cleared by OnStopResources.
        /// </summary>
        protected sealed class LiveInstrumentInfo
        {
            internal GetInstrumentDelegate Instrument { get; private set; }
            internal GetOperationExecutionEngineDelegate OperationExecutionEngine { get; private set; }

            internal IInstrumentModelOperationManagerModelProvider ModelOperationManagerModelProvider { get; set; }

            public ShipmentManagerID ShipmentManagerID { get; set; }
            public IModelOperationManager ModelOperationManager { get; set; }
            public ICtrlTestPortal TestPortal { get; set; }

            public LiveInstrumentInfo(GetInstrumentDelegate instrument, GetOperationExecutionEngineDelegate operationExecutionEngine)
            {
                OperationExecutionEngine = operationExecutionEngine;
                Instrument = instrument;
            }
        }

        private sealed class SharedInstrumentInfo
        {
            public IApplicationCoreDirectorResources ResourcesToShareFrom { get; private set; }

            public SharedInstrumentInfo(IApplicationCoreDirectorResources resourcesToShareFrom)
            {
                ResourcesToShareFrom = resourcesToShareFrom;
            }
        }

        /// <summary>
        /// The source resources are fixed at setup; the two IDs and the cloned manager are set on
        /// activation and reset to null on deactivation.
        /// </summary>
        private sealed class ClonedClientAndInstrumentInfo
        {
            public IApplicationCoreDirectorResources ResourcesToCloneFrom { get; private set; }

            public ShipmentManagerID ClonedClientShipmentManagerID { get; set; }
            public IClientObjectShipmentManager ClonedClientShipmentManager { get; set; }

            public ShipmentManagerID ClonedInstrumentShipmentManagerID { get; set; }

            public ClonedClientAndInstrumentInfo(IApplicationCoreDirectorResources resourcesToCloneFrom)
            {
                ResourcesToCloneFrom = resourcesToCloneFrom;
            }
        }

        #endregion Declarations


        #region Properties

        protected ISplashScreenController SplashScreenController { get; private set; }

        protected TAppInfo ApplicationInfo { get; private set; }
        /// <summary>
        /// Entries are added only by SetupDirectorLiveInstrumentResources and are walked in full on
        /// every start and stop.
        /// </summary>
        protected IDictionary<ClientResources, LiveInstrumentInfo> LiveInstruments { get; private set; }

        #endregion Properties

        #region Constructors

        protected ApplicationCoreResourcesManager(IResourcesPublisher resourcesPublisher, TAppInfo applicationInfo,
                                                  IShipmentManagerRegistration shipmentManagerRegistration,
                                                  IClientObjectShipmentManager clientShipmentManager,
                                                  IModelOperationManagerFactory modelOperationManagerFactory,
                                                  ISplashScreenController splashScreenController,
                                                  IInterceptorFactory interceptorFactory,
                                                  IProxyGeneratorProvider proxyFactory)
            : base(resourcesPublisher)
        {
            ApplicationInfo = applicationInfo;
            m_clientShipmentManager = clientShipmentManager;
            m_shipmentManagerRegistration = shipmentManagerRegistration;
            m_modelOperationManagerFactory = modelOperationManagerFactory;
            SplashScreenController = splashScreenController;
            m_interceptorFactory = interceptorFactory;
            m_proxyFactory = proxyFactory;

            LiveInstruments = new Dictionary<ClientResources, LiveInstrumentInfo>();

            // One ID for the lifetime of this manager, shared by the client shipment manager
            // registration and m_clientModelPublicationFactory, so the factory handed to live
            // clients targets the registered manager.
            m_clientShipmentManagerID = ShipmentManagerID.CreateNewInstance();

            m_clientModelPublicationFactory = new ClientModelPublicationFactory(m_clientShipmentManagerID);
        }

        #endregion Constructors

        #region ResourcesManager events


        /// <summary>
        /// The client shipment manager is initialized and then registered before the subclass hook
        /// runs; OnUnloadResources undoes these steps in reverse, after its own subclass hook.
        /// </summary>
        protected sealed override void OnLoadResources()
        {
            m_clientShipmentManager.Initialize();
            m_shipmentManagerRegistration.RegisterShipmentManager(m_clientShipmentManagerID, m_clientShipmentManager);

            OnAppCoreLoadResources();
        }

        protected sealed override void OnUnloadResources()
        {
            OnAppCoreUnloadResources();

            m_shipmentManagerRegistration.UnregisterShipmentManager(m_clientShipmentManagerID);
            m_clientShipmentManager.Uninitialize();
        }


        protected sealed override void OnAsyncStartResources()
        {
            OnAppCoreAsyncStartResources();
        }

        protected sealed override void OnWaitForResourcesStarted()
        {
            // The subclass hook runs first, then every live instrument is set up; the delegates
            // are invoked here, not at setup time.
            OnAppCoreWaitForResourcesStarted();

            foreach (LiveInstrumentInfo liveInstrumentInfo in LiveInstruments.Values)
            {
                IProtocolInstrument instrument = liveInstrumentInfo.Instrument();
                // The instrument is passed to Guard.ThrowIfParamNull before any of its members are
                // read.
                Guard.ThrowIfParamNull(instrument, "instrument");

                // Each start gets a fresh ID, which OnStopResources unregisters and nulls, so a
                // later start registers the instrument's shipment manager anew.
                liveInstrumentInfo.ShipmentManagerID = ShipmentManagerID.CreateNewInstance();
                m_shipmentManagerRegistration.RegisterShipmentManager(liveInstrumentInfo.ShipmentManagerID,
                                                                      instrument.CtrlTestPortal.ObjectShipmentManager);

                // The provider's publication factory uses the ID just registered, so its models go
                // through this instrument's own shipment manager.
                liveInstrumentInfo.ModelOperationManagerModelProvider =
                    new InstrumentModelOperationManagerModelProvider(instrument.CtrlTestPortal,
                                                                     new ModelPublicationFactory(
                                                                         liveInstrumentInfo.ShipmentManagerID));

                liveInstrumentInfo.ModelOperationManager =
                    m_modelOperationManagerFactory.CreateInstrumentModelOperationManager(
                        liveInstrumentInfo.OperationExecutionEngine(),
                        liveInstrumentInfo.ModelOperationManagerModelProvider);

                // The provider is activated before the manager; OnStopResources deactivates them
                // in the opposite order.
                liveInstrumentInfo.ModelOperationManagerModelProvider.Activate();
                liveInstrumentInfo.ModelOperationManager.Activate();

                // Castle DynamicProxy wraps the instrument's CtrlTestPortal in an ICtrlTestPortal
                // proxy whose calls pass through an interceptor built for this instrument's model
                // operation manager; activation hands out this proxy rather than the raw portal.
                liveInstrumentInfo.TestPortal =
                    (ICtrlTestPortal)m_proxyFactory.ProxyGenerator.CreateInterfaceProxyWithTargetInterface(
                                                                    typeof(ICtrlTestPortal),
                                                                    instrument.CtrlTestPortal,
                                                                    m_interceptorFactory.CreateTestPortalInterceptor(liveInstrumentInfo.ModelOperationManager));
            }
        }

        protected sealed override void OnStopResources()
        {
            // Tears down each live instrument in reverse order of OnWaitForResourcesStarted before
            // the subclass hook, whereas startup ran the subclass hook first.
            foreach (LiveInstrumentInfo liveInstrumentInfo in LiveInstruments.Values)
            {
                liveInstrumentInfo.ModelOperationManager.Deactivate();
                liveInstrumentInfo.ModelOperationManagerModelProvider.Deactivate();

                // Returns the manager to the factory that created it before the reference is
                // dropped.
                m_modelOperationManagerFactory.Release(liveInstrumentInfo.ModelOperationManager);
                liveInstrumentInfo.ModelOperationManager = null;

                liveInstrumentInfo.ModelOperationManagerModelProvider = null;

                m_shipmentManagerRegistration.UnregisterShipmentManager(liveInstrumentInfo.ShipmentManagerID);
                liveInstrumentInfo.ShipmentManagerID = null;
            }

            OnAppCoreStopResources();
        }

        #endregion ResourcesManager events

        #region App-Core-specific events


        protected virtual void OnAppCoreLoadResources()
        {
        }

        protected virtual void OnAppCoreUnloadResources()
        {
        }


        protected virtual void OnAppCoreAsyncStartResources()
        {
        }

        protected virtual void OnAppCoreWaitForResourcesStarted()
        {
        }

        protected virtual void OnAppCoreStopResources()
        {
        }

        #endregion App-Core-specific events

        #region Protected

        /// <summary>
        /// The three AddResources overloads only forward: shell and director support providers go
        /// through AddSupportProviderResources, unit resources through AddUnitResources.
        /// </summary>
        protected void AddResources(string key, ApplicationCoreShellSupportProviderResources shellSupportProviderResources)
        {
            ResourcesPublisher.AddSupportProviderResources(key, shellSupportProviderResources);
        }

        protected void AddResources(string key, ApplicationCoreDirectorSupportProviderResources directorSupportProviderResources)
        {
            ResourcesPublisher.AddSupportProviderResources(key, directorSupportProviderResources);
        }

        protected void AddResources(string key, ApplicationCoreResources resources)
        {
            ResourcesPublisher.AddUnitResources(key, resources);
        }

        /// <summary>
        /// Shell resources get the manifests plus the live-client portal and factory at
        /// initialization, and no activation actions.
        /// </summary>
        protected void SetupShellResources(ApplicationCoreShellResources resources)
        {
            AddPlatformAndProductManifest(resources);

            resources.AddInitializationActions(OnResourcesInitializationForLiveClient, null);
        }

        /// <summary>
        /// Legacy instruments get no bookkeeping here; the caller's two actions run on activation
        /// and deactivation.
        /// </summary>
        protected void SetupDirectorLegacyInstrumentResources(BaseApplicationCoreDirectorResources resources,
                                                              System.Action<ClientResources> legacyInstrumentActivationAction,
                                                              System.Action<ClientResources> legacyInstrumentDeactivationAction)
        {
            AddPlatformAndProductManifest(resources);

            resources.AddInitializationActions(OnResourcesInitializationForLiveClient, null);
            resources.AddActivationActions(legacyInstrumentActivationAction, legacyInstrumentDeactivationAction);
        }

        /// <summary>
        /// Dictionary.Add throws if the same resources are set up twice; no deactivation action is
        /// passed because instrument teardown happens in OnStopResources.
        /// </summary>
        protected void SetupDirectorLiveInstrumentResources(ApplicationCoreDirectorResources resources,
                                                            GetInstrumentDelegate instrument,
                                                            GetOperationExecutionEngineDelegate operationExecutionEngine)
        {
            LiveInstruments.Add(resources, new LiveInstrumentInfo(instrument, operationExecutionEngine));

            AddPlatformAndProductManifest(resources);
            resources.AddInitializationActions(OnResourcesInitializationForLiveClient, null);
            resources.AddActivationActions(OnResourcesActivationForLiveInstrument, null);
        }

        /// <summary>
        /// Activation takes four services from resourcesToShareFrom and deactivation gives them
        /// back, so the shared instrument is reused, not rebuilt.
        /// </summary>
        protected void SetupDirectorSharedInstrumentResources(ApplicationCoreDirectorResources resources,
                                                              IApplicationCoreDirectorResources resourcesToShareFrom)
        {
            m_sharedInstruments.Add(resources, new SharedInstrumentInfo(resourcesToShareFrom));

            AddPlatformAndProductManifest(resources);
            resources.AddInitializationActions(OnResourcesInitializationForLiveClient, null);
            resources.AddActivationActions(OnResourcesActivationForSharedInstrument, OnResourcesDeactivationForSharedInstrument);
        }

        /// <summary>
        /// No live-client initialization action is added, because the client model portal and the
        /// client publication factory come from the clone made on activation.
        /// </summary>
        protected void SetupDirectorClonedClientAndInstrumentResources(ApplicationCoreDirectorResources resources, IApplicationCoreDirectorResources resourcesToCloneFrom)
        {
            m_clonedClientsAndInstruments.Add(resources, new ClonedClientAndInstrumentInfo(resourcesToCloneFrom));
            AddPlatformAndProductManifest(resources);
            resources.AddActivationActions(OnResourcesActivationForClonedClientAndInstrument, OnResourcesDeactivationForClonedClientAndInstrument);
        }

        private void AddPlatformAndProductManifest(ClientResources resources)
        {
            // Both manifests are added only when PlatformManifest is set; for example, if
            // PlatformManifest is null and ProductManifest is not, neither is added.
            if (ApplicationInfo.PlatformManifest != null)
                resources.AddInitializationActions(
                    clientResources =>
                        {
                            clientResources.AddResource(ApplicationInfo.PlatformManifest);
                            clientResources.AddResource(ApplicationInfo.ProductManifest);
                        }, null);
        }

        #endregion Protected

        /// <summary>
        /// Every live-client set receives the same ClientModelPortal and the same client
        /// publication factory bound to m_clientShipmentManagerID.
        /// </summary>
        private void OnResourcesInitializationForLiveClient(ClientResources resources)
        {
            resources.AddResource(ClientModelPortal);
            resources.AddResource(m_clientModelPublicationFactory);
        }

        /// <summary>
        /// Uses the ShipmentManagerID and TestPortal filled in by OnWaitForResourcesStarted, and
        /// invokes the instrument delegate again for both notifiers.
        /// </summary>
        private void OnResourcesActivationForLiveInstrument(ClientResources resources)
        {
            LiveInstrumentInfo liveInstrumentInfo = LiveInstruments[resources];

            resources.AddResource(liveInstrumentInfo.Instrument().InstrumentFailureNotifier);
            resources.AddResource(liveInstrumentInfo.Instrument().SuspendResumeNotifier);
            // A new factory on each activation, tied to the instrument's registered shipment
            // manager; the cast selects the IModelPublicationFactory form of AddResource.
            resources.AddResource((IModelPublicationFactory)new ModelPublicationFactory(liveInstrumentInfo.ShipmentManagerID));
            resources.AddResource(liveInstrumentInfo.TestPortal);
        }

        private void OnResourcesActivationForSharedInstrument(ClientResources resources)
        {
            SharedInstrumentInfo sharedInstrumentInfo = m_sharedInstruments[resources];

            // Each of the four Acquire calls here is paired with a Release call in
            // OnResourcesDeactivationForSharedInstrument.
            ICtrlTestPortal sharedTestPortal = sharedInstrumentInfo.ResourcesToShareFrom.AcquireTestPortal();
            IModelPublicationFactory sharedInstrumentModelPublicationFactory =
                sharedInstrumentInfo.ResourcesToShareFrom.AcquireInstrumentModelPublicationFactory();
            ISuspendResumeNotifier suspendResumeNotifier = sharedInstrumentInfo.ResourcesToShareFrom.AcquireSuspendResumeNotifier();
            IInstrumentFailureNotifier instrumentFailureNotifier = sharedInstrumentInfo.ResourcesToShareFrom.AcquireInstrumentFailureNotifier();

            resources.AddResource(suspendResumeNotifier);
            resources.AddResource(instrumentFailureNotifier);
            resources.AddResource(sharedTestPortal);
            resources.AddResource(sharedInstrumentModelPublicationFactory);
        }

        private void OnResourcesDeactivationForSharedInstrument(ClientResources resources)
        {
            SharedInstrumentInfo sharedInstrumentInfo = m_sharedInstruments[resources];

            sharedInstrumentInfo.ResourcesToShareFrom.ReleaseSuspendResumeNotifier();
            sharedInstrumentInfo.ResourcesToShareFrom.ReleaseInstrumentFailureNotifier();
            sharedInstrumentInfo.ResourcesToShareFrom.ReleaseTestPortal();
            sharedInstrumentInfo.ResourcesToShareFrom.ReleaseInstrumentModelPublicationFactory();
        }

        /// <summary>
        /// Builds a separate client and instrument view from the source resources: the client
        /// shipment manager is cloned and initialized, and the source's client model portal is
        /// cloned. GetReportPortal yields a test portal together with its own object shipment
        /// manager. Two new IDs register the cloned client manager and that instrument manager, and
        /// the four resources added are tied to those IDs.
        /// </summary>
        private void OnResourcesActivationForClonedClientAndInstrument(ClientResources resources)
        {
            ClonedClientAndInstrumentInfo clonedClientAndInstrumentInfo = m_clonedClientsAndInstruments[resources];

            ICtrlTestPortal fileTestPortal = clonedClientAndInstrumentInfo.ResourcesToCloneFrom.AcquireTestPortal();
            IClientModelPortal fileClientModelPortal = clonedClientAndInstrumentInfo.ResourcesToCloneFrom.AcquireClientModelPortal();
            clonedClientAndInstrumentInfo.ClonedClientShipmentManager = m_clientShipmentManager.CreateClone();
            clonedClientAndInstrumentInfo.ClonedClientShipmentManager.Initialize();

            IClientModelPortal clonedClientModelPortal = fileClientModelPortal.Clone();
            ICtrlTestPortal clonedTestPortal;
            IObjectShipmentManager clonedInstrumentObjectShipmentManager;
            fileTestPortal.GetReportPortal(out clonedTestPortal, out clonedInstrumentObjectShipmentManager);


            clonedClientAndInstrumentInfo.ClonedClientShipmentManagerID = ShipmentManagerID.CreateNewInstance();
            IClientModelPublicationFactory clonedClientModelPublicationFactory =
                new ClientModelPublicationFactory(clonedClientAndInstrumentInfo.ClonedClientShipmentManagerID);
            m_shipmentManagerRegistration.RegisterShipmentManager(clonedClientAndInstrumentInfo.ClonedClientShipmentManagerID,
                                                                  clonedClientAndInstrumentInfo.ClonedClientShipmentManager);


            clonedClientAndInstrumentInfo.ClonedInstrumentShipmentManagerID = ShipmentManagerID.CreateNewInstance();
            IModelPublicationFactory clonedInstrumentModelPublicationFactory =
                new ModelPublicationFactory(
                    clonedClientAndInstrumentInfo.ClonedInstrumentShipmentManagerID);
            m_shipmentManagerRegistration.RegisterShipmentManager(clonedClientAndInstrumentInfo.ClonedInstrumentShipmentManagerID,
                                                                  clonedInstrumentObjectShipmentManager);

            resources.AddResource(clonedClientModelPortal);
            resources.AddResource(clonedClientModelPublicationFactory);
            resources.AddResource(clonedTestPortal);
            resources.AddResource(clonedInstrumentModelPublicationFactory);
        }


        /// <summary>
        /// Reverses activation: both IDs are unregistered, the cloned client manager is
        /// uninitialized and handed back to the manager that created it, and the test portal and
        /// client model portal are released to the source resources.
        /// </summary>
        private void OnResourcesDeactivationForClonedClientAndInstrument(ClientResources resources)
        {
            ClonedClientAndInstrumentInfo clonedClientAndInstrumentInfo = m_clonedClientsAndInstruments[resources];

            m_shipmentManagerRegistration.UnregisterShipmentManager(clonedClientAndInstrumentInfo.ClonedClientShipmentManagerID);
            clonedClientAndInstrumentInfo.ClonedClientShipmentManagerID = null;

            m_shipmentManagerRegistration.UnregisterShipmentManager(clonedClientAndInstrumentInfo.ClonedInstrumentShipmentManagerID);
            clonedClientAndInstrumentInfo.ClonedInstrumentShipmentManagerID = null;

            clonedClientAndInstrumentInfo.ClonedClientShipmentManager.Uninitialize();
            m_clientShipmentManager.DestroyClone(clonedClientAndInstrumentInfo.ClonedClientShipmentManager);
            clonedClientAndInstrumentInfo.ClonedClientShipmentManager = null;

            clonedClientAndInstrumentInfo.ResourcesToCloneFrom.ReleaseTestPortal();
            clonedClientAndInstrumentInfo.ResourcesToCloneFrom.ReleaseClientModelPortal();
        }

        /// <summary>
        /// Can be set from outside, but only this class and its subclasses can read it.
        /// </summary>
        public OrganizationID DefaultDirectorToActivate { protected get; set; }

        public bool RestoreSettings { protected get; set; }


    }
}
