using System;
using System.IO;
using System.Linq;
using Ralsanex.Catalog;
using Ralsanex.Catalog.Olm;
using Ralsanex.Catalog.Olm.Utilities;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.Instrument.SelfTest;
using Xunit;
using OtdrServices = Ralsanex.Catalog.Otdr.Services;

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

        /// <summary>
        /// A measurement on the 7000 simulator through the instrument service, with the OTDR's configuration services the
        /// program registers beside the component: the test configuration of the simulated link (an 800 m link with a
        /// splice at 300 m, at 1310 and 1550 nm: the module has no channels) is added and selected, the sequence completes
        /// and the measurement service holds its result.
        /// </summary>
        [Fact]
        public void AMeasurementOnTheSimulatorEndsInTheMeasurementService()
        {
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                // The OTDR instrument service starts on the module first: it builds the module's OTDR configuration.
                var otdr = Context.Get<OtdrServices.InstrumentService>();
                var otdrReady = new System.Threading.ManualResetEvent(false);
                otdr.InitializationCompleted += (sender, e) => otdrReady.Set();
                otdr.Initialize("simulator:FTB-730", Ralsanex.Kernos.Optical.FiberCode.SingleMode, null, null);
                Assert.True(otdr.IsInitializationCompleted || otdrReady.WaitOne(TimeSpan.FromSeconds(60)));
                IOlmInstrumentService instrument = SelectSimulatedLinkConfiguration();

                AcqCompletedEventArgs completed = null;
                var done = new System.Threading.ManualResetEvent(false);
                instrument.AcquisitionSequenceCompleted += (sender, e) => { completed = e; done.Set(); };
                instrument.StartAcquisition();
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(240)));
                Assert.False(completed.Aborted);
                OlmData measured = Context.Get<IOlmMeasurementService>().CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData;
                Assert.True(measured.HasOlmResult);
            }
            finally
            {
                UnregisterOlmServices(loader);
            }
        }

        /// <summary>
        /// The loop fiber on, in bidirectional loopback: the file names the two links of a test would be saved under are
        /// previewed through a bidirectional loopback test of two loopback tests, each of which names its links from the
        /// identification service's repositories (the online and session ones, and the file name one of each link).
        /// </summary>
        [Fact]
        public void TheBidirectionalLoopbackFileNamesArePreviewedFromTheIdentificationRepositories()
        {
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                SelectSimulatedLinkConfiguration();
                OlmTestParameters parameters = Context.Get<IOlmTestParametersService>().TestParameters;
                parameters.SelectedLoopTestFiber.FiberLength = 499;
                parameters.IsLoopFiberChecked = true;
                parameters.BidirLoopback = true;

                string[] names = OlmBidirLoopbackMeasurementTest.GetFilenamePreviews();
                // The second link takes the next identifier.
                Assert.Equal(new[] { "Fiber1.iolmbdr", "Fiber2.iolmbdr" }, names);
            }
            finally
            {
                UnregisterOlmServices(loader);
            }
        }

        /// <summary>
        /// The loop fiber on, in bidirectional loopback, on the simulated link: Start measures the first direction, which
        /// is split into its two links and kept while the sequence pauses at step 2; Start again (the paused sequence
        /// resumed) measures the second direction, and the sequence completes with the two directions recorded as one
        /// bidirectional loopback test.
        /// </summary>
        [Fact]
        public void TheTwoDirectionsOfABidirectionalLoopbackAreRecordedAsOne()
        {
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                var otdr = Context.Get<OtdrServices.InstrumentService>();
                var otdrReady = new System.Threading.ManualResetEvent(false);
                otdr.InitializationCompleted += (sender, e) => otdrReady.Set();
                otdr.Initialize("simulator:FTB-730", Ralsanex.Kernos.Optical.FiberCode.SingleMode, null, null);
                Assert.True(otdr.IsInitializationCompleted || otdrReady.WaitOne(TimeSpan.FromSeconds(60)));
                IOlmInstrumentService instrument = SelectSimulatedLinkConfiguration();
                OlmTestParameters parameters = Context.Get<IOlmTestParametersService>().TestParameters;
                parameters.SelectedLoopTestFiber.FiberLength = 499;
                parameters.IsLoopFiberChecked = true;
                parameters.BidirLoopback = true;

                var stepDone = new System.Threading.AutoResetEvent(false);
                instrument.AcquisitionSequenceStepCompleted += (sender, e) => stepDone.Set();
                AcqCompletedEventArgs completed = null;
                instrument.AcquisitionSequenceCompleted += (sender, e) => { completed = e; stepDone.Set(); };
                instrument.StartAcquisition();
                Assert.True(stepDone.WaitOne(TimeSpan.FromSeconds(240)));
                var sequence = (BidirLoopbackAcquisitionSequence)instrument.AcquisitionSequence;
                Assert.Null(completed);
                Assert.Equal(new[] { 1 }, sequence.CompletedSteps);
                // The sequence announces the step completed before it moves to the other direction (OnStepCompleted),
                // on the instrument's thread: the step is read once it has moved.
                var moving = System.Diagnostics.Stopwatch.StartNew();
                while (parameters.BidirLoopbackCurrentStepNumber + 1 != 2 && moving.Elapsed < TimeSpan.FromSeconds(30))
                    System.Threading.Thread.Sleep(50);
                Assert.Equal(2, parameters.BidirLoopbackCurrentStepNumber + 1);

                sequence.Resume(false);
                while (completed == null)
                    Assert.True(stepDone.WaitOne(TimeSpan.FromSeconds(240)));
                Assert.False(completed.Aborted);
                // Each of the two links is one bidirectional result, of the fiber between an end and the loop: half of
                // the 800.05 m measured less the 499 m loop.
                var recorded = Assert.IsType<OlmBidirLoopbackMeasurementTest>(Context.Get<IOlmMeasurementService>().CurrentOlmMeasurementTest);
                Assert.Equal(2, recorded.SaveableOlmDataMeasurements.Count);
                foreach (OlmDataMeasurement link in recorded.SaveableOlmDataMeasurements)
                {
                    Assert.True(link.OlmData.HasBidirResult);
                    Assert.InRange(link.OlmData.OlmBidirectionalMeasures[0].MeasurementAB.LinkLength, 150, 151);
                }
            }
            finally
            {
                UnregisterOlmServices(loader);
            }
        }

        /// <summary>
        /// The favorite channels sequence with no favorite channel: it has no step, so it completes at once as discarded.
        /// </summary>
        [Fact]
        public void TheFavoriteChannelsSequenceWithNoChannelCompletesAsDiscarded()
        {
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                IOlmInstrumentService instrument = SelectSimulatedLinkConfiguration();
                OlmTestParameters parameters = Context.Get<IOlmTestParametersService>().TestParameters;
                parameters.AutomateFavoriteChannels = parameters.AllowAutomateFavoriteChannels = true;
                AcqCompletedEventArgs completed = null;
                instrument.AcquisitionSequenceCompleted += (sender, e) => completed = e;
                instrument.StartAcquisition();
                Assert.True(completed.Aborted);
            }
            finally
            {
                UnregisterOlmServices(loader);
            }
        }

        /// <summary>
        /// TestFlow's fake (demonstration) mode, the component's settings asking for it: an opened result is saved to the
        /// current task (the iOLM file and its PDF report), which is then complete, and selecting the task loads its
        /// result back into the measurement service.
        /// </summary>
        [Fact]
        public void InTestFlowModeAResultIsSavedToTheTaskAndLoadedBack()
        {
            ComponentLoader loader = RegisterOlmServices((int)Ralsanex.Catalog.Otdr.ApplicationMode.TestFlow);
            try
            {
                SelectSimulatedLinkConfiguration();
                string message;
                Assert.True(Context.Get<IOpenFileService>().LoadOlmData(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"), OlmStorage.PartialMode.Full, out message));
                // The user's preference: a report is saved with each result.
                Context.Get<IOlmPreferencesService>().Preferences.EnableReportSaving = true;
                IOlmOpticalClientService client = Context.Get<IOlmOpticalClientService>();
                client.Initialize();
                Ralsanex.TestFlow.NG.Optical.Task task = client.GetCurrentTask();

                SaveFileResultEventArgs saved = null;
                var savedDone = new System.Threading.ManualResetEvent(false);
                ISaveFileTestFlowService save = Context.Get<ISaveFileTestFlowService>();
                save.SaveFileCompleted += (sender, e) => { saved = e; savedDone.Set(); };
                save.SaveAllFilesForCurrentTask();
                Assert.True(savedDone.WaitOne(TimeSpan.FromSeconds(120)));
                Assert.True(saved.IsSuccess, saved.ErrorMessage);
                Assert.Equal(Ralsanex.TestFlow.NG.Optical.CompletionStatus.Completed, task.Result.CompletionStatus);
                Assert.Equal(new[] { ".iolm", ".pdf" }, task.Result.ResultFiles.Select(f => Path.GetExtension(f.FilePath)).OrderBy(x => x).ToArray());
                Assert.True(task.Result.ResultFiles.All(f => File.Exists(f.FilePath)));

                var load = Context.Get<Ralsanex.Catalog.Olm.Services.Interfaces.IOlmResultLoadTestFlowService>();
                Ralsanex.Catalog.Otdr.ResultLoadedEventArgs loaded = null;
                var loadedDone = new System.Threading.ManualResetEvent(false);
                load.ResultLoaded += (sender, e) => { loaded = e; loadedDone.Set(); };
                Context.Get<IOlmMeasurementService>().ClearCurrentMeasure();
                load.LoadTestFlowResult();
                Assert.True(loadedDone.WaitOne(TimeSpan.FromSeconds(60)));
                Assert.Equal(Ralsanex.Catalog.Otdr.ResultLoadedStatus.Loaded, loaded.ResultLoadedStatus);
                Assert.True(Context.Get<IOlmMeasurementService>().CurrentOlmMeasurementTest.CurrentOlmDataMeasurement.OlmData.HasOlmResult);
                Directory.Delete(task.Folder, true);
            }
            finally
            {
                UnregisterOlmServices(loader);
            }
        }

        /// <summary>
        /// A test configuration saved as the user saves it: its file goes to the setup folder, a real folder (the public
        /// documents, on Mono the common application data), and the configurations read again from there list it.
        /// </summary>
        [Fact]
        public void ASavedTestConfigurationIsListedFromTheSetupFolder()
        {
            ComponentLoader loader = RegisterOlmServices();
            string file = null;
            try
            {
                SelectSimulatedLinkConfiguration(true);
                IOlmTestConfigurationService configurations = Context.Get<IOlmTestConfigurationService>();
                string id = configurations.CurrentConfiguration.MetaData.MetadataID;
                file = Ralsanex.Catalog.Olm.Models.TestConfiguration.OlmTestConfiguration.FormatPathFileNameExtention(id);
                ((OlmTestConfigurationService)configurations).LoadConfigurationMetaData();
                Assert.Contains(configurations.AvailableConfigurations, c => c.MetaData.MetadataID == id);
            }
            finally
            {
                if (file != null) File.Delete(file);
                UnregisterOlmServices(loader);
            }
        }

        /// <summary>
        /// Preferences saved by a version whose report had no OPM results section (its key is missing from the file):
        /// the report sections read after it keep their saved values, the missing one takes its default.
        /// </summary>
        [Fact]
        public void PreferencesWithoutOneReportSectionKeepTheSectionsReadAfterIt()
        {
            string file = Path.Combine(Path.GetTempPath(), "CatalogOlmTests-" + Guid.NewGuid().ToString("N") + ".cfgiolm");
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                var preferences = new OlmPreferences();
                preferences.Report.OpmResults = false;
                preferences.Report.CumulativeLoss = false;
                ConfigurationUtil.Save(file, preferences);
                // The older file: the section's key renamed in place to one that no version reads.
                byte[] bytes = File.ReadAllBytes(file);
                byte[] key = System.Text.Encoding.UTF8.GetBytes("opmResults");
                int at = Enumerable.Range(0, bytes.Length - key.Length).Single(i => bytes.Skip(i).Take(key.Length).SequenceEqual(key));
                System.Text.Encoding.UTF8.GetBytes("oldResults").CopyTo(bytes, at);
                File.WriteAllBytes(file, bytes);

                OlmReportPreferences report = ((OlmPreferences)ConfigurationUtil.Load(file)).Report;
                Assert.True(report.OpmResults);
                Assert.False(report.CumulativeLoss);
            }
            finally
            {
                UnregisterOlmServices(loader);
                File.Delete(file);
            }
        }

        /// <summary>
        /// Two setups listed from an empty setup folder: deleting the selected one, the first listed, selects the other.
        /// </summary>
        [Fact]
        public void DeletingTheSelectedFirstSetupSelectsTheNext()
        {
            string setups = Ralsanex.Catalog.Olm.Models.TestConfiguration.OlmTestConfiguration.SetupPath.Value;
            string folder = Path.Combine(Path.GetTempPath(), "CatalogOlmTests-" + Guid.NewGuid().ToString("N"));
            ComponentLoader loader = RegisterOlmServices();
            try
            {
                Ralsanex.Catalog.Olm.Models.TestConfiguration.OlmTestConfiguration.SetupPath.ByPassDefault(folder);
                var configurations = (OlmTestConfigurationService)Context.Get<IOlmTestConfigurationService>();
                configurations.LoadConfigurationMetaData();
                SelectSimulatedLinkConfiguration();
                string first = configurations.CurrentConfiguration.MetaData.MetadataID;
                var next = (Ralsanex.Catalog.Olm.Models.TestConfiguration.OlmTestConfiguration)configurations.CurrentConfiguration.Clone();
                next.MetaData.MetadataID = "Next";
                Assert.True(configurations.AddConfiguration(next, null));
                string message;
                Assert.True(configurations.DeleteConfiguration(first, out message));
                Assert.Equal("Next", configurations.CurrentConfiguration.MetaData.MetadataID);
            }
            finally
            {
                Ralsanex.Catalog.Olm.Models.TestConfiguration.OlmTestConfiguration.SetupPath.ByPassDefault(setups);
                UnregisterOlmServices(loader);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The iOLM instrument service started on the 7000 simulator, and the test configuration of the simulated link
        /// added (saved to its file when asked) and selected.
        /// </summary>
        private static IOlmInstrumentService SelectSimulatedLinkConfiguration(bool save = false)
        {
            IOlmInstrumentService instrument = Context.Get<IOlmInstrumentService>();
            instrument.Initialize("simulator:FTB-730");
            IOlmTestConfigurationService configurations = Context.Get<IOlmTestConfigurationService>();
            OlmData link = FileHelper.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "simulated-link.iolm"));
            // The single-mode fiber type the user picks (the module's certification option is on: its options are read
            // from the simulated module on a PC), the one of the configuration's fiber.
            Context.Get<IOlmTestParametersService>().TestParameters.FiberTypesSM = FiberTypes.OS1;
            link.OlmMeasures[0].OtdrParameters[0].PhysicalFiberCharacteristics[0].FiberCode = FiberTypes.OS1.ToFiberCode();
            var configuration = new Ralsanex.Catalog.Olm.Models.TestConfiguration.OlmTestConfiguration(link);
            Assert.True(configurations.AddConfiguration(configuration, save ? Ralsanex.Catalog.Olm.Models.TestConfiguration.OlmTestConfiguration.FormatPathFileNameExtention(configuration.MetaData.MetadataID) : null));
            configurations.SetCurrentConfiguration(configuration.MetaData.MetadataID);
            return instrument;
        }

        /// <summary>
        /// The core services (137), the optical models (140), the OTDR (142) and iOLM (139) components registered by their
        /// registrations, as the program registers them (outside TestFlow mode), the program's product added in between;
        /// preferences are not persisted.
        /// </summary>
        private static ComponentLoader RegisterOlmServices()
        {
            return RegisterOlmServices((int)Ralsanex.Catalog.Otdr.ApplicationMode.Normal);
        }

        /// <summary>
        /// The same, the iOLM component's settings giving the application mode (TestFlow in its fake mode).
        /// </summary>
        private static ComponentLoader RegisterOlmServices(int applicationMode)
        {
            var loader = ComponentLoader.Create(typeof(CatalogOlmTests).Assembly, "CatalogOlmTests", false, new string[0]);
            loader.ComponentRegistering += (sender, e) =>
            {
                e.Component.Settings.Int["ApplicationMode"] = applicationMode;
                e.Component.Settings.Int["TestFlowMode"] = (int)Ralsanex.Catalog.Otdr.TestFlowMode.Fake;
            };
            loader.RegisterComponents(new IComponentRegistration[] { new Ralsanex.Catalog.Registration(loader), new Ralsanex.Catalog.Optical.Registration() }, null);
            // The program's product, which its start adds before the components read it.
            ISoftwareProductService products = Context.Get<ISoftwareProductService>();
            SoftwareProduct product = products.CreateProduct();
            product.ShortName = "iOLM";
            products.AddProduct(product);
            // The OTDR component, which the program registers before the iOLM component.
            loader.RegisterComponents(new IComponentRegistration[] { new Ralsanex.Catalog.Otdr.Registration(), new Ralsanex.Catalog.Olm.Registration(false) }, null);
            return loader;
        }

        private static void UnregisterOlmServices(ComponentLoader loader)
        {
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
