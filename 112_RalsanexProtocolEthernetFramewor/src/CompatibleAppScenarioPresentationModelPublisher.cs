using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Kernos.Platform.Detection;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.TestManager.Instrument.Ethernet;
using Ralsanex.Protocol.TestCaseHandler.Instrument;
using Ralsanex.Protocol.InterfaceSetup.Instrument;
using Ralsanex.Protocol.Rsc.Instrument;
using Ralsanex.Protocol.RscThirdParty.Instrument;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// Implemented the top level frame work base class for any director application of protocol Dom framework. This will be used for test activation type application also
    /// Should be uses as according the application specific requirements.
    /// </summary>
    public abstract class CompatibleAppScenarioPresentationModelPublisher : BaseApplicationScenarioPresentationModelPublisher, ICompatibleAppScenarioPresentationModelPublisher
    {
        private IDbDirectorConfigurationLoadOperationManagerProcessor m_dirConfigLoadOperationMgrProcessor;
        private IDbMountedScenarioFinderProcessor m_mountedScenarioFinderProcessor;
        private readonly Dictionary<PageModelID, IPageModel<ProtocolInstrument>> m_pageModels = new Dictionary<PageModelID, IPageModel<ProtocolInstrument>>();

        //For Test Activation scenarios
        private IModelID m_dbShellInitializationSettingsID;
        private IDbShellInitializationSettingsProcessor m_dbShellInitializationSettingsOperation;

        /// <summary>
        /// Gets the instrument.
        /// </summary>
        /// <value>The instrument.</value>
        protected ProtocolInstrument Instrument { get; private set; }
        /// <summary>
        /// Gets the module manifest.
        /// </summary>
        /// <value>The module manifest.</value>
        public IProtocolModuleManifest ModuleManifest { get; private set; }
        /// <summary>
        /// Gets the platform manifest.
        /// </summary>
        /// <value>The platform manifest.</value>
        public PlatformManifest PlatformManifest { get; private set; }
        /// <summary>
        /// Gets the product manifest.
        /// </summary>
        /// <value>The product manifest.</value>
        public IProtocolProductManifest ProductManifest { get; private set; }
        /// <summary>
        /// Gets the capabilities of the module
        /// </summary>
        ICapabilityCatalog ICompatibleAppScenarioPresentationModelProvider.ModuleCapabilities
        {
            // The explicit interface property returns the base class capabilities.
            get
            {
                return base.ModuleCapabilities;
            }
        }
        /// <summary>
        /// Gets or sets the resources.
        /// </summary>
        /// <value>The resources.</value>
        protected ICompatibilityAppDirectorResources Resources { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompatibleAppScenarioPresentationModelPublisher"/> class.
        /// </summary>
        /// <param name="organizationID">The organization ID.</param>
        /// <param name="presentationFamily">The presentation family.</param>
        /// <param name="directorPresentationResources">The director presentation resources.</param>
        /// <param name="scenarioAdaptiveContent">Content of the scenario adaptive.</param>
        /// <param name="servicesProvider">The services provider.</param>
        /// <param name="restoreToFactoryDefaultProcessorDependenciesController">The restore to factory default processor dependencies controller.</param>
        /// <exception cref="Kernos.Framework.Core.GuardFailedException"></exception>
        /// <exception cref="Kernos.Framework.Core.GuardFailedException"></exception>
        /// <exception cref="Kernos.Framework.Core.GuardFailedException"></exception>
        protected CompatibleAppScenarioPresentationModelPublisher(
           OrganizationID organizationID,
           ApplicationCoreUnitPresentationFamily presentationFamily,
           ICompatibilityAppDirectorResources directorPresentationResources,
           IScenarioActivationTypeAdaptiveModelContentController scenarioAdaptiveContent,
           ICommonServicesProvider servicesProvider,
           IRestoreToFactoryDefaultProcessorDependenciesController restoreToFactoryDefaultProcessorDependenciesController)
           : base(organizationID, presentationFamily, directorPresentationResources, scenarioAdaptiveContent)
        {
            // The base constructor has already received these resources before this guard runs.
            Guard.ThrowIfParamNull(directorPresentationResources, "directorPresentationResources");
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");
            Guard.ThrowIfParamNull(restoreToFactoryDefaultProcessorDependenciesController, "restoreToFactoryDefaultProcessorDependenciesController");

            Resources = directorPresentationResources;
            Services = servicesProvider;
            RestoreToFactoryDefaultProcessorDependencies = restoreToFactoryDefaultProcessorDependenciesController;

            // The manifest events are subscribed for the whole life of the object. The instrument
            // events are tied to initialize and uninitialize.
            directorPresentationResources.ManifestsAdded += Resources_ManifestsAdded;
            directorPresentationResources.RemovingManifests += Resources_RemovingManifests;
        }
        #region Overrides of BaseApplicationPresentationModelPublisher
        /// <summary>
        /// Called when [base app pre initialize].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppPreInitialize()
        {
            OnAppPreInitialize();
        }
        /// <summary>
        /// Called when [base app initialize for processors].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppInitializeForProcessors()
        {
            // The instrument events are subscribed here and removed at the end of
            // OnBaseAppUninitializeForProcessors.
            Resources.InstrumentAdded += Resources_InstrumentAdded;
            Resources.RemovingInstrument += Resources_RemovingInstrument;

            // Each container is cast to a specific interface. A container that does not implement
            // it causes an InvalidCastException during initialization.
            var compatBrowser = (ICompatibilityAppScenarioManagerModelContainer)ScenarioManagerModelContainer;

            SelectionUnitInfoID = ClientModelPublicationFactory.CreateModelID(compatBrowser.DbSelectionUnitInfoID);
            SelectionUnitInfoProcessor = compatBrowser.DbSelectionUnitInfoProcessor;

            var shellCompatBrowser = (IApplicationCoreShellModelBrowser)ShellModelContainer;

            RunningTestMonitorID = ClientModelPublicationFactory.CreateModelID(shellCompatBrowser.RunningTestMonitorID);
            RunningTestMonitorProcessor = shellCompatBrowser.RunningTestMonitorProcessor;

            DirectorTestExclusivityID = ClientModelPublicationFactory.CreateModelID(shellCompatBrowser.DirectorTestExclusivityMonitorID);
            DirectorTestExclusivityMonitorProcessor = shellCompatBrowser.DirectorTestExclusivityMonitorProcessor;

            // Other generic models
            m_dbShellInitializationSettingsID = ClientModelPublicationFactory.CreateModelID(shellCompatBrowser.DbShellInitializationSettingsID);
            m_dbShellInitializationSettingsOperation = shellCompatBrowser.DbShellInitializationSettingsProcessor;

            //Scenario 
            var compatScenarioBrowser = (ICompatibleAppScenarioModelBrowser)ScenarioModelContainer;
            // The scenario availability models are connected before the app hook, so
            // OnAppInitialize can rely on them.
            compatScenarioBrowser.ScenarioManagerAvailibilityProcessorDependenciesController.ConnectModels(this);

            //Director
            var compatDirectorBrowser = (ICompatibilityAppDirectorModelsBrowser)DirectorModelContainer;
            m_dirConfigLoadOperationMgrProcessor = compatDirectorBrowser.DirConfigLoadOperationMgrProcessor;

            var directorBrowser = (IApplicationCoreDirectorModelBrowser)DirectorModelContainer;
            m_mountedScenarioFinderProcessor = directorBrowser.MountedScenarioFinderProcessor;

            // The app hook runs last during initialization, after every framework model below has
            // been set.
            OnAppInitialize();
        }

        /// <summary>
        /// Called when [base app uninitialize for processors].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppUninitializeForProcessors()
        {
            // The app hook runs first during uninitialize, while the framework models are still
            // set. This mirrors initialization, where it runs last.
            OnAppUninitialize();

            //Scenario 
            var compatScenarioBrowser = (ICompatibleAppScenarioModelBrowser)ScenarioModelContainer;
            compatScenarioBrowser.ScenarioManagerAvailibilityProcessorDependenciesController.DisconnectModels();

            // Other models
            m_dbShellInitializationSettingsID = null;
            m_dbShellInitializationSettingsOperation = null;
            DirectorTestExclusivityID = null;
            DirectorTestExclusivityMonitorProcessor = null;
            RunningTestMonitorID = null;
            RunningTestMonitorProcessor = null;
            SelectionUnitInfoProcessor = null;
            SelectionUnitInfoID = null;

            // Page models are disposed here. This covers any page model the application did not
            // unregister itself.
            UnregisterAllPageModels();

            //Director
            m_dirConfigLoadOperationMgrProcessor = null;
            m_mountedScenarioFinderProcessor = null;

            // The instrument events are unsubscribed last, mirroring their subscription at the
            // start of initialization.
            Resources.InstrumentAdded -= Resources_InstrumentAdded;
            Resources.RemovingInstrument -= Resources_RemovingInstrument;
        }
        /// <summary>
        /// Called when base application post uninitialize.
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppPostUninitialize()
        {
            OnAppPostUninitialize();
        }

        /// <summary>
        /// Connects models which should be updated while in activated state.
        /// Each application must connect the private models which are current scenario types specific.
        /// </summary>
        protected sealed override void OnBaseAppActivateForProcessors()
        {
            var compatScenarioBrowser = (ICompatibleAppScenarioModelBrowser)ScenarioModelContainer;
            // Specialization models are connected before the pages, and the pages before
            // OnAppActivate.
            compatScenarioBrowser.ApplicationScenarioManagerAvailibilityProcessorDependenciesController.ConnectSpecializationModels(this);

            foreach (var page in PageModels)
            {
                // Each page gets the current Instrument, which is null when no instrument has been
                // added.
                page.Connect(Instrument);
            }

            OnAppActivate();
        }
        /// <summary>
        /// Called when [base app deactivate for processors].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppDeactivateForProcessors()
        {
            // Deactivation runs in the reverse order of activation: the app hook, then the pages,
            // then the specialization models.
            OnAppDeactivate();

            foreach (var page in PageModels)
            {
                page.Disconnect();
            }

            var compatScenarioBrowser = (ICompatibleAppScenarioModelBrowser)ScenarioModelContainer;
            compatScenarioBrowser.ApplicationScenarioManagerAvailibilityProcessorDependenciesController.DisconnectSpecializationModels();
        }
        /// <summary>
        /// Called when [base app acquire and browse client resources].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppAcquireAndBrowseClientResources()
        {
            OnAppAcquireAndBrowseClientResources();
        }

        /// <summary>
        /// Called when base application post activate.
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppPostActivate()
        {
            OnAppPostActivate();
        }

        /// <summary>
        /// Called when [base app post deactivate].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppPostDeactivate()
        {
            OnAppPostDeactivate();
        }

        /// <summary>
        /// Called when [base app post initialize].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppPostInitialize()
        {
            OnAppPostInitialize();
        }

        /// <summary>
        /// Called when [base app pre deactivate].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppPreDeactivate()
        {
            OnAppPreDeactivate();
        }

        /// <summary>
        /// Called when [base app cleanup and release instrument resources].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppCleanupAndReleaseInstrumentResources()
        {
            OnAppCleanupAndReleaseInstrumentResources();
        }

        /// <summary>
        /// Called when [base app cleanup and release client resources].
        /// </summary>
        [CoverageExclude]
        protected sealed override void OnBaseAppCleanupAndReleaseClientResources()
        {
            OnAppCleanupAndReleaseClientResources();
        }

        /// <summary>
        /// Called when [base app acquire and browse instrument resources].
        /// </summary>
        protected sealed override void OnBaseAppAcquireAndBrowseInstrumentResources()
        {
            OnAppAcquireAndBrowseInstrumentResources();
        }

        /// <summary>
        /// Called when [pre activate].
        /// </summary>
        protected sealed override void OnBaseAppPreActivate()
        {
            OnAppPreActivate();
        }
        #endregion

        #region Partial Implementation of BaseApplicationPresentationModelPublisher

        [CoverageExclude]
        /// <summary>
        /// Called when [app acquire and browse instrument resources].
        /// </summary>
        protected virtual void OnAppAcquireAndBrowseInstrumentResources()
        { }

        [CoverageExclude]
        /// <summary>
        /// Called when [app pre activate].
        /// </summary>
        protected virtual void OnAppPreActivate()
        { }

        #endregion

        #region Partial implementation of CompatibleAppPresentationModelPublisher
        /// <summary>
        /// Called when [app pre initialize].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppPreInitialize()
        { }

        /// <summary>
        /// Called when [app initialize].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppInitialize()
        { }

        /// <summary>
        /// Called when [app uninitialize].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppUninitialize()
        { }

        /// <summary>
        /// Called when [app post uninitialize].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppPostUninitialize()
        { }

        /// <summary>
        /// Called when [app activate].
        /// </summary>
        protected virtual void OnAppActivate()
        { }
        /// <summary>
        /// Called when [app deactivate].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppDeactivate()
        { }
        /// <summary>
        /// Called when [app acquire and browse client resources].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppAcquireAndBrowseClientResources()
        { }
        /// <summary>
        /// Called when [app post activate].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppPostActivate()
        { }
        /// <summary>
        /// Called when [app post deactivate].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppPostDeactivate()
        { }
        /// <summary>
        /// Called when [app post initialize].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppPostInitialize()
        { }
        /// <summary>
        /// Called when [app pre deactivate].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppPreDeactivate()
        { }
        /// <summary>
        /// Called when [app cleanup and release instrument resources].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppCleanupAndReleaseInstrumentResources()
        { }

        /// <summary>
        /// Called when [app cleanup and release client resources].
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppCleanupAndReleaseClientResources()
        { }
        /// <summary>
        /// Registers the page model.
        /// </summary>
        /// <param name="pageModel">The page model.</param>
        protected void RegisterPageModel(IPageModel<ProtocolInstrument> pageModel)
        {
            Guard.ThrowIfParamNull(pageModel, "pageModel");
            // A second model with the same ID throws, and the registered one stays in place.
            Guard.ThrowIfTrue(m_pageModels.ContainsKey(pageModel.ID), new Exception(string.Format("{0} page model already registered.", pageModel.ID)));
            // The model is stored before it is initialized. If Initialize throws, the model stays
            // registered.
            m_pageModels.Add(pageModel.ID, pageModel);
            // Page models get the invoker from the services provider before Initialize, so it is
            // already available during initialization.
            pageModel.Invokable = Services.Invokable;
            pageModel.Initialize();
        }
        /// <summary>
        /// Unregisters the page model.
        /// </summary>
        /// <param name="pageModel">The page model.</param>
        protected void UnregisterPageModel(IPageModel<ProtocolInstrument> pageModel)
        {
            Guard.ThrowIfParamNull(pageModel, "pageModel");
            // Unregistering an ID that is not registered throws. The lookup uses the ID only, not
            // the instance.
            Guard.ThrowIfFalse(m_pageModels.ContainsKey(pageModel.ID), new Exception(string.Format("{0} page model is not registered.", pageModel.ID)));
            // Remove the model before disposing it, so a lookup can no longer return a disposed
            // model.
            m_pageModels.Remove(pageModel.ID);
            pageModel.Dispose();
        }
        /// <summary>
        /// Determines whether [is page model registered] [the specified page model].
        /// </summary>
        /// <param name="pageModel">The page model.</param>
        /// <returns>
        ///   <c>true</c> if [is page model registered] [the specified page model]; otherwise, <c>false</c>.
        /// </returns>
        protected bool IsPageModelRegistered(IPageModel<ProtocolInstrument> pageModel)
        {
            Guard.ThrowIfParamNull(pageModel, "pageModel");
            return m_pageModels.ContainsKey(pageModel.ID);
        }
        /// <summary>
        /// Called when [app connect models when resources added].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnAppConnectModelsWhenResourcesAdded(object sender, EventArgs e)
        { }

        /// <summary>
        /// Called when [app connect models when removing resources].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected virtual void OnAppConnectModelsWhenRemovingResources(object sender, EventArgs e)
        { }
        IPageModel IPageModelProvider.GetPageModel(PageModelID pageModelId)
        {
            IPageModel<ProtocolInstrument> pageModel;
            // An unknown page ID gives null instead of an exception.
            return (m_pageModels.TryGetValue(pageModelId, out pageModel)) ? pageModel : null;
        }
        TModelProvider IProtocolModelProviderProvider.GetModelProvider<TModelProvider>()
        {
            // Providers are offered only by this class implementing them itself. There is no
            // registry lookup.
            var provider = this as TModelProvider;
            // When the class lacks the requested interface, a NotImplementedException naming the
            // concrete type is passed to Guard.Throw.
            if (provider == null)
            {
                var ex = new NotImplementedException(string.Format("{0} class doesn't implement the specified model provider. If you want to use specified model provider then you have to implement the same in {0}.", GetType()));
                Guard.Throw(ex);
            }

            return provider;
        }
        #endregion

        #region Model Properties

        /// <summary>
        /// Simplified Test Configuration model, framework is responsible to instantiate and disopse
        /// </summary>
        public ISimplifiedTestConfiguration SimplifiedTestConfigurationModel { get; private set; }

        public ITestInjection TestInjectionModel { get; private set; }

        public IEthernetPortConfiguration EthernetPortConfigurationModel { get; private set; }

        public IEthernetPortStatistic EthernetPortStatisticModel { get; private set; }

        public IRscViewConfiguration RscViewConfigurationModel { get; private set; }

        public IRscViewStatistic RscViewStatisticModel { get; private set; }

        public IRscThirdPartyStatistic RscThirdPartyStatisticModel { get; private set; }
        #endregion

        IDbProtocolInstrumentBasedScenarioMountingProcessor IProtocolInstrumentBasedScenarioModelProvider.DbScenarioMountingProcessor
        {
            get
            {
                // The cast requires the base mounting processor to be the protocol-instrument
                // type. Otherwise it throws InvalidCastException.
                return (IDbProtocolInstrumentBasedScenarioMountingProcessor)DbScenarioMountingProcessor;
            }
        }

        #region Specific Partial implementation of IProtocolInstrumentBasedAppServicesPresentationModelProvider

        /// <summary>
        /// Gets the mounted scenario finder processor.
        /// </summary>
        /// <value>The mounted scenario finder processor.</value>
        public IDbMountedScenarioFinderProcessor MountedScenarioFinderProcessor
        {
            get { return m_mountedScenarioFinderProcessor; }
        }

        //For Scenario Factory Default setting process
        private IRestoreToFactoryDefaultProcessorDependenciesController RestoreToFactoryDefaultProcessorDependencies { get; set; }

        private ITestState TestStateModel { get; set; }

        #endregion

        #region Resources Events Handler
        protected ICommonServicesProvider Services { get; private set; }
        /// <summary>
        /// Resourcess the manifests added.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Resources_ManifestsAdded(object sender, EventArgs e)
        {
            // Acquire the module, platform and product manifests in that order.
            // Resources_RemovingManifests releases them in the reverse order.
            ModuleManifest = Resources.AcquireModuleManifest();
            PlatformManifest = Resources.AcquirePlatformManifest();
            ProductManifest = Resources.AcquireProductManifest();
        }
        /// <summary>
        /// Resourcess the removing manifests.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Resources_RemovingManifests(object sender, EventArgs e)
        {
            // Manifests are released in the reverse order of acquisition, and each property is
            // cleared right after its release.
            Resources.ReleaseProductManifest();
            ProductManifest = null;
            Resources.ReleasePlatformManifest();
            PlatformManifest = null;
            Resources.ReleaseModuleManifest();
            ModuleManifest = null;
        }
        /// <summary>
        /// Handles the InstrumentAdded event of the Resources control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Resources_InstrumentAdded(object sender, EventArgs e)
        {
            //Aquire resources
            Instrument = Resources.AcquireInstrument();

            // All test models are bound to test 1, and the port configuration is bound to port 1.
            SimplifiedTestConfigurationModel = SimplifiedTestConfiguration.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TestInjectionModel = TestInjection.GetInstance(FilterTestNumber.TestNumber1, Instrument);
            TestStateModel = TestState.GetInstance(FilterTestNumber.TestNumber1, Instrument);

            EthernetPortConfigurationModel = EthernetPortConfiguration.GetInstance(FilterPortNumber.PortNumber1, Instrument);
            EthernetPortStatisticModel = EthernetPortStatistic.GetInstance(FilterTestNumber.TestNumber1, Instrument);

            RscViewConfigurationModel = RscViewConfiguration.GetInstance(Instrument);
            RscViewStatisticModel = RscViewStatistic.GetInstance(Instrument);
            RscThirdPartyStatisticModel = RscThirdPartyStatistic.GetInstance(Instrument);            

            // The app hook runs after all framework models exist, so overrides can use them. It
            // runs before scenario mounting is connected.
            OnAppConnectModelsWhenResourcesAdded(sender, e);

            var scenarioCompatBrowser = (ICompatibleAppScenarioDbModelProcessorDependenciesControllerAccess)ScenarioModelContainer;
            // The mounting controller is connected after the models it reads from this provider
            // have been created.
            scenarioCompatBrowser.DbScenarioMountingDependenciesController.ConnectModels((IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider)this);

            var appScenarioBrowser = (IApplicationCoreScenarioModelBrowser)ScenarioModelContainer;
            var dbScenarioMountingProcessor = (IDbProtocolInstrumentBasedScenarioMountingProcessor)appScenarioBrowser.DbScenarioMountingProcessor;

            var appScenarioMgrBrowser = (ICompatibleAppScenarioModelBrowser)ScenarioModelContainer;
            // The availability processor gets the mounting processor before it is registered for
            // criteria changes, so a change notification already finds it set.
            appScenarioMgrBrowser.ScenarioManagerAvailibilityProcessor.MountingProcessor = dbScenarioMountingProcessor;

            var appDirectorBrowser = (ICompatibilityAppDirectorModelsBrowser)DirectorModelContainer;
            appDirectorBrowser.ScenarioManagerAvailibilityCriteriaListenerRegistration.RegisterAvailibilityCriteriaChangeListener(appScenarioMgrBrowser.ScenarioManagerAvailibilityProcessor);

            // Factory-default restore is connected last, once the instrument and TestStateModel
            // that RestoreToFactoryDefault polls are in place.
            RestoreToFactoryDefaultProcessorDependencies.ConnectModels((IProtocolInstrumentServicesModelProvider)this);
        }

        /// <summary>
        /// Handles the RemovingInstrument event of the Resources control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Resources_RemovingInstrument(object sender, EventArgs e)
        {
            // Teardown runs in the reverse order of Resources_InstrumentAdded. The dependents are
            // disconnected before the models and the instrument are released.
            RestoreToFactoryDefaultProcessorDependencies.DisconnectModels();

            var appScenarioMgrBrowser = (ICompatibleAppScenarioModelBrowser)ScenarioModelContainer;
            // Clear the mounting processor before unregistering the listener, and before the
            // models it relies on are released.
            appScenarioMgrBrowser.ScenarioManagerAvailibilityProcessor.MountingProcessor = null;

            var appDirectorBrowser = (ICompatibilityAppDirectorModelsBrowser)DirectorModelContainer;
            appDirectorBrowser.ScenarioManagerAvailibilityCriteriaListenerRegistration.UnregisterAvailibilityCriteriaChangeListener(appScenarioMgrBrowser.ScenarioManagerAvailibilityProcessor);

            var compatShellBrowser = (ICompatibleAppScenarioDbModelProcessorDependenciesControllerAccess)ScenarioModelContainer;
            compatShellBrowser.DbScenarioMountingDependenciesController.DisconnectModels();

            // The app hook runs while the framework models are still alive, so overrides can
            // release anything built on them.
            OnAppConnectModelsWhenRemovingResources(sender, e);

            // Models are released in the reverse order of creation. The null checks let this
            // handler run even if some models were never created.
            if (null != RscThirdPartyStatisticModel)
            {
                //Release the model instance
                BaseObject.ReleaseInstance((BaseObject)RscThirdPartyStatisticModel);
                RscThirdPartyStatisticModel = null;
            }

            if (null != RscViewStatisticModel)
            {
                //Release the model instance
                BaseObject.ReleaseInstance((BaseObject)RscViewStatisticModel);
                RscViewStatisticModel = null;
            }

            if (null != RscViewConfigurationModel)
            {
                //Release the model instance
                BaseObject.ReleaseInstance((BaseObject)RscViewConfigurationModel);
                RscViewConfigurationModel = null;
            }

            if (null != EthernetPortStatisticModel)
            {
                //Release the model instance
                BaseObject.ReleaseInstance((BaseObject)EthernetPortStatisticModel);
                EthernetPortStatisticModel = null;
            }

            if (null != EthernetPortConfigurationModel)
            {
                //Release the model instance
                BaseObject.ReleaseInstance((BaseObject)EthernetPortConfigurationModel);
                EthernetPortConfigurationModel = null;
            }

            if (null != TestStateModel)
            {
                //Release the model instance
                BaseObject.ReleaseInstance((BaseObject)TestStateModel);
                TestStateModel = null;
            }

            if (null != TestInjectionModel)
            {
                //Release the model instance
                BaseObject.ReleaseInstance((BaseObject)TestInjectionModel);
                TestInjectionModel = null;
            }

            if (null != SimplifiedTestConfigurationModel)
            {
                //Release the model instance
                BaseObject.ReleaseInstance((BaseObject)SimplifiedTestConfigurationModel);
                SimplifiedTestConfigurationModel = null;
            }

            //Release the instrument
            Instrument = null;
            //Release instrument resources
            Resources.ReleaseInstrument();
        }
        #endregion        

        #region Private implementation
        #region Page Models Handling
        private ReadOnlyCollection<IPageModel<ProtocolInstrument>> PageModels
        {
            get
            {
                // Return a copy of the registered models. Callers can then iterate while
                // registrations change without invalidating the enumerator. Dictionary order is
                // not defined, so the page order is not guaranteed.
                return new ReadOnlyCollection<IPageModel<ProtocolInstrument>>(new List<IPageModel<ProtocolInstrument>>(m_pageModels.Values));
            }
        }
        private void UnregisterAllPageModels()
        {
            // Dispose de all supported pages models
            foreach (var pm in PageModels)
            {
                pm.Dispose();
            }
            m_pageModels.Clear();
        }
        #endregion
        #endregion

        #region Implementation of IProtocolInstrumentServicesModelProvider
        void IProtocolInstrumentServicesModelProvider.RestoreFromDataModel(byte[] savedTest)
        {
            // Instrument and TestStateModel are created together when the instrument is added.
            // This guard therefore also ensures the state polled below exists.
            Guard.ThrowIfParamNull(Instrument, "Instrument");

            Trace.WriteLine("============= Begin Load(RestoreFromDataModel) Operation =============");
            // The counter runs from 0 to 59 across the sleeps. When it reaches 60, the check above
            // ends the wait, so there are at most 60 one-second sleeps.
            int iteratorCount = 0;
            ETestState testState;
            // Poll the test state until monitoring has stopped. The instrument is not loaded in
            // any other state. Each pass sleeps 1000 ms, and after 60 passes (about 60 s) the
            // method logs and returns. On that timeout the saved test is not restored, and the
            // caller gets no exception or other signal.
            while ((testState = TestStateModel.TestStateValue) != ETestState.TestStateMonitoringStopped)
            {
                // Wait for 60 sec 
                if (iteratorCount >= 60)
                {
                    Trace.WriteLine("Some problem in instrument while performing the RestoreFromDataModel Operation");
                    return;
                }

                Trace.WriteLine("============= Waiting for MonitoringStopped test state before calling RestoreFromDataModel. =============");
                Trace.WriteLine(string.Format("============= Current TestState = {0} =============", testState));

                // Process pending window messages before sleeping so the Windows Forms UI keeps
                // responding while this blocking wait runs on its thread.
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(1000);

                iteratorCount++;
            }

            Trace.WriteLine("============= Calling Load(RestoreFromDataModel) Operation as MonitoringStopped =============");
            // This is reached only after the state reads MonitoringStopped.
            Instrument.RestoreFromDataModel(savedTest);
            Trace.WriteLine("============= Load(RestoreFromDataModel) Operation Done =============");
        }
        void IProtocolInstrumentServicesModelProvider.RollBackTestConfiguration(short testNumber)
        {
            Guard.ThrowIfParamNull(Instrument, "Instrument");
            // This requires an instrument. Unlike a restore, it does not wait for monitoring to
            // stop.
            Instrument.RollBackTestConfiguration(testNumber);
        }

        byte[] IProtocolInstrumentServicesModelProvider.SerializeToDataModel()
        {
            Guard.ThrowIfParamNull(Instrument, "Instrument");
            // This requires an instrument. It is serialized in whatever test state it currently
            // has.
            return Instrument.SerializeToDataModel();
        }

        IDbDirectorConfigurationLoadOperationManagerProcessor IProtocolInstrumentServicesModelProvider.DirConfigLoadOperationMgrProcessor
        {
            // This is null before initialization and after uninitialization.
            get { return m_dirConfigLoadOperationMgrProcessor; }
        }

        void IProtocolInstrumentServicesModelProvider.RestoreToFactoryDefault()
        {
            Guard.ThrowIfParamNull(Instrument, "Instrument");

            //RestoreDefaultsAtStartup the system settings.
            Services.SettingManager.RestoreDefaultAtStartup(ProductManifest.SoftwareProductShortName, ModuleManifest.Address as Address);
            // Reset the stored settings first. The instrument reset below runs only after
            // monitoring has stopped.
            Services.SettingManager.RestoreToDefault();

            //Restore test plan related settings = instrument restart
            Trace.WriteLine("============= Begin ResetToFactoryDefaults Operation =============");
            int iteratorCount = 0;
            ETestState testState;
            // This is the same bounded wait as in RestoreFromDataModel: up to 60 passes of 1000 ms
            // each. The settings were already reset above, so on timeout the settings are at their
            // defaults but the instrument configuration is left unchanged.
            while ((testState = TestStateModel.TestStateValue) != ETestState.TestStateMonitoringStopped)
            {
                // Wait for 60 sec 
                if (iteratorCount >= 60)
                {
                    Trace.WriteLine("Some problem in instrument while performing the ResetToFactoryDefaults Operation");
                    return;
                }

                Trace.WriteLine("============= Waiting for MonitoringStopped test state before calling ResetToFactoryDefaults =============");
                Trace.WriteLine(string.Format("============= Current TestState = {0} =============", testState));

                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(1000);

                iteratorCount++;
            }

            Trace.WriteLine("============= Calling ResetToFactoryDefaults Operation as MonitoringStopped =============");
            // The instrument is reset without restarting it.
            Instrument.ResetToFactoryDefaultsWithoutRestart();
            Trace.WriteLine("============= ResetToFactoryDefaults Operation Done =============");
            System.Windows.Forms.Application.DoEvents();
            // Sleep(0) gives up the rest of this thread's time slice, after the queued messages
            // were processed, before returning to the caller.
            Thread.Sleep(0);
        }
        #endregion

        #region Implementation of IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider

        ISelectionModelListenerRegistration IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider.ScenarioSelectionModelListenerRegistration
        {
            get
            {
                var appBrowser = (IUnitSelectionModelBrowser)ScenarioModelContainer;
                return appBrowser.SelectionModelListenerRegistration;
            }
        }

        bool IDbProtocolInstrumentBasedScenarioMountingProcessorModelProvider.IsInstrumentAvailable
        {
            // This is true only between Resources_InstrumentAdded and the point in
            // Resources_RemovingInstrument where Instrument is cleared.
            get { return (null != Instrument); }
        }

        #endregion

        #region Implementation of IDbApplicationCoreRunningTestMonitorAccess

        public IDbRunningTestMonitorProcessor RunningTestMonitorProcessor { get; private set; }
        public IModelID RunningTestMonitorID { get; private set; }
        #endregion

        #region Implementation of IDbDirectorTestExclusivityMonitorProcessor

        public IDbDirectorTestExclusivityMonitorProcessor DirectorTestExclusivityMonitorProcessor { get; private set; }
        public IModelID DirectorTestExclusivityID { get; private set; }
        #endregion

        #region Implementation of Cast Models
        public IModelID SelectionUnitInfoID { get; private set; }
        public IDbSelectionUnitInfoProcessor SelectionUnitInfoProcessor { get; private set; }
        #endregion

        #region Implementation of IFactoryDefaultSettingsModelProvider

        IModelID IFactoryDefaultSettingsModelProvider.DbShellInitializationSettingsID
        {
            // This is set during initialization for processors and cleared during
            // uninitialization.
            get { return m_dbShellInitializationSettingsID; }
        }

        IDbShellInitializationSettingsProcessor IFactoryDefaultSettingsModelProvider.DbShellInitializationSettingsOperation
        {
            get { return m_dbShellInitializationSettingsOperation; }
        }

        #endregion

    }
}
