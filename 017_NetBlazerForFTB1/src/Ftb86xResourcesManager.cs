/*
 * Prepares, starts and releases the core resources of the in-process client application. On load
 * it takes the first module manifest, builds the capability catalogs, and registers shell and
 * director resource sets under the descriptor key constants. Initialization actions registered on
 * those sets later add the catalogs, the module manifest and the instrument to each client's
 * resources. The async start step either restores default settings or initializes the Sui
 * settings, then starts the instrument manager, and the wait step blocks until that initialization
 * is complete. Unload disposes the instrument manager.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Capability.FrameworkTypes;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.ModuleDetection86x;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Product86x.Instrument.ProductManager;

namespace NetBlazerForFTB1
{
    /// <summary>
    /// Implements a handler for all the application core resources.
    /// </summary>
    internal sealed class Ftb86xResourcesManager : ApplicationCoreResourcesManager<ILocalInProcClientApplicationInfo>
    {
        /// <summary>
        /// Started in the async start step, waited on afterwards, and disposed when resources are
        /// unloaded.
        /// </summary>
        private readonly IProtocolInstrumentManager m_protocolInstrumentManager;
        private readonly ISettingManagerService m_settingManager;
        /// <summary>
        /// Both fields stay null until OnAppCoreLoadResources runs, and the initialization lambdas
        /// below read them when they execute.
        /// </summary>
        private IProtocolModuleManifest m_protocolModuleManifest;
        private Ftb86xProductCapabilitiesManager m_productCapabilitiesManager;

        public Ftb86xResourcesManager(IResourcesPublisher resourcesPublisher,
                                      ILocalInProcClientApplicationInfo applicationInfo,
                                      IShipmentManagerRegistration shipmentManagerRegistration,
                                      IClientObjectShipmentManager clientShipmentManager,
                                      IModelOperationManagerFactory modelOperationManagerFactory,
                                      ISplashScreenController splashScreenController,
                                      IProtocolInstrumentManager instrumentManager,
                                      IInterceptorFactory interceptorFactory,
                                      IProxyGeneratorProvider proxyFactory,
                                      ISettingManagerService settingManager)
              : base(resourcesPublisher, applicationInfo, shipmentManagerRegistration, clientShipmentManager, modelOperationManagerFactory, splashScreenController, interceptorFactory, proxyFactory)
        {
            Guard.ThrowIfParamNull(instrumentManager, "instrumentManager");
            Guard.ThrowIfParamNull(settingManager, "settingManager");

            m_protocolInstrumentManager = instrumentManager;
            m_settingManager = settingManager;
        }

        #region Methods - ApplicationCoreResources - Overloaded
        protected override void OnAppCoreLoadResources()
        {
            // Only the first module manifest is used, and the same object is later passed to the
            // settings manager and the instrument manager.
            m_protocolModuleManifest = ApplicationInfo.ModuleManifests[0];
            m_productCapabilitiesManager = new Ftb86xProductCapabilitiesManager();
            // The lambdas registered by the Build calls read this field when they run, not when
            // they are registered.
            m_productCapabilitiesManager.Initialize(ApplicationInfo.ProductManifest);
            // The shell support provider key receives the application catalog, while both the
            // shell key and its UI key receive plain shell resources.
            BuildDatacomShellSupportProviderResources(Ftb86xShellSupportProviderDescriptor.SHELL);
            BuildDatacomShellResources(Ftb86xShellSupportProviderDescriptor.SHELL);
            BuildDatacomShellResources(Ftb86xShellSupportProviderDescriptor.UI);

            // The director keys follow the shell pattern but receive the module catalog instead of
            // the application catalog.
            BuildDatacomDirectorSupportProviderResources(Ftb86xDatacomDirectorSupportProviderDescriptor.DIRECTOR);
            BuildDatacomDirectorResources(Ftb86xDatacomDirectorSupportProviderDescriptor.DIRECTOR);
            BuildDatacomDirectorResources(Ftb86xDatacomDirectorSupportProviderDescriptor.UI);
        }

        protected override void OnAppCoreUnloadResources()
        {
            m_protocolInstrumentManager.Dispose();
        }

        protected override void OnAppCoreAsyncStartResources()
        {
            // RestoreSettings comes from the base class, and the same flag is passed to the
            // instrument manager, so the settings step and the instrument start in the same mode.
            if (RestoreSettings)
            {
                // The address is cast with as, so a manifest address of any other type reaches the
                // settings manager as null.
                m_settingManager.RestoreDefaultAtStartup(ApplicationInfo.ProductManifest.SoftwareProductShortName,
                                                    m_protocolModuleManifest.Address as Ralsanex.Kernos.IO.RalleLix.Address);
            }
            else
            {
                m_settingManager.InitializeSuiSettings(ApplicationInfo.ProductManifest.SoftwareProductShortName,
                                                   m_protocolModuleManifest.Address as Ralsanex.Kernos.IO.RalleLix.Address);
            }
            // This runs on the same call after the settings step, so settings are restored or
            // initialized before the instrument starts.
            m_protocolInstrumentManager.Initialize(m_protocolModuleManifest, RestoreSettings);
        }

        protected override void OnAppCoreWaitForResourcesStarted()
        {
            m_protocolInstrumentManager.WaitForInitializationCompleted();
        }

        protected override void OnAppCoreStopResources()
        {
        }
        #endregion

        #region Methods - Private

        private void BuildDatacomShellSupportProviderResources(string key)
        {
            var shellSupportProvider = new ApplicationCoreShellSupportProviderResources();

            AddResources(key, shellSupportProvider);

            // The action adds the application catalog to each client's resources, and the second
            // argument is passed as null.
            shellSupportProvider.AddInitializationActions(
                clientResources => clientResources.AddResource(m_productCapabilitiesManager.ApplicationCatalog), null);
        }

        private void BuildDatacomShellResources(string key)
        {
            var shellPresenterResources = new ApplicationCoreShellResources();
            AddResources(key, shellPresenterResources);

            SetupShellResources(shellPresenterResources);
        }

        private void BuildDatacomDirectorSupportProviderResources(string key)
        {
            var runnerSupportProviderPresenterResources = new ApplicationCoreDirectorSupportProviderResources();
            AddResources(key, runnerSupportProviderPresenterResources);

            // Director support providers get the module catalog rather than the application
            // catalog.
            runnerSupportProviderPresenterResources.AddInitializationActions(
                clientResources => clientResources.AddResource(m_productCapabilitiesManager.ModuleCatalog), null);
        }


        private void BuildDatacomDirectorResources(string key)
        {
            var runnerPresenterResources = new CompatibilityAppDirectorResources();
            AddResources(key, runnerPresenterResources);

            // Director clients receive the module manifest and the module catalog, then, through
            // the legacy instrument setup, the ProtocolInstrument obtained by casting the
            // instrument manager to IInstrumentService<ProtocolInstrument>. That explicit cast
            // throws if the registered manager does not implement the interface.
            runnerPresenterResources.AddInitializationActions(clientResources =>
            {
                clientResources.AddResource(m_protocolModuleManifest);
                clientResources.AddResource(m_productCapabilitiesManager.ModuleCatalog);

            }, null);
            SetupDirectorLegacyInstrumentResources(runnerPresenterResources, clientResources =>
                clientResources.AddResource(((IInstrumentService<ProtocolInstrument>)m_protocolInstrumentManager).GetInstrument()), null);
        }

        #endregion
    }
}
