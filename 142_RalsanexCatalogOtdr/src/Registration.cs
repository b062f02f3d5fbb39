/*
 * Registers the OTDR module's services in the shared Context under fixed names, and removes them
 * again by the same names in Unregister. Register first asks ConfigurationUtil to fix three
 * configuration assemblies. It then picks regular or test-flow implementations from the
 * ApplicationMode value in the settings, and in test flow also picks a real or mocked optical
 * client from the TestFlowMode value. Configuration is loaded partway through, once the storage
 * and common configuration services are in Context. The mode seen at registration is kept in a
 * field, because Unregister gets no settings and needs it to remove the test-flow-only names.
 */
using Ralsanex.Catalog.Otdr.Configurations;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Catalog.Otdr.Services.TestFlow;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Configuration;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr.Threshold;

namespace Ralsanex.Catalog.Otdr
{
    public class Registration : IComponentRegistration
    {
        /// <summary>
        /// Set during Register. Unregister reads it to decide whether OpticalClientService and
        /// AcquisitionTestFlowService were registered and must be removed.
        /// </summary>
        private bool registeredInTestFlowMode;

        #region IComponentRegistration Members

        [System.CLSCompliant(false)]
        public void Register(ComponentSettings settings)
        {
            // Asking to fix the configuration assemblies
            ConfigurationUtil.AddAssemblyToFix(
                typeof(ModuleConfiguration).Assembly, 
                new System.Version(1, 0, 0, 0)
            );

            // Asking to fix the configuration assemblies
            ConfigurationUtil.AddAssemblyToFix(
                typeof(BasicThreshold).Assembly,
                new System.Version(2, 0, 0, 0)
            );

            // Asking to fix the configuration assemblies
            ConfigurationUtil.AddAssemblyToFix(
                typeof(ThresholdValue).Assembly,
                new System.Version(2, 0, 0, 0)
            );

            // Register direction service.
            Context.Register(new TraceDirectionModeService(), typeof(TraceDirectionModeService), "TraceDirectionModeService");
            registeredInTestFlowMode = IsTestFlowMode(settings);

            ConfigurationStorageService configurationStorageService;
            // In test flow the storage subclass is registered under the base type
            // ConfigurationStorageService, so lookups by that type get the test-flow variant. The
            // local keeps the instance for IdentificationTestFlowService further down.
            if (IsTestFlowMode(settings))
            {
                ConfigurationStorageTestFlowService configurationStorageTestFlowService = 
                    new ConfigurationStorageTestFlowService();
                configurationStorageService = configurationStorageTestFlowService;
                Context.Register(configurationStorageTestFlowService, typeof(ConfigurationStorageService), "ConfigurationStorageService");
            }
            else
            {
                 configurationStorageService = new ConfigurationStorageService();
                 Context.Register(configurationStorageService, typeof(ConfigurationStorageService), "ConfigurationStorageService");
            }

            Context.Register(new ConfigurationCommonServiceOtdr(), typeof(IConfigurationCommonService), "ConfigurationCommonService");
            // Loading happens after the storage and common configuration services are registered
            // and before any of the remaining services are created.
            configurationStorageService.LoadConfiguration();

            Context.Register(new ChannelsManagerService(), typeof(ChannelsManagerService), "ChannelManagerService");
            Context.Register(new PermissionService(), typeof(PermissionService), "PermissionService");
            // One InstrumentService instance is registered under three types and names, so all
            // three lookups share the same object and its state.
            InstrumentService instrumentService = new InstrumentService();
            Context.Register(instrumentService, typeof(InstrumentService), "InstrumentService");
            Context.Register(instrumentService, typeof(IInstrumentService), "IInstrumentService");
            Context.Register(instrumentService, typeof(IInstrumentSourceService), "IInstrumentSourceService");

            if(IsTestFlowMode(settings))
            {
                // This one client instance is passed to the identification, trace manager and
                // acquisition test-flow services, so they all use the same client. When
                // TestFlowMode is Fake, the mocked client is used; it is assignable to
                // OtdrOpticalClientService.
                OtdrOpticalClientService optClientService = null;
                if(IsTestFlowModeDev(settings))
                {
                    MockedOtdrOpticalClientService mockedService = new MockedOtdrOpticalClientService();
                    optClientService = mockedService;
                    Context.Register(mockedService, typeof(IOtdrOpticalClientService), "OpticalClientService");
                }
                else
                {
                    optClientService = new OtdrOpticalClientService();
                    Context.Register(optClientService, typeof(IOtdrOpticalClientService), "OpticalClientService");
                }
                // The test-flow identification service gets both the optical client and the
                // storage service chosen above. It is registered under the same name as the
                // regular one, so Unregister needs only one entry for it.
                Context.Register(new IdentificationTestFlowService(optClientService, configurationStorageService), typeof(IdentificationService), "IdentificationService");
                Context.Register(new TraceManagerTestFlowService(optClientService), typeof(TraceManagerService), "TraceManagerService");
                Context.Register(new AcquisitionTestFlowService(optClientService), typeof(AcquisitionTestFlowService), "AcquisitionTestFlowService");
            }
            else
            {
                // Outside test flow no optical client is registered, and no
                // AcquisitionTestFlowService either.
                Context.Register(new Services.IdentificationService(), typeof(Services.IdentificationService), "IdentificationService");
                Context.Register(new TraceManagerService(), typeof(TraceManagerService), "TraceManagerService");
            }

            Context.Register(new OtdrTestConfigurationService(), typeof(OtdrTestConfigurationService), "OtdrTestConfigurationService");

            Context.Register(new TraceListenerService(), typeof(TraceListenerService), "TraceListenerService");
            Context.Register(new LedService(), typeof(LedService), "LedService");
        }

        /// <summary>
        /// Names here must match the names used in Register exactly, because services are removed
        /// by name and not by type.
        /// </summary>
        public void Unregister()
        {
            // Every registered name is removed here, including those only registered in test flow.
            Context.Unregister("TraceDirectionModeService");
            Context.Unregister("ConfigurationStorageService");
            Context.Unregister("ConfigurationCommonService");
            Context.Unregister("ChannelManagerService");
            Context.Unregister("PermissionService");
            Context.Unregister("InstrumentService");
            Context.Unregister("IInstrumentService");
            Context.Unregister("IInstrumentSourceService");
            // These two names are registered only in test flow, so they are removed only when the
            // stored flag says Register ran in that mode.
            if (registeredInTestFlowMode)
            {
                Context.Unregister("OpticalClientService");
                Context.Unregister("AcquisitionTestFlowService");
            }
            Context.Unregister("OtdrTestConfigurationService");
            Context.Unregister("TraceManagerService");
            Context.Unregister("TraceListenerService");
            Context.Unregister("LedService");
            Context.Unregister("IdentificationService");
        }

        /// <summary>
        /// Always returns true, so registration is never refused.
        /// </summary>
        public bool CanRegister()
        {
            return true;
        }

        /// <summary>
        /// Reads the integer stored under the enum type's name ("ApplicationMode") and casts it to
        /// the enum. Register calls this three times, and each call reads the settings again.
        /// </summary>
        private bool IsTestFlowMode(ComponentSettings settings)
        {
            return ((ApplicationMode)settings.Int[typeof(ApplicationMode).Name]) == ApplicationMode.TestFlow;
        }

        /// <summary>
        /// Only consulted inside test flow. Fake selects MockedOtdrOpticalClientService instead of
        /// the real client.
        /// </summary>
        private bool IsTestFlowModeDev(ComponentSettings settings)
        {
            return ((TestFlowMode)settings.Int[typeof(TestFlowMode).Name]) == TestFlowMode.Fake;
        }

        #endregion
    }
}
