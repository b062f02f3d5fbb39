/*
 * Registers the OLM services in Context when the component loads, and removes them when it
 * unloads. The ApplicationMode setting chooses between test-flow and standard implementations. In
 * test-flow mode, the TestFlowMode setting further chooses a mocked or a real optical client.
 * Order matters: services that fetch others from Context in their constructors come after those
 * services, preferences load before the test-flow save and acquisition services are built, and the
 * test-parameters service attaches to the instrument last. Unregister saves preferences unless
 * disabled, cleans up the instrument, detaches the test parameters, and removes services by their
 * registration names.
 */
using System.Reflection;
using Ralsanex.Catalog.Average.Services.Impl;
using Ralsanex.Catalog.Average.Services.Impl.Interface.TestFlow;
using Ralsanex.Catalog.Olm.Services;
using Ralsanex.Catalog.Olm.Services.CustomSolution;
using Ralsanex.Catalog.Olm.Services.Exchange;
using Ralsanex.Catalog.Olm.Services.Impl.BtobBidir;
using Ralsanex.Catalog.Olm.Services.Impl.Exchange;
using Ralsanex.Catalog.Olm.Services.Impl.TestFlow;
using Ralsanex.Catalog.Olm.Services.Interfaces;
using Ralsanex.Catalog.Olm.Services.Interfaces.Exchange;
using Ralsanex.Catalog.Optical.IO.RalleLix.Protocol.Instrument;
using Ralsanex.Catalog.Optical.SignalProcessing.Models.TestFlow.v1._0.Report;
using Ralsanex.Catalog.Otdr;
using Ralsanex.Catalog.Otdr.Models.TestFlow.v1._0;
using Ralsanex.Catalog.Otdr.Services;
using Ralsanex.Catalog.Otdr.Services.TestFlow;
using Ralsanex.Catalog.Report.Module.Common.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;

namespace Ralsanex.Catalog.Olm
{
    public class Registration : IComponentRegistration
    {
        /// <summary>
        /// When false, preferences are neither loaded during Register nor saved during Unregister;
        /// the parameterless constructor sets it to true.
        /// </summary>
        private bool persistPreferences;

        public Registration() : this(true) { }

        public Registration(bool persistPreferences)
        {
            this.persistPreferences = persistPreferences;
        }

        /// <summary>
        /// This flag is static, so setting it suppresses the save in Unregister for every
        /// Registration instance, even one built with persistPreferences true.
        /// </summary>
        public static bool SkipPersistence { get; set; }

        public void Register(ComponentSettings settings)
        {
            ConfigurationUtil.AddAssemblyToFix(typeof(ConfigurationData).Assembly, new System.Version(2, 0, 0, 0));

            // This is registered first because ApplicationTestsService fetches
            // IOpticalSwitchInstrumentService from Context in its constructor.
            Context.Register(new OpticalSwitchInstrumentService(), typeof(IOpticalSwitchInstrumentService), typeof(OpticalSwitchInstrumentService).Name);

            var customSolutionService = new CustomSolutionService();
            // The same instance is used through the interface for validator registration and later
            // for OlmOptionService.
            var customSolutionSvc = (ICustomSolutionService)customSolutionService;
            Context.Register(customSolutionService, typeof(ICustomSolutionService), typeof(CustomSolutionService).Name);

            IOlmTestParametersService acalibration;
            if (IsTestFlowMode(settings))
            {
                // The validator is keyed by a fixed identifier string. The test-parameter service
                // chosen here is registered only further down.
                customSolutionSvc.RegisterValidator("A7AAB5C3-7008-48BC-B519-AD2228123239", new CustomSolutionValidator());

                acalibration = new OlmTestParametersTestFlowService();
            }
            else
            {
                acalibration = new OlmTestParametersService();
            }

            Context.Register(customSolutionSvc, typeof(ICustomSolutionService), typeof(CustomSolutionService).Name);
            Context.Register(new ApplicationTestsService(), typeof(ApplicationTestsService), typeof(ApplicationTestsService).Name);
            
            Context.Register(new TraceListenerService(), typeof(ITraceListenerService), "OlmTraceListenerSvc");
            // OlmAllowedSplittersService fetches the instrument and test-parameter services
            // lazily, so it can be registered before them as long as nothing reads its limits
            // during Register.
            Context.Register(new OlmAllowedSplittersService(), typeof(IOlmAllowedSplittersService), "OlmAllowedSplittersSvc");

            var olmMeasurementTestFactory = new OlmMeasurementTestFactory();
            // The concrete service is also kept as an interface local so it can be passed to
            // SaveFileTestFlowService later.
            var olmMeasurementService = new OlmMeasurementService(olmMeasurementTestFactory);
            IOlmMeasurementService olmMeasurementSvc = olmMeasurementService;
            Context.Register(olmMeasurementService, typeof(IOlmMeasurementService), "OlmMeasSvc");
            Context.Register(new OlmStorageService(), typeof(IOlmStorageService), "OlmStrgSvc");

            var olmReportFactoryService = new OlmReportFactoryService();
            IOlmReportFactoryService olmReportFactory = olmReportFactoryService;
            Context.Register(olmReportFactoryService, typeof(IOlmReportFactoryService), "OlmRprtFctrySvc");

            var olmPreferencesSvc = new OlmPreferencesService();
            Context.Register(olmPreferencesSvc, typeof(IOlmPreferencesService), "OlmPrefSvc");

            var olmTestParametersSvc = acalibration;
            Context.Register(olmTestParametersSvc, typeof(IOlmTestParametersService), "OlmTestParamsSvc");

            Context.Register(new OpenFileService(), typeof(IOpenFileService), typeof(OpenFileService).Name);
            Context.Register(new ChannelsManagerService(), typeof(ChannelsManagerService), "ChannelManagerSvc");

            // This is assigned only in the test-flow branch, and it is used only by the two
            // test-flow services built after preferences load.
            IOlmOpticalClientService olmOpticalClientService = null;

            IOlmTestConfigurationService olmTestCfgSvc;
            OlmInstrumentService olmInstrumentSvc;
            IOlmResultLoadTestFlowService olmResultLoadTestFlowService = null;

            if (IsTestFlowMode(settings))
            {
                olmTestCfgSvc = new OlmTestConfigurationTestFlowService();
                Context.Register(olmTestCfgSvc, typeof(IOlmTestConfigurationService), "OlmTestCfgSvc");
                OlmInstrumentServiceTestFlow olmInstrumentServiceTestFlow = new OlmInstrumentServiceTestFlow();
                olmInstrumentSvc = olmInstrumentServiceTestFlow;
                Context.Register(olmInstrumentServiceTestFlow, typeof(IOlmInstrumentService), "OlmInstrSvc");

                // Fake mode registers a mocked client under the same "OpticalClientService" name
                // as the real one, so consumers and Unregister find it the same way.
                if (settings.Int[typeof(TestFlowMode).Name] == (int)TestFlowMode.Fake)
                {
                    var mockedOlmOpticalClientService = new MockedOlmOpticalClientService();
                    olmOpticalClientService = mockedOlmOpticalClientService;
                    Context.Register(mockedOlmOpticalClientService, typeof(IOlmOpticalClientService), "OpticalClientService");
                }
                else
                {
                    var olmOpticalClientServiceT = new OlmOpticalClientService();
                    olmOpticalClientService = olmOpticalClientServiceT;
                    Context.Register(olmOpticalClientServiceT, typeof(IOlmOpticalClientService), "OpticalClientService");
                }

                Context.Register(new OlmIdentificationTestFlowService(), typeof(IOlmIdentificationService), "OlmIdentificationService");
                Context.Register(new TestConfigLoaderTestFlowService(), typeof(ITestConfigLoaderTestFlowService), typeof(TestConfigLoaderTestFlowService).Name);

                var olmResultLoadTestFlowServiceT = new OlmResultLoadTestFlowService();
                olmResultLoadTestFlowService = olmResultLoadTestFlowServiceT;
                Context.Register(olmResultLoadTestFlowServiceT, typeof(IOlmResultLoadTestFlowService), "ResultLoadTestFlowService");
            }
            else
            {
                olmTestCfgSvc = new OlmTestConfigurationTestFlowService();
                Context.Register(olmTestCfgSvc, typeof(IOlmTestConfigurationService), "OlmTestCfgSvc");
                var olmInstrumentServiceT = new OlmInstrumentService();
                olmInstrumentSvc = olmInstrumentServiceT;
                Context.Register(olmInstrumentServiceT, typeof(IOlmInstrumentService), "OlmInstrSvc");
                Context.Register(new OlmIdentificationService(), typeof(IOlmIdentificationService), typeof(OlmIdentificationService).Name);

                // Exchange services are added only when ApplicationMode is Exchange; outside
                // test-flow mode, every other mode registers no optical client.
                RegisterExchangeMode(settings, olmOpticalClientService);
            }

            // The same instrument object is also registered under IInstrumentService with a second
            // name, so both interfaces resolve to it.
            Context.Register(olmInstrumentSvc, typeof(IInstrumentService), "IInstrSvc");
            // OlmOptionService takes the platform service from Context plus the instrument and
            // custom solution services, so it must come after both of those.
            Context.Register(new OlmOptionService(Context.Get<IPlatformService>(), olmInstrumentSvc, customSolutionSvc), typeof(IOlmOptionService), "OlmOptionSvc");

            var olmPassFailService = new OlmPassFailService();
            IOlmPassFailService olmPassFailSvc = olmPassFailService;
            Context.Register(olmPassFailService, typeof(IOlmPassFailService), typeof(OlmPassFailService).Name);

            // Load user preferences
            if (persistPreferences)
            {
                // When skipped, the preferences service keeps whatever state its constructor gave
                // it.
                olmPreferencesSvc.Load();
            }

            // After user preferences
            if (IsTestFlowMode(settings))
            {
                // The save service receives eight services directly and must exist before
                // AcquisitionTestFlowService, which takes it as a dependency.
                var saveFileTestFlowService = new SaveFileTestFlowService(
                    olmOpticalClientService, olmPreferencesSvc, olmReportFactory, olmPassFailSvc, olmMeasurementSvc, olmTestCfgSvc, olmInstrumentSvc, olmResultLoadTestFlowService);
                ISaveFileTestFlowService saveFileTestFlowSvc = saveFileTestFlowService;
                Context.Register(saveFileTestFlowService, typeof(ISaveFileTestFlowService), typeof(SaveFileTestFlowService).Name);
                Context.Register(new AcquisitionTestFlowService(olmInstrumentSvc, olmOpticalClientService, saveFileTestFlowSvc, olmTestParametersSvc), typeof(IAcquisitionTestFlowService), 
                        typeof(AcquisitionTestFlowService).Name);
            }

            // Attaching runs last, through the registered interface, so every instrument-related
            // service already exists; Unregister undoes this with DetachFromInstrument.
            Context.Get<IOlmTestParametersService>().AttachToInstrument();
        }

        private void RegisterExchangeMode(ComponentSettings settings, IOlmOpticalClientService olmOpticalClientService)
        {
            // EXCHANGE_MODE holds the same integer as ApplicationMode.Exchange, so this matches
            // the Exchange setting.
            if(settings.Int[typeof(ApplicationMode).Name] == EXCHANGE_MODE)
            {
                var olmOpticalClientServiceT = new OlmOpticalClientService();
                olmOpticalClientService = olmOpticalClientServiceT;
                Context.Register(olmOpticalClientServiceT, typeof(IOlmOpticalClientService), "OpticalClientService");
                Context.Register(new OlmExchangeService(olmOpticalClientService), typeof(IOlmExchangeService), typeof(OlmExchangeService).Name);
                Context.Register(new OlmExchangeBidirJobParseService(), typeof(IOlmExchangeBidirJobParseService), "OlmTestFlowBidirJobParseService");
                Context.Register(new TestConfigLoaderTestFlowService(), typeof(ITestConfigLoaderTestFlowService), typeof(TestConfigLoaderTestFlowService).Name);
            }
        }

        public void Unregister()
        {
            // Preferences are saved before the instrument cleanup and detach, while every service
            // is still registered.
            if (persistPreferences && !SkipPersistence)
            {
                Context.Get<IOlmPreferencesService>().Save();
            }               
            
            Context.Get<IOlmInstrumentService>().CleanUp();
            Context.Get<IOlmTestParametersService>().DetachFromInstrument();

            // Removal uses the string names given at registration, not the interface types.
            Context.Unregister("OlmAllowedSplittersSvc");
            Context.Unregister("OlmMeasSvc");
            Context.Unregister("OlmStrgSvc");
            Context.Unregister("OlmRprtFctrySvc");
            Context.Unregister("OlmPrefSvc");
            Context.Unregister("OlmInstrSvc");
            Context.Unregister("OpticalClientService");
            Context.Unregister("OlmTestCfgSvc", true);
            Context.Unregister("OlmTestParamsSvc");
            Context.Unregister("OlmPermissionSvc");
            Context.Unregister("OlmOptionSvc");
            Context.Unregister("OlmNs1858Svc");
            Context.Unregister("OlmTraceListenerSvc");
            Context.Unregister("ApplicationTestsService");
            Context.Unregister("OlmPassFailService");
            Context.Unregister("OpticalSwitchInstrumentService", true);
        }

        public bool CanRegister()
        {
            // The component can register only once an IApplicationService is present in Context.
            return Context.IsRegistered<IApplicationService>();
        }

        #region Private

        private bool IsTestFlowMode(ComponentSettings settings)
        {
            // Reads the ApplicationMode entry from the integer settings and compares it with
            // TestFlow; this check runs three times during Register.
            return settings.Int[typeof(ApplicationMode).Name] == (int)ApplicationMode.TestFlow;
        }

        /// <summary>
        /// This field is static but not readonly, so assigning it would change which setting
        /// RegisterExchangeMode treats as Exchange.
        /// </summary>
        private static int EXCHANGE_MODE = (int)ApplicationMode.Exchange;
        #endregion
    }
}
