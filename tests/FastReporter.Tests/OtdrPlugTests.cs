using System;
using System.IO;
using System.Linq;
using System.Threading;
using FastReporter.BL;
using FastReporter.BL.Classes;
using Moq;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.DockContent;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;
using Ralsanex.Otdr.SignalProcessing;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The host's registry as the plug-ins see it after the host's start: the product features (trial), the
    /// settings, the matching service and the host's view controller.
    /// </summary>
    internal static class HostServices
    {
        public static IFastReporterServicesProvider Create()
        {
            var services = FastReporterServicesBase.CreateInstance();
            services.AddService(new FeatureController { Mode = (int)FeatureController.FeatureMode.TrialState });
            var setting = new Mock<IApplicationSetting> { DefaultValue = DefaultValue.Mock };
            setting.Setup(s => s.DistanceUnit).Returns(Ralsanex.Kernos.Unit.km);
            services.AddService(setting.Object);
            services.AddService<IReportSettings>(setting.Object);
            services.AddService<IMatchingService>(new MatchingService());
            services.AddService(new Mock<IHaViewControllerServices>().Object);
            return services;
        }
    }

    /// <summary>
    /// 174's OTDR plug-in services (the core of 152's PlugServices) as the host calls them: OTDR files of the 7000
    /// simulator written by 217 (.trc, .sor) opened through FileServices.LoadFile, a bidirectional file created from
    /// both directions and opened again; a file that is no trace is refused.
    /// </summary>
    public class OtdrPlugTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "otdr-plug-" + Guid.NewGuid().ToString("N"));
        private readonly OtdrPlugServices plug = new OtdrPlugServices { FastReporterHaServiceProvider = HostServices.Create() };

        static OtdrPlugTests()
        {
            // The host's main form is up before any event table: Mono's forms then hand their X display to System.Drawing,
            // which the table measures its headers on (opened by System.Drawing alone, it at times failed).
            using (var mainForm = new System.Windows.Forms.Form())
            {
                Assert.NotEqual(IntPtr.Zero, mainForm.Handle);
            }
        }

        public OtdrPlugTests()
        {
            Directory.CreateDirectory(folder);
            plug.InitPlug();
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>A 1550 nm acquisition of an 800 m fiber (a splice at 300 m unless left out, its end at 800 m), saved by 217 in the given format.</summary>
        private string Acquire(string name, FileFormat format, bool splice = true)
        {
            var trace = Simulate(splice);
            var data = new OtdrData();
            data.Measures.Add(trace);
            string path = Path.Combine(folder, name);
            new FileConverter().Save(data, path, format, true);
            return path;
        }

        internal static SinglePulseTrace Simulate(bool splice = true)
        {
            var otdr = new Instrument7000("simulator:FTB-730", null);
            var config = otdr.OtdrCurrentConfiguration;
            config.Wavelength = 1550e-9;
            if (splice)
                config.PhysicalEvents.Add(new PhysicalEvent { Position = 300, Loss = 1.2, Reflectance = double.NaN });
            config.PhysicalEvents.Add(new PhysicalEvent { Position = 800, Loss = 60, Reflectance = -35 });
            otdr.OtdrCurrentConfiguration = config;
            var done = new ManualResetEvent(false);
            otdr.OtdrAcquisitionCompleted += delegate { done.Set(); };
            otdr.StartOtdrAcquisition();
            Assert.True(done.WaitOne(60000));
            var trace = (SinglePulseTrace)otdr.Trace;
            otdr.Dispose();
            new EventAnalysis(trace).SetSpans(0, 800, true);
            trace.Permissions = TracePermission.AnalyzeEvents | TracePermission.DisplayMeasurementData | TracePermission.Save;
            return trace;
        }

        private ITestFile Open(string path, MeasurementDirection direction)
        {
            ITestFile file = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(path, direction, ref file));
            Assert.Same(plug, file.PrimaryPlugService);
            return file;
        }

        // Add event with marker A and the other event edits refuse an event within the tolerance of the trace's pulse,
        // which the factory project template gives: without it the plug-in's default (the pulse's length plus 20 m,
        // times 1000) took every event of the trace for the new one.
        [Fact]
        public void TheFactoryTemplateGivesEachPulseAnEventMatchingToleranceInMeters()
        {
            var template = new System.Xml.XmlDocument();
            using (var stream = typeof(Ralsanex.FastReporter.HostApplication.Properties.Resources).Assembly
                       .GetManifestResourceStream("Ralsanex.FastReporter.HostApplication.FactoryTemplate.FactoryDefault.prjt"))
            {
                template.Load(stream);
            }

            OtdrProperties.CreateInstance().InitOtdrSettings(template, template, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

            Assert.Equal(21, ToleranceUtility.GetTolerance("10 ns", null));
        }

        // A project's smart template settings keep both event counts: the delete count was read into the add count.
        [Fact]
        public void AProjectsSmartTemplateKeepsItsAddAndDeleteEventCounts()
        {
            var template = new System.Xml.XmlDocument();
            using (var stream = typeof(Ralsanex.FastReporter.HostApplication.Properties.Resources).Assembly
                       .GetManifestResourceStream("Ralsanex.FastReporter.HostApplication.FactoryTemplate.FactoryDefault.prjt"))
            {
                template.Load(stream);
            }
            var project = (System.Xml.XmlDocument)template.Clone();
            var smart = project.CreateElement("SmartTemplate");
            smart.InnerXml = "<AddEventCount>3</AddEventCount><DeleteEventCount>5</DeleteEventCount>";
            project.DocumentElement.SelectSingleNode("OTDR").AppendChild(smart);

            var properties = OtdrProperties.CreateInstance();
            properties.InitOtdrSettings(project, template, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);

            Assert.Equal(3, properties.SmartTemplate.DefaultAddEventCount);
            Assert.Equal(5, properties.SmartTemplate.DefaultDeleteEventCount);
        }

        [Fact]
        public void NativeAndSorFilesOpenWithTheirTrace()
        {
            var trc = Open(Acquire("link.trc", FileFormat.Dorlerex), MeasurementDirection.None);
            var sor = Open(Acquire("link.sor", FileFormat.DorlerexBellcore200), MeasurementDirection.None);

            var trcTrace = (SinglePulseTrace)Assert.Single(trc.Measurements).MeasurementReaderObject;
            var sorTrace = (SinglePulseTrace)Assert.Single(sor.Measurements).MeasurementReaderObject;
            Assert.Equal(1550e-9, trcTrace.Wavelength, 12);
            Assert.Equal(trcTrace.Wavelength, sorTrace.Wavelength, 12);
            Assert.Contains(trcTrace.PhysicalEvents, e => Math.Abs(e.Position - 800) < 20);

            // A file that is no trace is refused, with no file.
            string notes = Path.Combine(folder, "notes.trc");
            File.WriteAllText(notes, "not a trace");
            ITestFile refused = null;
            Assert.Equal(LoadFileResult.RecognizedInvalid, plug.FileServices.LoadFile(notes, MeasurementDirection.None, ref refused));
            Assert.Null(refused);
        }

        /// <summary>
        /// An opened trace's span (1.2 dB over 800 m) passes the default thresholds (span loss at most 45 dB, ORL at least
        /// 15 dB, length at least 0 km). Each default limit fails a maximum above it (losses, reflectance, attenuation)
        /// and a minimum below it (ORL, lengths), and passes the limit itself.
        /// </summary>
        [Fact]
        public void TheDefaultThresholdsFailAMaximumAboveItsLimitAndAMinimumBelowIt()
        {
            var file = Open(Acquire("link.sor", FileFormat.DorlerexBellcore200), MeasurementDirection.None);
            var results = file.Measurements[0].MeasurementData[Ralsanex.FastReporter.Otdr.Properties.Resource.Summary]
                .GroupsList[Ralsanex.FastReporter.Otdr.Properties.Resource.Results].Fields;
            Assert.All(new[] { "Span loss", "Span ORL", "Span length" }, name => Assert.Equal(Verdict.Pass, results[name].Verdict));

            int graded = 0;
            foreach (ThresholdItem item in Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.CreateDefaultThresholdCollection(true, 1550))
            {
                if (!true.Equals(item.IsApply.Value)) continue;
                double limit = Convert.ToDouble(item.FailValue.Value);
                bool minimum = item.Name == Ralsanex.FastReporter.Otdr.Properties.Resource.SpanORL || item.Name.Contains("Length");
                Assert.Equal(minimum ? Verdict.Pass : Verdict.Fail, item.GetVerdict(limit + 0.5));
                Assert.Equal(Verdict.Pass, item.GetVerdict(limit));
                Assert.Equal(minimum ? Verdict.Fail : Verdict.Pass, item.GetVerdict(limit - 0.5));
                graded++;
            }
            Assert.True(graded >= 7);
        }

        /// <summary>
        /// A section attenuation limit typed on the Thresholds page (fail 0.35, warning 0.30 dB/km) is written into the
        /// file's thresholds per metre and reads back as typed, its warning as well as its fail value.
        /// </summary>
        [Fact]
        public void ASectionAttenuationLimitWrittenToTheFileReadsBackAsTyped()
        {
            string name = Ralsanex.FastReporter.Otdr.Properties.Resource.FiberSectionAttenuation;
            var items = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.CreateDefaultThresholdCollection(true, 1550);
            items[name].IsApply.Value = true;
            items[name].FailValue.Value = 0.35;
            items[name].WarningValue.Value = 0.30;
            var file = new Ralsanex.Otdr.Threshold.BasicThreshold();
            Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.WriteThresholdsIntoBasicThreshold(items, file, false);

            var read = Ralsanex.FastReporter.Otdr.OtdrBaseFileProcessing.ReadThresholdsFromFile(file, true, false, items)[name];
            Assert.Equal(0.35, Convert.ToDouble(read.FailValue.Value), 6);
            Assert.Equal(0.30, Convert.ToDouble(read.WarningValue.Value), 6);
        }

        /// <summary>
        /// Home > Measurements' Status of a trace whose end (-35 dB) reflects past the default reflectance limit (-40 dB):
        /// with "Include span end" off on the Thresholds page the span end is left out and the trace passes, as its
        /// Summary does; ticked, the end is graded and the trace fails.
        /// </summary>
        [Fact]
        public void TheWindowStatusGradesTheSpanEndOnlyWhenItIsIncluded()
        {
            var properties = OtdrProperties.CreateInstance();
            bool fromFile = properties.UseCalculationThresholdsFromFile;
            properties.UseCalculationThresholdsFromFile = true;
            try
            {
                var measurement = Assert.Single(Open(Acquire("end.trc", FileFormat.Dorlerex, false), MeasurementDirection.None).Measurements);
                measurement.UpdateMeasurements(new Field("MesSpan", "SpanEnd", false));
                Assert.Equal(Resources.StatusPass, measurement.MeasurementWindowInfo.Status.Value);
                measurement.UpdateMeasurements(new Field("MesSpan", "SpanEnd", true));
                Assert.Equal(Resources.StatusFail, measurement.MeasurementWindowInfo.Status.Value);
            }
            finally
            {
                properties.UseCalculationThresholdsFromFile = fromFile;
            }
        }

        /// <summary>
        /// An event added as OTDR > Add event at marker A adds it (marked Added, at 600 m): the Application report (205's
        /// summary of the saved trace) gives it, and it alone, eventAdded True, and the report's event rows (152) count it
        /// as added.
        /// </summary>
        [Fact]
        public void AnEventTheUserAddsReadsAsAddedInTheApplicationReportAndTheReport()
        {
            var trace = Simulate();
            var added = new EventAnalysis(trace).InsertEvent(new PhysicalEvent { CursorA = 600, Status = EventStatus.Added }, true);
            var data = new OtdrData();
            data.Measures.Add(trace);
            string path = Path.Combine(folder, "link.trc");
            new FileConverter().Save(data, path, FileFormat.Dorlerex, true);

            var summary = new System.Xml.XmlDocument();
            using (var aggregator = new Ralsanex.Mxp.Module.Common.ArtifactsAggregator(new Ralsanex.Mxp.Module.Otdr.OtdrFileBuilder(File.ReadAllBytes(path), new Ralsanex.Mxp.Module.Otdr.OtdrMetadata { FileName = "link.trc" }.AsDictionary())))
            {
                summary.Load(new MemoryStream(aggregator.Artifacts["link_summary.xml"]));
            }
            Assert.Single(summary.SelectNodes("//*[@name='eventAdded']").Cast<System.Xml.XmlNode>(), n => n.InnerText == "True");

            var events = new System.Data.DataTable();
            events.Columns.Add("Event_Object", typeof(object));
            var report = new System.Data.DataTable();
            report.Columns.Add("IsEventAdded", typeof(bool));
            report.Columns.Add("EventModified", typeof(bool));
            var row = report.NewRow();
            var fill = Activator.CreateInstance(typeof(PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.Classes.ReportsClasses.FillOtdrEventSectionTable"), true);
            fill.GetType().GetMethod("SetEventModificationRelatedFlags", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(fill, new object[] { events.Rows.Add(added), row, true, "OTDR" });
            Assert.Equal(true, row["IsEventAdded"]);
        }

        /// <summary>
        /// File > Export > Export To Json of a trace graded on its thresholds (span loss 1.0 dB, span ORL 15 dB, span
        /// length 0 km, fiber section attenuation 0.5 dB/km): the brief gives 216's Out and Good as Fail and Pass, as the
        /// Summary shows them (span loss, its one section and the trace Fail, span ORL Pass, and span length Pass: the
        /// tab's span length is the shortest span accepted, not also the longest).
        /// </summary>
        [Fact]
        public void TheJsonBriefGivesEachGradedValuePassOrFail()
        {
            var trace = Simulate();
            trace.Thresholds = new Ralsanex.Otdr.Threshold.BasicThreshold
            {
                Wavelength = 1550e-9,
                SpanLoss = new Ralsanex.Kernos.Threshold.ThresholdValue { Applicable = true, Fail = 1.0 },
                SpanOrl = new Ralsanex.Kernos.Threshold.ThresholdValue { Applicable = true, Fail = 15 },
                SpanLength = new Ralsanex.Kernos.Threshold.ThresholdValue { Applicable = true, Fail = 0 },
                FiberSectionAttenuation = new Ralsanex.Kernos.Threshold.ThresholdValue { Applicable = true, Fail = 0.5e-3 }
            };
            var data = new OtdrData();
            data.Measures.Add(trace);
            string path = Path.Combine(folder, "graded.trc");
            new FileConverter().Save(data, path, FileFormat.Dorlerex, true);

            var brief = Newtonsoft.Json.Linq.JObject.Parse(Assert.Single(Open(path, MeasurementDirection.None).GetBriefJsonData()).Key);

            Assert.Equal("Fail", (string)brief.SelectToken("$..GlobalVerdict"));
            Assert.Equal("Fail", (string)brief.SelectToken("$..LinkResults.Results[0].LossVerdict"));
            Assert.Equal("Pass", (string)brief.SelectToken("$..LinkResults.Results[0].OrlVerdict"));
            Assert.Equal("Pass", (string)brief.SelectToken("$..LinkResults.LengthVerdict"));
            Assert.Equal("Fail", (string)Assert.Single(brief.SelectTokens("$..AttenuationVerdict")));
        }

        /// <summary>
        /// An identifier edited on the Results window's Identification tab (a custom identifier, a general field) goes to
        /// each selected trace, marks its file modified, and is written with it.
        /// </summary>
        [Fact]
        public void AnIdentificationEditGoesToEachSelectedTraceAndIsSaved()
        {
            var services = HostServices.Create();
            var selection = new Mock<IMeasurementSelectionService>();
            selection.Setup(s => s.MeasurementsToRefresh).Returns(new System.Collections.Generic.List<IMeasurement>());
            // The host's services are one shared instance whose first registration wins: an earlier test's selection goes.
            services.RemoveService<IMeasurementSelectionService>();
            services.AddService(selection.Object);
            services.AddService(Resources.ResourceManager);
            new OtdrPlugServices { FastReporterHaServiceProvider = services }.InitPlug();
            var files = new[] { Open(Acquire("a.trc", FileFormat.Dorlerex), MeasurementDirection.None), Open(Acquire("b.trc", FileFormat.Dorlerex), MeasurementDirection.None) };
            var measurements = files.SelectMany(file => file.Measurements).ToList();

            ResultWindow.ApplyIdentificationEdit(measurements, new CustomIdentifierField("Identifiers1", "Value", "F-017"));
            ResultWindow.ApplyIdentificationEdit(measurements, new Field("Customer", "Customer") { Value = "ACME" });

            foreach (var file in files)
            {
                Assert.True(file.IsModified);
                new FileConverter().Save((OtdrData)file.DataReaderObject, file.FileName, FileFormat.Dorlerex, true);
                var identification = Open(file.FileName, MeasurementDirection.None).Measurements[0].MeasurementData[Resources.Identification];
                Assert.Equal("F-017", identification.GroupsList[Resources.Identifiers].Fields["Identifiers1"].DisplayValue);
                Assert.Equal("ACME", identification.GroupsList[Resources.GeneralIdentification].Fields["Customer"].DisplayValue);
            }
        }

        /// <summary>Save As in the native format (File > Save As, "OTDR -Native (*.trc)") writes 217's native file, and
        /// "OTDR -Bellcore 1.0 (*.sor)" a Bellcore 1.0 file; each opens again.</summary>
        [Fact]
        public void ATraceSavedAsNativeTrcOrBellcore100OpensAgain()
        {
            var trc = Open(Acquire("link.trc", FileFormat.Dorlerex), MeasurementDirection.None);
            bool ok = false, no = false;
            foreach (var (name, filter) in new[] { ("copy.trc", "OTDR -Native (*.trc)|*.trc"), ("copy.sor", "OTDR -Bellcore 1.0 (*.sor)|*.sor") })
            {
                string copy = Path.Combine(folder, name);

                Assert.True(trc.SaveAsFile(copy, filter, out _, ref ok, ref no));
                var trace = (SinglePulseTrace)Assert.Single(Open(copy, MeasurementDirection.None).Measurements).MeasurementReaderObject;
                Assert.Equal(1550e-9, trace.Wavelength, 12);
            }
        }

        /// <summary>The event table of an opened trace closes with its minimum, maximum and average rows, taken over the event and section columns only.</summary>
        [Fact]
        public void TheEventTableOfAnOpenedTraceEndsWithItsStatisticsRows()
        {
            var services = HostServices.Create();
            services.AddService(new Mock<IFilesSelectionService>().Object);
            services.AddService(new Mock<IMeasurementSelectionService>().Object);
            services.AddService(new Mock<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel>().Object);
            var host = new OtdrPlugServices { FastReporterHaServiceProvider = services };
            host.InitPlug();
            ITestFile file = null;
            // The host opens a file with no direction of its own (its all-files filter, the command line): the trace's A to B stands.
            Assert.Equal(LoadFileResult.LoadedSuccessfully, host.FileServices.LoadFile(Acquire("link.trc", FileFormat.Dorlerex), MeasurementDirection.Unknown, ref file));

            var table = new Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable(new System.Collections.Generic.List<IMeasurement>(file.Measurements), false);

            var rows = table.Rows.Cast<System.Data.DataRow>().ToList();
            Assert.All(rows.Skip(rows.Count - 3), r => Assert.Equal(true, r["IsStatasticRow"]));
            Assert.Contains(rows, r => !true.Equals(r["IsStatasticRow"]));
        }

        /// <summary>The event table of a bidirectional file (.bdr) has the row of its bidirectional measurement.</summary>
        [Fact]
        public void TheEventTableOfABidirectionalFileListsItsEvents()
        {
            var services = HostServices.Create();
            services.AddService(new Mock<IFilesSelectionService>().Object);
            services.AddService(new Mock<IMeasurementSelectionService>().Object);
            services.AddService(new Mock<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel>().Object);
            var host = new OtdrPlugServices { FastReporterHaServiceProvider = services };
            host.InitPlug();
            var ab = Open(Acquire("F2_AB.trc", FileFormat.Dorlerex), MeasurementDirection.AB);
            var ba = Open(Acquire("F2_BA.trc", FileFormat.Dorlerex), MeasurementDirection.BA);
            string path = Path.Combine(folder, "F2.bdr");
            new FileConverter().Save(BidirCreationService.CreateBidirectionalObject(ab.Measurements[0], ba.Measurements[0], out _, out _), path, FileFormat.Dorlerex, true);
            ITestFile file = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, host.FileServices.LoadFile(path, MeasurementDirection.Unknown, ref file));
            // The measurements window selects the file's bidirectional measurement.
            var selected = new System.Collections.Generic.List<IMeasurement> { file.Measurements.Single(m => m.MeasurementReaderObject is BidirectionalTrace) };
            BidirCreationService.SetSelectedMeasurements(selected);

            var table = new Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable(selected, false);

            Assert.Contains(table.Rows.Cast<System.Data.DataRow>(), r => !true.Equals(r["IsStatasticRow"]) && r["Measurement_Object"] == selected[0]);
        }

        /// <summary>The event table of a bidirectional file of two wavelengths (link.mbd: measurements A to B, B to A,
        /// bidirectional at each) has the rows of both bidirectional measurements, the second's B to A span read under its own id.</summary>
        [Fact]
        public void TheEventTableOfABidirectionalFileOfTwoWavelengthsListsBoth()
        {
            var services = HostServices.Create();
            services.AddService(new Mock<IFilesSelectionService>().Object);
            services.AddService(new Mock<IMeasurementSelectionService>().Object);
            services.AddService(new Mock<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel>().Object);
            var host = new OtdrPlugServices { FastReporterHaServiceProvider = services };
            host.InitPlug();
            ITestFile file = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, host.FileServices.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.mbd"), MeasurementDirection.Unknown, ref file));
            var selected = file.Measurements.Where(m => m.MeasurementReaderObject is BidirectionalTrace).ToList();
            Assert.Equal(2, selected.Count);
            BidirCreationService.SetSelectedMeasurements(selected);

            var table = new Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable(selected, false);

            Assert.All(selected, m => Assert.Contains(table.Rows.Cast<System.Data.DataRow>(), r => !true.Equals(r["IsStatasticRow"]) && r["Measurement_Object"] == m));
        }

        /// <summary>The event table of link.mbd shows each measurement once: all six selected, each wavelength's one-way
        /// pair stands as the rows of its bidirectional measurement; a one-way pair alone, as those of its own wavelength's.</summary>
        [Fact]
        public void TheEventTableOfABidirectionalFileOfTwoWavelengthsListsEachMeasurementOnce()
        {
            var services = HostServices.Create();
            services.AddService(new Mock<IFilesSelectionService>().Object);
            var selection = new Mock<IMeasurementSelectionService>();
            selection.SetupProperty(m => m.SelectedMeasurements);
            services.AddService(selection.Object);
            services.AddService(new Mock<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel>().Object);
            services.AddService(Mock.Of<Ralsanex.FastReporter.Contracts.Interfaces.IMatchingDataService>(m => m.MatchedMeasurements == new System.Data.DataTable()));
            var host = new OtdrPlugServices { FastReporterHaServiceProvider = services };
            host.InitPlug();
            ITestFile file = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, host.FileServices.LoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.mbd"), MeasurementDirection.Unknown, ref file));
            System.Collections.Generic.List<System.Data.DataRow> Rows(System.Collections.Generic.List<IMeasurement> selected)
            {
                selection.Object.SelectedMeasurements = selected;
                BidirCreationService.SetSelectedMeasurements(selected);
                return new Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable(selected, false).Rows.Cast<System.Data.DataRow>().Where(r => true.Equals(r["isDisplay"]) && !true.Equals(r["IsStatasticRow"])).ToList();
            }

            var all = Rows(file.Measurements.ToList());
            var oneWay1310 = file.Measurements.Where(m => m.MeasurementReaderObject is SinglePulseTrace trace && Math.Round(trace.Wavelength * 1e9) == 1310).ToList();
            var pair = Rows(oneWay1310);

            Assert.Equal(6, all.Count);
            var bidir1310 = file.Measurements.Single(m => m.MeasurementReaderObject is BidirectionalTrace trace && Math.Round(trace.Wavelength * 1e9) == 1310);
            Assert.All(pair, r => Assert.Same(bidir1310, r["Measurement_Object"]));
        }

        /// <summary>
        /// The online report draws the trace in the optimum view the OTDR plug-in asks for (205); a trace
        /// that kept no zoom of its own is drawn whole, with its trace image.
        /// </summary>
        [Fact]
        public void TheOnlineReportOfATraceThatKeptNoZoomHasItsTraceImage()
        {
            var metadata = new Ralsanex.Mxp.Module.Otdr.OtdrMetadata { FileName = "link.trc", TraceDisplayMode = Ralsanex.Mxp.Module.Otdr.ETraceDisplayMode.Optimum };

            System.Collections.Generic.Dictionary<string, byte[]> artifacts;
            using (var aggregator = new Ralsanex.Mxp.Module.Common.ArtifactsAggregator(new Ralsanex.Mxp.Module.Otdr.OtdrFileBuilder(File.ReadAllBytes(Acquire("link.trc", FileFormat.Dorlerex)), metadata.AsDictionary())))
            {
                artifacts = aggregator.Artifacts;
            }

            Assert.Contains(artifacts, a => a.Key.StartsWith("link_trc") && a.Key.EndsWith(".png") && a.Value.Length > 0);
        }

        /// <summary>
        /// An OTDR file of the OLM kind (.trcx: the OLM trial measurement with its traces, saved by 207's OtdrOlmStorage)
        /// opens, and the traces the graph draws (its display traces) keep their samples.
        /// </summary>
        [Fact]
        public void AnOtdrFileOfTheOlmKindOpensWithTheSamplesOfItsTraces()
        {
            var measure = Ralsanex.Olm.OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
            foreach (SinglePulseTrace trace in measure.ReportingTraces)
                measure.SinglePulseTraces.Add(trace);
            string path = Path.Combine(folder, "link.trcx");
            new Ralsanex.Olm.OtdrOlmStorage().Otdr.SaveOlmMeasurement(measure, path, true);

            var olm = (Ralsanex.Olm.OlmMeasurement)Assert.Single(Open(path, MeasurementDirection.None).Measurements).MeasurementReaderObject;

            Assert.Equal(2, olm.SinglePulseTraces.Count);
            Assert.All(olm.ConvertToDisplayTraces(), trace => Assert.Equal(measure.SinglePulseTraces[0].RawSamples.Length, trace.Samples.Length));
        }

        /// <summary>
        /// Thresholds tab of that file (174's rows of its 1550 nm set): 176's page sorts the 1550 nm rows by 167's names into
        /// its element and link lists (their Wavelengths lists show 1550 nm), and a maximum link loss of 1.0 dB typed there,
        /// written back by 167's threshold operations, fails the OTDR tab's 1550 nm loss (1.342 dB), 1310 nm unchanged.
        /// </summary>
        [Fact]
        public void AnAxsFilesThresholdsTabListsItsWavelengthAndALinkLossTypedThereGrades()
        {
            var measure = Ralsanex.Olm.OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
            foreach (SinglePulseTrace trace in measure.ReportingTraces)
                measure.SinglePulseTraces.Add(trace);
            string path = Path.Combine(folder, "link.trcx");
            new Ralsanex.Olm.OtdrOlmStorage().Otdr.SaveOlmMeasurement(measure, path, true);
            var measurement = Assert.Single(Open(path, MeasurementDirection.None).Measurements);
            var rows = measurement.MeasurementThresholds.Cast<ThresholdItem>().Where(row => row.WaveLength == 1550).ToList();
            Assert.Contains(rows, Ralsanex.FastReporter.iOLM.OlmThresholdProcessing.IsElementThreshold);
            ThresholdItem linkLoss = Assert.Single(rows, Ralsanex.FastReporter.iOLM.OlmThresholdProcessing.IsWavelengthDependentLinkThreshold);
            var table = measurement.MeasurementResultData["OtdrOlmResultTable"].Rows[0];
            Assert.NotEqual(Verdict.Fail, (Verdict)table["VerdictLoss1550 nm"]);
            object verdict1310 = table["VerdictLoss1310 nm"];

            linkLoss.FailValue.Value = 1.0;
            linkLoss.IsApply.Value = true;
            Ralsanex.FastReporter.OLMPlug.Classes.OlmThresholdOperations.UpdateWavelengthDependentThresholds(linkLoss, measurement, false,
                Ralsanex.FastReporter.OtdrOlm.OtdrOlmConversionHelper.GetMeasurementFiberTypes(measurement, false, out _), measurement.MeasurementType);
            measurement.UpdateMeasurements(new Field("threshold", (object)false));

            table = measurement.MeasurementResultData["OtdrOlmResultTable"].Rows[0];
            Assert.Equal(Verdict.Fail, (Verdict)table["VerdictLoss1550 nm"]);
            Assert.Equal(verdict1310, table["VerdictLoss1310 nm"]);
        }

        [Fact]
        public void BothDirectionsMakeABidirectionalFileThatOpens()
        {
            var ab = Open(Acquire("F1_AB.trc", FileFormat.Dorlerex), MeasurementDirection.AB);
            var ba = Open(Acquire("F1_BA.trc", FileFormat.Dorlerex), MeasurementDirection.BA);

            var data = BidirCreationService.CreateBidirectionalObject(ab.Measurements[0], ba.Measurements[0], out bool before, out string message);
            Assert.False(before);
            Assert.Equal(string.Empty, message);
            string path = Path.Combine(folder, "F1.bdr");
            new FileConverter().Save(data, path, FileFormat.Dorlerex, true);

            var bdr = Open(path, MeasurementDirection.None);
            Assert.Contains(bdr.Measurements, m => m.MeasurementReaderObject is BidirectionalTrace);
        }

        /// <summary>
        /// OTDR > Loopback's bidirectional run (LoopStartEnd) of a pair whose traces were taken with different pulses: no
        /// file is made and the failure is kept under its wavelength, also when the Link 2 view runs the pair again into
        /// the same list.
        /// </summary>
        [Fact]
        public void ABidirectionalRunOfTracesOfDifferentPulsesKeepsItsFailure()
        {
            var ab = Open(Acquire("L_AB.trc", FileFormat.Dorlerex), MeasurementDirection.AB);
            var trace = Simulate();
            trace.Pulse *= 2;
            var data = new OtdrData();
            data.Measures.Add(trace);
            string path = Path.Combine(folder, "L_BA.trc");
            new FileConverter().Save(data, path, FileFormat.Dorlerex, true);
            var ba = Open(path, MeasurementDirection.BA);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
            var pair = Activator.CreateInstance(typeof(PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.MatchedFilePair"), true);
            pair.GetType().GetProperty("OtdrDataAbFile", flags).SetValue(pair, ab.Measurements);
            pair.GetType().GetProperty("OtdrDataBaFile", flags).SetValue(pair, ba.Measurements);
            var run = typeof(PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.Supporting_Classes.CreateBidirectionalMeasurements").GetMethod("StartBiDirectionalAnalysis", flags);
            var failures = new System.Collections.Generic.Dictionary<string, string>();

            Assert.Empty((System.Collections.ICollection)run.Invoke(null, new[] { pair, failures }));
            Assert.Empty((System.Collections.ICollection)run.Invoke(null, new[] { pair, failures }));

            Assert.Equal("1550", Assert.Single(failures).Key);
        }

        /// <summary>
        /// The event table of an opened trace keeps the span type as the status' flag names (152 parses it back and looks
        /// for "SpanStart" / "SpanEnd"), and names a plain non-reflective loss as a non-reflective fault, not a coupler.
        /// </summary>
        [Fact]
        public void TheEventTableNamesTheSpanEndsAndANonReflectiveLoss()
        {
            var trace = Simulate();
            int index = trace.EventTable.IndexOf(trace.EventTable.OfType<PhysicalEvent>().Last());
            trace.EventTable.Insert(index, new PhysicalEvent { Position = 300, Loss = 1.2, Reflectance = double.NaN, Type = EventType.NegativeSplice });
            var data = new OtdrData();
            data.Measures.Add(trace);
            string path = Path.Combine(folder, "splice.trc");
            new FileConverter().Save(data, path, FileFormat.Dorlerex, true);

            var rows = Assert.Single(Open(path, MeasurementDirection.None).Measurements).MeasurementResultData["Measurement Events Table"].Rows.Cast<System.Data.DataRow>().ToList();

            Assert.StartsWith("SpanStart", (string)rows.First()["Span Type"]);
            Assert.Contains("SpanEnd", (string)rows.Last()["Span Type"]);
            var splice = rows[1];
            Assert.Equal(EventType.NegativeSplice, ((PhysicalEvent)splice["Event_Object"]).Type);
            Assert.Equal(OtdrEnums.EventTypeName.NonReflectiveFault, (OtdrEnums.EventTypeName)Convert.ToInt32(splice["Event Type"]));
        }

        /// <summary>The event table names a reflective fiber end a reflective fault: the launch level name is for the event
        /// flagged as the launch level (the end read "Launch Level" for its reflective flag).</summary>
        [Fact]
        public void TheEventTableNamesAReflectiveEndAReflectiveFault()
        {
            var rows = Assert.Single(Open(Acquire("end.sor", FileFormat.DorlerexBellcore200), MeasurementDirection.None).Measurements).MeasurementResultData["Measurement Events Table"].Rows.Cast<System.Data.DataRow>().ToList();

            var end = (PhysicalEvent)rows.Last()["Event_Object"];
            Assert.Equal(EventType.Reflection, end.Type);
            Assert.Equal(EventStatus.Reflective, end.Status & EventStatus.Reflective);
            Assert.Equal(OtdrEnums.EventTypeName.ReflectiveFault, (OtdrEnums.EventTypeName)Convert.ToInt32(rows.Last()["Event Type"]));
        }

        /// <summary>
        /// The linear view of a trace (209's fiber view over the plug-in's combined data) builds each event of its fiber
        /// row with the box of the size it is drawn at (the row's fixed size once had no box, and the program ended), and
        /// lays out its hidden cable part in a window without an exception (that too ended the program under Mono).
        /// </summary>
        [Fact]
        public void TheLinearViewOfATraceDrawsABoxForEachEvent()
        {
            var trace = Simulate();
            var pairs = new System.Collections.Generic.List<Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementPair> { new Ralsanex.FastReporter.LinkViewData.LinearViewData.MeasurementPair(trace) };
            using (var form = new System.Windows.Forms.Form { Size = new System.Drawing.Size(1000, 400) })
            {
                var view = new Ralsanex.Olm.UI.LinkView.LinkFiberView { Dock = System.Windows.Forms.DockStyle.Fill };
                form.Controls.Add(view);
                form.Show();
                view.SetElements(new Ralsanex.Olm.UI.LinkView.LinearViewData.OtdrUniAndBidirCombinedDataBuilder(pairs) { ShowElementsAfterB = true, ShowElementsBeforeA = true }, false, false);

                System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control c) => c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => All(x).Prepend(x));
                var elements = All(view).Where(c => c.GetType().Name == "LinkElementControl").ToList();
                // The cable part (hidden for one trace, its panel laid out with no height) and the fiber row each hold an
                // element per event.
                Assert.Equal(2 * trace.PhysicalEvents.Count, elements.Count);
                Assert.All(elements, e => Assert.Contains(e.Controls.Cast<System.Windows.Forms.Control>(), c => c.Name == "picBoxBase"));
            }
        }

        /// <summary>
        /// File > Option's "Show visual clue" (the host's setting, on by default): the OTDR graph of a report numbers an event
        /// the user changed with the clue beside its number ("*", as the report marks a modified value), and draws the
        /// number alone once the option is off.
        /// </summary>
        [Fact]
        public void TheGraphMarksAChangedEventWithTheVisualClueWhileTheOptionIsOn()
        {
            var services = HostServices.Create();
            // The host's services are shared by the assembly's tests (the first registration wins): those this test adds
            // leave with it.
            var restore = new System.Collections.Generic.List<Action>();
            void Use<T>(T service)
            {
                if (services.GetService<T>() == null)
                {
                    services.AddService(service);
                    restore.Add(() => services.RemoveService<T>());
                }
            }
            // The host's settings read the product's features from the file shipped beside the program.
            var features = services.GetService<FeatureController>();
            services.RemoveService<FeatureController>();
            services.AddService(INIFileReader.ReadFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FastReporter3.ini")));
            var setting = new Ralsanex.FastReporter.HostApplication.ApplicationSetting();
            services.RemoveService<FeatureController>();
            services.AddService(features);
            var given = services.GetService<IApplicationSetting>();
            services.RemoveService<IApplicationSetting>();
            services.AddService<IApplicationSetting>(setting);
            Use(new Ralsanex.FastReporter.OtdrPlug.Classes.Events.ColumnsVisible());
            Use(new System.Resources.ResourceManager("Ralsanex.FastReporter.Common.Properties.Resources", typeof(Ralsanex.FastReporter.Common.Properties.Resources).Assembly));
            var repository = typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.ServiceRepository").GetProperty("FastReporterHaService");
            // The repository registers its report graph and graph service: those it adds here leave with the test too.
            bool graphs = services.GetService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>() != null;
            bool graphService = services.GetService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>() != null;
            repository.SetValue(null, services);
            Use(new Mock<IFilesSelectionService>().Object);
            Use(new Mock<IMeasurementSelectionService>().Object);
            Use(new Mock<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IMeasurementManagementModel>().Object);
            var host = new OtdrPlugServices { FastReporterHaServiceProvider = services };
            host.InitPlug();
            ITestFile file = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, host.FileServices.LoadFile(Acquire("changed.trc", FileFormat.Dorlerex), MeasurementDirection.None, ref file));
            var measurements = new System.Collections.Generic.List<IMeasurement>(file.Measurements);
            var trace = (SinglePulseTrace)measurements[0].MeasurementReaderObject;
            trace.EventTable.OfType<PhysicalEvent>().Last().Changed = true;
            var table = new Ralsanex.FastReporter.OtdrPlug.Classes.Events.EventTable(measurements, false);
            var draw = typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices).Assembly.GetType("Ralsanex.FastReporter.OtdrPlug.UI.EventInformation").GetMethod("GetEventMarksForSingleDirectionalTrace", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
            string[] Marks()
            {
                using (var graph = new Ralsanex.Otdr.Windows.Forms.Graph.Graph())
                {
                    // The main trace's events, drawn as the report's OTDR graph draws them with the option the host holds.
                    var line = new Ralsanex.Otdr.Windows.Forms.Graph.FastLineCustom(graph.Chart);
                    draw.Invoke(null, new object[] { trace.EventTable, MeasurementDirection.AB, line, setting.ShowVisualClue, true, table, measurements });
                    return line.TickMarks.Cast<Ralsanex.Otdr.Windows.Forms.Graph.TickMark>().Select(t => t.Text).Where(t => t != string.Empty).ToArray();
                }
            }

            try
            {
                Assert.Equal(new[] { "1", "2*" }, Marks());
                setting.ShowVisualClue = false;
                Assert.Equal(new[] { "1", "2" }, Marks());
            }
            finally
            {
                setting.ShowVisualClue = true;
                restore.ForEach(undo => undo());
                services.RemoveService<IApplicationSetting>();
                services.AddService(given);
                repository.SetValue(null, services);
                if (!graphs)
                {
                    services.RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IOtdrReportGraph>();
                }

                if (!graphService)
                {
                    services.RemoveService<Ralsanex.FastReporter.OtdrPlug.Classes.ExcelExport.IGraphService>();
                }
            }
        }
    }
}
