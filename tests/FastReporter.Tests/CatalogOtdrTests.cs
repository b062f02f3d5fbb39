extern alias CatalogOtdr;
using System;
using System.IO;
using System.Linq;
using Ralsanex.Catalog;
using Ralsanex.Otdr;
using Xunit;
using Otdr = CatalogOtdr::Ralsanex.Catalog.Otdr;
using OtdrServices = CatalogOtdr::Ralsanex.Catalog.Otdr.Services;

namespace FastReporter.Tests
{
    /// <summary>
    /// The Catalog's OTDR component (142): its trace manager loads a one-way trace file, with the core services (137)
    /// and the OTDR services registered as their component registrations register them outside TestFlow mode.
    /// </summary>
    public class CatalogOtdrTests
    {
        /// <summary>
        /// The trace of a Bellcore file comes back with the events the file holds, under the file's name; as it carries no
        /// trace permissions (a limited trace), it is shown whole, with the markers and cursors at fifths of its range.
        /// </summary>
        [Fact]
        public void TheTraceManagerLoadsAOneWayTraceFile()
        {
            ComponentLoader loader = RegisterOtdrServices();
            try
            {
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "a2b.sor");

                Otdr.TracesFile tracesFile = new OtdrServices.TraceManagerService().LoadTracesFile(file);

                SinglePulseTrace trace = tracesFile.OtdrData.SinglePulseTraces.Single();
                Assert.Equal(new[] { 0, 298.9, 798.7 }, trace.EventTable.OfType<PhysicalEvent>().Select(e => Math.Round(e.Position, 1)));
                Assert.Equal("a2b.sor", tracesFile.GetFilename(0));
                Assert.True(double.IsNaN(tracesFile.CurrentSoftwareContext.ManualZoomXMax));
                Assert.Equal(trace.Range * 2 / 5, tracesFile.CurrentSoftwareContext.CursorA);
            }
            finally
            {
                UnregisterOtdrServices(loader);
            }
        }

        /// <summary>
        /// A one-way trace saved under a new name is written under that name (the temporary files it is first written to
        /// are found by their name pattern and renamed), and loads back.
        /// </summary>
        [Fact]
        public void AOneWayTraceSavedUnderANewNameLoadsBack()
        {
            ComponentLoader loader = RegisterOtdrServices();
            string folder = Path.Combine(Path.GetTempPath(), "CatalogOtdrTestsSave");
            Directory.CreateDirectory(folder);
            try
            {
                var traceManager = new OtdrServices.TraceManagerService();
                Otdr.TracesFile tracesFile = traceManager.LoadTracesFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "a2b.sor"));

                tracesFile.Save(Path.Combine(folder, "saved.sor"));

                string saved = Directory.GetFiles(folder).Single();
                Assert.StartsWith("saved", Path.GetFileName(saved));
                Assert.Single(traceManager.LoadTracesFile(saved).OtdrData.SinglePulseTraces);
            }
            finally
            {
                Directory.Delete(folder, true);
                UnregisterOtdrServices(loader);
            }
        }

        /// <summary>
        /// A bidirectional file loads with its A-to-B and B-to-A traces; once it is the active file, its two directions
        /// are exported as one-way Bellcore files, which load back as the traces of their direction.
        /// </summary>
        [Fact]
        public void TheTraceManagerLoadsABidirectionalFileAndExportsItsDirections()
        {
            ComponentLoader loader = RegisterOtdrServices();
            string folder = Path.Combine(Path.GetTempPath(), "CatalogOtdrTests");
            Directory.CreateDirectory(folder);
            try
            {
                var traceManager = new OtdrServices.TraceManagerService();
                Otdr.TracesFileBidirectional file = traceManager.LoadTracesFileBidirectional(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.mbd"));
                BidirectionalTrace bidirectional = file.OtdrData.BidirectionalTraces[0];
                traceManager.AddTracesFile(file, true, true, false);

                traceManager.ExportAB(Path.Combine(folder, "ab.trc"));
                traceManager.ExportBA(Path.Combine(folder, "ba.trc"));

                foreach (var export in new[] { Tuple.Create("ab.trc", bidirectional.TraceAB), Tuple.Create("ba.trc", bidirectional.TraceBA) })
                {
                    SinglePulseTrace trace = traceManager.LoadTracesFile(Path.Combine(folder, export.Item1)).OtdrData.SinglePulseTraces[0];
                    Assert.Equal(((SinglePulseTrace)export.Item2).Range, trace.Range, 3);
                    Assert.Equal(export.Item2.EventTable.OfType<PhysicalEvent>().Count(), trace.EventTable.OfType<PhysicalEvent>().Count());
                }
            }
            finally
            {
                Directory.Delete(folder, true);
                UnregisterOtdrServices(loader);
            }
        }

        /// <summary>
        /// The trace direction mode picks the direction of a bidirectional file an edit applies to: deleting an event in
        /// the B-to-A mode takes it out of the BA trace and leaves the AB trace's events as they were.
        /// </summary>
        [Fact]
        public void AnEventDeletedInTheBToAModeLeavesTheAToBTrace()
        {
            ComponentLoader loader = RegisterOtdrServices();
            try
            {
                var traceManager = new OtdrServices.TraceManagerService();
                Otdr.TracesFileBidirectional file = traceManager.LoadTracesFileBidirectional(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.mbd"));
                traceManager.AddTracesFile(file, true, true, false);
                Context.Get<OtdrServices.TraceDirectionModeService>().TraceDirectionMode = Otdr.TraceDirectionMode.UnidirectionalB;
                BidirectionalTrace bidirectional = (BidirectionalTrace)file.ActiveTrace;
                int eventsAB = bidirectional.TraceAB.EventTable.OfType<PhysicalEvent>().Count();
                int eventsBA = bidirectional.TraceBA.EventTable.OfType<PhysicalEvent>().Count();

                traceManager.DeleteEvent(bidirectional.TraceBA.EventTable.OfType<PhysicalEvent>().Last(), file);

                Assert.Equal(eventsAB, bidirectional.TraceAB.EventTable.OfType<PhysicalEvent>().Count());
                Assert.Equal(eventsBA - 1, bidirectional.TraceBA.EventTable.OfType<PhysicalEvent>().Count());
            }
            finally
            {
                UnregisterOtdrServices(loader);
            }
        }

        /// <summary>
        /// A copy of the active bidirectional file works on its own traces: its active A-to-B and B-to-A traces are those
        /// of its own data at the active wavelength, not the original's.
        /// </summary>
        [Fact]
        public void ACopyOfABidirectionalFileWorksOnItsOwnTraces()
        {
            ComponentLoader loader = RegisterOtdrServices();
            try
            {
                var traceManager = new OtdrServices.TraceManagerService();
                Otdr.TracesFileBidirectional file = traceManager.LoadTracesFileBidirectional(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.mbd"));
                traceManager.AddTracesFile(file, true, true, false);

                var copy = (Otdr.TracesFileBidirectional)traceManager.GetCloneActiveTracesFile();

                BidirectionalTrace active = copy.OtdrData.BidirectionalTraces.FindByWavelength(((BidirectionalTrace)file.ActiveTrace).Wavelength);
                Assert.Same(active, copy.ActiveTrace);
                Assert.Same(active.TraceAB, copy.ActiveTraceAB);
                Assert.Same(active.TraceBA, copy.ActiveTraceBA);
                Assert.NotSame(file.ActiveTraceAB, copy.ActiveTraceAB);
            }
            finally
            {
                UnregisterOtdrServices(loader);
            }
        }

        /// <summary>
        /// The configuration is saved to the user's application data (its link definition with its event detection
        /// thresholds and their macrobend thresholds) and a new storage service loads it back from there.
        /// </summary>
        [Fact]
        public void TheConfigurationIsSavedToTheUsersApplicationDataAndLoadsBack()
        {
            ComponentLoader loader = RegisterOtdrServices();
            string file = Path.Combine(EnvironmentHelper.GetLegacyAwareApplicationDataFolderPath(), @"Ralsanex\OTDR\OtdrExtension.cfgotdr");
            byte[] kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                var storage = Context.Get<OtdrServices.ConfigurationStorageService>();
                EventDetectionThresholds thresholds = storage.MainConfiguration.LinkDefinition.EventDetectionThresholds;
                thresholds.SpliceLoss = 0.25;
                thresholds.CouplerDetection = CouplerDetectionType.Ignore;
                thresholds.MacrobendDetectionThresholds.Add(new MacrobendDetectionThreshold { FirstWavelength = 1310, SecondWavelength = 1550, Threshold = 0.7 });
                storage.MainConfiguration.LinkDefinition.ReflectiveEndOfFiber = true;
                storage.SaveConfiguration();

                var loaded = new OtdrServices.ConfigurationStorageService();
                loaded.LoadConfiguration();
                Assert.True(loaded.MainConfiguration.LinkDefinition.ReflectiveEndOfFiber);
                EventDetectionThresholds loadedThresholds = loaded.MainConfiguration.LinkDefinition.EventDetectionThresholds;
                Assert.Equal(0.25, loadedThresholds.SpliceLoss);
                Assert.Equal(CouplerDetectionType.Ignore, loadedThresholds.CouplerDetection);
                Assert.Equal(0.7, Assert.Single(loadedThresholds.MacrobendDetectionThresholds).Threshold);
            }
            finally
            {
                if (kept != null)
                    File.WriteAllBytes(file, kept);
                else
                    File.Delete(file);
                UnregisterOtdrServices(loader);
            }
        }

        /// <summary>
        /// The identification of a loaded trace that carries no cable or fiber information (and no custom identifiers)
        /// is built with the fiber identifier's default value.
        /// </summary>
        [Fact]
        public void TheIdentificationOfATraceWithoutCableInformationIsBuilt()
        {
            ComponentLoader loader = RegisterOtdrServices();
            try
            {
                SinglePulseTrace trace = new OtdrServices.TraceManagerService().LoadTracesFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "a2b.sor")).OtdrData.SinglePulseTraces.Single();
                trace.CableInformation = null;
                trace.FiberInformation = null;

                var current = Otdr.Models.Identification.IdentificationSynchronizer.GetCurrent(new[] { trace }, true, true);

                Assert.Equal("Fiber", current.AutoNamingCustomIDConfigurations.Single(c => c.CustomIDConfiguration.Name == "Fiber ID").CustomIDConfiguration.Value);
            }
            finally
            {
                UnregisterOtdrServices(loader);
            }
        }

        /// <summary>
        /// A value edited in one next-acquisition identification is not found in the next one built.
        /// </summary>
        [Fact]
        public void AnEditedNextIdentificationLeavesTheNextOneBuilt()
        {
            var first = Otdr.Models.Identification.ConfigBuilder.CreateNextConfig(true, false);
            first.AutoNamingCustomIDConfigurations.Single(c => c.CustomIDConfiguration.Name == "Cable ID").CustomIDConfiguration.Value = "C7";

            var second = Otdr.Models.Identification.ConfigBuilder.CreateNextConfig(true, false);

            Assert.NotEqual("C7", second.AutoNamingCustomIDConfigurations.Single(c => c.CustomIDConfiguration.Name == "Cable ID").CustomIDConfiguration.Value);
        }

        /// <summary>
        /// The core services (137) and the OTDR component (142) registered by their registrations, as the program's start
        /// registers them (outside TestFlow mode), the program's product added in between.
        /// </summary>
        private static ComponentLoader RegisterOtdrServices()
        {
            var loader = ComponentLoader.Create(typeof(CatalogOtdrTests).Assembly, "CatalogOtdrTests", false, new string[0]);
            loader.RegisterComponents(new IComponentRegistration[] { new Registration(loader) }, null);
            // The program's product, which its start adds before the components read it.
            ISoftwareProductService products = Context.Get<ISoftwareProductService>();
            SoftwareProduct product = products.CreateProduct();
            product.ShortName = "OTDR";
            products.AddProduct(product);
            loader.RegisterComponents(new IComponentRegistration[] { new Otdr.Registration() }, null);
            return loader;
        }

        private static void UnregisterOtdrServices(ComponentLoader loader)
        {
            loader.UnregisterComponents();
        }
    }
}
