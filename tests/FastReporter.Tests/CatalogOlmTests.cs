using System;
using System.IO;
using Ralsanex.Catalog;
using Ralsanex.Catalog.Olm;
using Ralsanex.Catalog.Olm.Utilities;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.SelfTest;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The Catalog's iOLM component (139): the connector check its instrument service runs on the 7000 simulator, the
    /// rule that tells whether a result can be exported as OTDR traces, opening a result and preparing a calibration
    /// through its services, registered as its registration registers them.
    /// </summary>
    public class CatalogOlmTests
    {
        /// <summary>
        /// A connector of 0.2 dB loss and -50 dB reflectance on the simulated port: flat (UPC) it passes, angled (APC)
        /// its reflectance is above the -55 dB limit and it fails with no stars.
        /// </summary>
        [Fact]
        public void TheConnectorCheckJudgesTheReflectanceByTheConnectorPolish()
        {
            Instrument7000 otdr = new Instrument7000("simulator:FTB-730", null);
            try
            {
                Configuration7000 configuration = otdr.OtdrCurrentConfiguration;
                configuration.PhysicalEvents.Add(new PhysicalEvent { Type = EventType.ReflectiveEvent, Position = 0, Loss = 0.2, Reflectance = -50 });
                otdr.OtdrCurrentConfiguration = configuration;

                ConnectorLossSelfTestResults upc = RunConnectorCheck(otdr, ConnectorType.UPC);
                Assert.Equal(SelfTestStatusCode.STATUS_CODE_PASS, upc.TestStatusCode);
                Assert.Equal(0.2, upc.Loss, 6);
                Assert.Equal(60, SelfTestBase.ConvertPerformanceToPercent(upc.TestPerformance));

                ConnectorLossSelfTestResults apc = RunConnectorCheck(otdr, ConnectorType.APC);
                Assert.Equal(SelfTestStatusCode.STATUS_CODE_FAIL, apc.TestStatusCode);
                Assert.Equal(0, apc.TestPerformance);
            }
            finally
            {
                otdr.Dispose();
            }
        }

        [Fact]
        public void AnIncompleteMeasurementHasNoOtdrTracesToExport()
        {
            OlmData olmData = new OlmData();
            olmData.OlmMeasures.Add(new OlmMeasurement());
            string reason;
            Assert.False(FileHelper.ContainsOtdrTraces(olmData, out reason));
            Assert.Equal(FileHelper.ERRORTYPE_INCOMPLETE_ACQUISITION, reason);
        }

        /// <summary>
        /// Opening an iOLM result: the file's measurement goes to the measurement service and the open/save folder becomes
        /// the file's; a result whose thresholds name a certification standard that is not known is refused, with the file
        /// named in the message, and the measurement service keeps what it held.
        /// </summary>
        [Fact]
        public void AnOpenedResultGoesToTheMeasurementServiceUnlessItNamesAnUnknownStandard()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CatalogOlmTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                string link = Path.Combine(folder, "link.iolm");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"), link);
                IOpenFileService openFileService = Context.Get<IOpenFileService>();
                IOlmMeasurementService measurementService = Context.Get<IOlmMeasurementService>();

                string message;
                Assert.True(openFileService.LoadOlmData(link, OlmStorage.PartialMode.Full, out message));
                Assert.Equal(string.Empty, message);
                OlmData opened = measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData;
                Assert.True(opened.HasOlmResult);
                Assert.Equal(folder, Context.Get<IOlmPreferencesService>().Preferences.FileOpenAndSaveAsPath);

                OlmData badStandard = FileHelper.Load(link);
                badStandard.OlmMeasures[0].Thresholds.Names = new[] { "NoSuchStandard" };
                string bad = Path.Combine(folder, "bad-standard.iolm");
                OlmStorage.Save(badStandard, bad, true);
                Assert.False(openFileService.LoadOlmData(bad, OlmStorage.PartialMode.Full, out message));
                Assert.Contains("bad-standard.iolm", message);
                Assert.Same(opened, measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData);
            }
            finally
            {
                UnregisterOlmServices(loader);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The link view of an opened result shows an under-estimated link loss with the under-estimated mark (the model
        /// marks it uncertain), and a measured one bare.
        /// </summary>
        [Fact]
        public void TheLinkViewMarksAnUnderEstimatedLinkLoss()
        {
            string folder = Path.Combine(Path.GetTempPath(), "CatalogOlmTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                string link = Path.Combine(folder, "link.iolm");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"), link);
                IOlmMeasurementService measurementService = Context.Get<IOlmMeasurementService>();
                string message;
                Assert.True(Context.Get<IOpenFileService>().LoadOlmData(link, OlmStorage.PartialMode.Full, out message));
                OlmData opened = measurementService.CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData;

                foreach (LinkResult result in opened.OlmMeasures[0].LinkResults)
                    result.UnderEstimatedLoss = false;
                Assert.DoesNotContain(OtdrFormatter.CurrentFormatter.Loss.UnderEstimatedSymbol, measurementService.CreateLinkViewModel().LinkLoss.Result1.Value);

                foreach (LinkResult result in opened.OlmMeasures[0].LinkResults)
                    result.UnderEstimatedLoss = true;
                Assert.StartsWith(OtdrFormatter.CurrentFormatter.Loss.UnderEstimatedSymbol, measurementService.CreateLinkViewModel().LinkLoss.Result1.Value);
            }
            finally
            {
                UnregisterOlmServices(loader);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The measurement a calibration starts from: the launch fiber being calibrated gets no length and the receive
        /// fiber none either, while a measurement with the calibrated fibers takes the lengths of the test parameters.
        /// </summary>
        [Fact]
        public void ACalibrationLeavesOutTheLengthOfTheFiberItMeasures()
        {
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                IOlmTestParametersService parametersService = Context.Get<IOlmTestParametersService>();
                OlmTestParameters parameters = parametersService.TestParameters;
                parameters.SelectedLaunchTestFiber.FiberEnabled = true;
                parameters.SelectedLaunchTestFiber.FiberLength = 150;
                parameters.SelectedReceiveTestFiber.FiberEnabled = true;
                parameters.SelectedReceiveTestFiber.FiberLength = 300;
                var configuration = new Ralsanex.Catalog.Olm.Models.TestConfiguration.OlmTestConfiguration(FileHelper.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")));
                parameters.FiberCoreSizeSM = configuration.MeasurementConfigAB.OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberCode;
                // A length the stored configuration carries from an earlier measurement.
                configuration.MeasurementConfigAB.LaunchFiberLength = 50;

                OlmMeasurement launch = parametersService.GetPreparedTestConfigurationForCalibration(configuration, Ralsanex.Olm.Instrument.CalibrationType.LaunchFiber, null);
                Assert.Equal(0, launch.LaunchFiberLength);
                Assert.Equal(0, launch.ReceiveFiberLength);
                Assert.Equal(TestFiberCalibrationMethod.Standard, launch.LaunchFiberLengthCalibrationMethod);

                OlmMeasurement measured = parametersService.GetPreparedTestConfigurationForCalibration(configuration, Ralsanex.Olm.Instrument.CalibrationType.CommaMeasured, null);
                Assert.Equal(150, measured.LaunchFiberLength);
                Assert.Equal(300, measured.ReceiveFiberLength);

            }
            finally
            {
                UnregisterOlmServices(loader);
            }
        }

        private static readonly string[] OlmServiceNames = { "CustomSolutionService", "ApplicationTestsService", "OlmTraceListenerSvc", "OlmAllowedSplittersSvc", "OlmMeasSvc", "OlmStrgSvc", "OlmPrefSvc", "OlmTestParamsSvc", "OpenFileService", "ChannelManagerSvc", "OlmTestCfgSvc", "OlmInstrSvc", "OlmIdentificationService", "IInstrSvc", "OlmOptionSvc", "OlmPassFailService" };

        /// <summary>
        /// The core services (137) and the iOLM services in the order and under the names 139's registration gives them
        /// outside TestFlow mode (its registration is left out of the build); the test configurations' service is the
        /// plain one, whose factory setups are not in the tree.
        /// </summary>
        private static ComponentLoader RegisterOlmServices()
        {
            var loader = ComponentLoader.Create(typeof(CatalogOlmTests).Assembly, "CatalogOlmTests", false, new string[0]);
            loader.RegisterComponents(new IComponentRegistration[] { new Registration(loader) }, null);
            // The program's product, which its start adds before the components read it.
            ISoftwareProductService products = Context.Get<ISoftwareProductService>();
            SoftwareProduct product = products.CreateProduct();
            product.ShortName = "iOLM";
            products.AddProduct(product);
            Type olmType = typeof(OpenFileService);
            Func<string, object[], object> create = (name, args) => Activator.CreateInstance(olmType.Assembly.GetType("Ralsanex.Catalog.Olm." + name, true), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, args, null);
            Context.Register(new Ralsanex.Catalog.Olm.Services.CustomSolution.CustomSolutionService(), typeof(Ralsanex.Catalog.Olm.Services.CustomSolution.ICustomSolutionService), "CustomSolutionService");
            Context.Register(new ApplicationTestsService(), typeof(ApplicationTestsService), "ApplicationTestsService");
            Context.Register(new TraceListenerService(), typeof(ITraceListenerService), "OlmTraceListenerSvc");
            Context.Register(create("OlmAllowedSplittersService", null), typeof(IOlmAllowedSplittersService), "OlmAllowedSplittersSvc");
            Context.Register(create("OlmMeasurementService", new object[] { new OlmMeasurementTestFactory() }), typeof(IOlmMeasurementService), "OlmMeasSvc");
            Context.Register(create("OlmStorageService", null), typeof(IOlmStorageService), "OlmStrgSvc");
            Context.Register(create("OlmPreferencesService", null), typeof(IOlmPreferencesService), "OlmPrefSvc");
            Context.Register(create("OlmTestParametersService", null), typeof(IOlmTestParametersService), "OlmTestParamsSvc");
            Context.Register(new OpenFileService(), typeof(IOpenFileService), "OpenFileService");
            Context.Register(new Ralsanex.Catalog.Otdr.Services.ChannelsManagerService(), typeof(Ralsanex.Catalog.Otdr.Services.ChannelsManagerService), "ChannelManagerSvc");
            Context.Register(new OlmTestConfigurationService(), typeof(IOlmTestConfigurationService), "OlmTestCfgSvc");
            var instrumentService = new OlmInstrumentService();
            Context.Register(instrumentService, typeof(IOlmInstrumentService), "OlmInstrSvc");
            Context.Register(new OlmIdentificationService(), typeof(IOlmIdentificationService), "OlmIdentificationService");
            Context.Register(instrumentService, typeof(Ralsanex.Catalog.Otdr.Services.IInstrumentService), "IInstrSvc");
            Context.Register(new OlmOptionService(Context.Get<Ralsanex.Catalog.IPlatformService>(), instrumentService, Context.Get<Ralsanex.Catalog.Olm.Services.CustomSolution.ICustomSolutionService>()), typeof(IOlmOptionService), "OlmOptionSvc");
            Context.Register(new Ralsanex.Catalog.Olm.Services.OlmPassFailService(), typeof(Ralsanex.Catalog.Olm.Services.Interfaces.IOlmPassFailService), "OlmPassFailService");
            Context.Get<IOlmTestParametersService>().AttachToInstrument();
            return loader;
        }

        private static void UnregisterOlmServices(ComponentLoader loader)
        {
            Context.Get<IOlmTestParametersService>().DetachFromInstrument();
            foreach (string name in OlmServiceNames)
                Context.Unregister(name);
            loader.UnregisterComponents();
        }

        private static ConnectorLossSelfTestResults RunConnectorCheck(Instrument7000 otdr, ConnectorType connectorType)
        {
            OtdrSelfTest selfTest = new OtdrSelfTest(otdr, new[] { 1.55e-6 }, new[] { SelfTestName.ConnectorLoss });
            selfTest.ConnectorType = connectorType;
            Assert.True(selfTest.RunSelfTests());
            selfTest.WaitSelfTestsComplete();
            Assert.Null(selfTest.Report.Error);
            return (ConnectorLossSelfTestResults)selfTest.Report.Data[0].Results;
        }
    }
}
