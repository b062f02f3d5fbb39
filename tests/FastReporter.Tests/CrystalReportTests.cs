using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Text;
using CrystalDecisions.Shared;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.ReportingServices;
using Ralsanex.FastReporter.HostApplication.ReportingServices.Settings;
using Ralsanex.Fip.Extensions;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// Report > Generate report as PDF from a shipped template (010's src/ReportTemplates, copied beside the tests), as
    /// ExportReportForm runs it once past its licence check: the host's ReportGenerator fills 011's report data set
    /// through the plug-in of the file's measurements, registered as the host's PluginManager registers it.
    /// </summary>
    public class CrystalReportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "fr-rpt-" + Guid.NewGuid().ToString("N"));

        private readonly FastReporterHaServices services = FastReporterHaServices.CreateInstance();

        private readonly List<Action> restore = new List<Action>();

        public CrystalReportTests()
        {
            Directory.CreateDirectory(folder);
            // The start script runs the program in its folder (the plug-ins read files beside it).
            string current = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            restore.Add(() => Environment.CurrentDirectory = current);
            // The host's main form is up before any report, as the OTDR event table measures its headers on its display.
            using (var mainForm = new System.Windows.Forms.Form())
            {
                Assert.NotEqual(IntPtr.Zero, mainForm.Handle);
            }
        }

        public void Dispose()
        {
            restore.Reverse();
            restore.ForEach(undo => undo());
            Directory.Delete(folder, true);
        }

        /// <summary>A service of the host's registry for this test, put back as it was afterwards.</summary>
        private void Use<T>(T service)
        {
            var given = services.GetService<T>();
            services.RemoveService<T>();
            services.AddService(service);
            restore.Add(() =>
            {
                services.RemoveService<T>();
                if (given != null)
                {
                    services.AddService(given);
                }
            });
        }

        /// <summary>
        /// Opens the file through the plug-in (initialised, as the program loads it, on services that stand in for the
        /// host's windows) and writes the report of its measurements as PDF; returns the report's lines.
        /// </summary>
        private string Report(IUiPlugService plug, string file, string template, Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection direction = Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.None, IUiPlugService beside = null)
        {
            // The windows' selection: the file's measurements once opened, as when the form is opened on them.
            var measurements = new List<IMeasurement>();
            var selection = new Moq.Mock<IMeasurementWindowServices> { DefaultValue = Moq.DefaultValue.Mock };
            selection.Setup(s => s.SelectedMeasurements).Returns(measurements);
            selection.Setup(s => s.SelectedType).Returns(() => string.Join(",", measurements.Select(m => m.MeasurementType).Distinct()));
            var host = new CdPmdTests.Host();
            // The product's features as the program reads them beside it, in trial.
            var trial = Ralsanex.FastReporter.ProductManagement.INIFileReader.ReadFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FastReporter3.ini"));
            trial.Mode = (int)Ralsanex.FastReporter.ProductManagement.FeatureController.FeatureMode.TrialState;
            host.AddService(trial);
            host.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
            host.GetService<IApplicationSetting>().DistanceUnit = Ralsanex.Kernos.Unit.km;
            host.GetService<IReportSettings>().DistanceUnit = Ralsanex.Kernos.Unit.km;
            ((CdPmdTests.Host.Service)RemotingServices.GetRealProxy(host.GetService<IResultWindowServices>())).Results["GetTabPage"] = null;

            host.AddService(selection.Object);
            if (beside != null)
            {
                // A plug-in the program loads beside this one, on the same services.
                beside.FastReporterHaServiceProvider = host;
                beside.InitPlug();
            }

            plug.FastReporterHaServiceProvider = host;
            plug.InitPlug();
            // The PPM plug-in's file processing and report builder keep the services of the first host they met (the
            // program has one); an earlier test's host is replaced by this one.
            foreach (var type in new[] { "OpmPpmFileProcessing", "ReportDataBaseBuilder" })
                plug.GetType().Assembly.GetType("Ralsanex.FastReporter.PPMPlug350." + type)?.GetField("fastReporterHaServices", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)?.SetValue(null, host);
            foreach (var info in plug.SupportedMeasurementInfo)
                host.GetService<IApplicationSetting>().SupportedMeasurements[info] = true;
            ITestFile testFile = null;
            // A file that other plug-ins also read (the power meter's iOLM file) loads in part.
            Assert.Contains(plug.FileServices.LoadFile(file, direction, ref testFile), new[] { Ralsanex.FastReporter.ContractLayer.Enums.LoadFileResult.LoadedSuccessfully, Ralsanex.FastReporter.ContractLayer.Enums.LoadFileResult.PartiallyLoaded });
            measurements.AddRange(testFile.Measurements);
            // The plug-in serves its measurement types, as PluginManager maps them (those it adds leave with the test).
            var combinations = global::FastReporter.BL.PlugOperations.PlugOperationServices.MeasurementCombinationDictionary;
            var mapped = combinations.Keys.ToList();
            global::FastReporter.BL.PlugOperations.PlugOperationServices.MapMeasurementCombinationWithPlug(plug);
            restore.Add(() => combinations.Keys.Except(mapped).ToList().ForEach(key => combinations.Remove(key)));
            Use(new ReportSettings { ExportFileType = ExportFormatType.PortableDocFormat });
            // The host's settings read the product's features from the file shipped beside the program.
            var features = services.GetService<Ralsanex.FastReporter.ProductManagement.FeatureController>();
            Use(Ralsanex.FastReporter.ProductManagement.INIFileReader.ReadFromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FastReporter3.ini")));
            Use<IApplicationSetting>(new Ralsanex.FastReporter.HostApplication.ApplicationSetting());
            Use(features);

            string pdf = Path.Combine(folder, "report.pdf");
            Assert.True(new ReportGenerator().GenerateReport(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportTemplates", "English", template), measurements, pdf));
            // The report's lines, as the PDF's pages show them ("(line) Tj T*").
            return string.Join("\n", Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(pdf)).Split('\n')
                .Where(line => line.EndsWith(") Tj T*"))
                .Select(line => line.Substring(1, line.Length - 8).Replace("\\(", "(").Replace("\\)", ")").Replace("\\\\", "\\")));
        }

        /// <summary>152's plug-in, as the host makes it.</summary>
        private IUiPlugService OtdrPlug()
        {
            // 152's PlugServices reads the product's features beside the running program, the test runner here: the
            // plug-in is made as its constructor makes it (its fields, its core's constructor, its services), less that
            // read, whose result it does not keep.
            var type = typeof(Ralsanex.FastReporter.OtdrPlug.PlugServices);
            var plug = (Ralsanex.FastReporter.OtdrPlug.PlugServices)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(type);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            type.GetField("<MenuAddEventWithMarkerA>k__BackingField", flags).SetValue(plug, new System.Windows.Forms.ToolStripMenuItem());
            type.GetField("<MenuAddEventWithAllMarker>k__BackingField", flags).SetValue(plug, new System.Windows.Forms.ToolStripMenuItem());
            var model = type.GetField("measurementModel", flags);
            model.SetValue(plug, model.FieldType.GetMethod("CreateInstance").Invoke(null, null));
            var ribbon = new Ralsanex.FastReporter.OtdrPlug.RibbonTabOtdr();
            type.GetField("otdrRibbonTab", flags).SetValue(plug, ribbon);
            // The OTDR ribbon tab the main form lays out, which the event table reads.
            var given = Ralsanex.FastReporter.OtdrPlug.PlugServices.OtdrRibbon;
            Ralsanex.FastReporter.OtdrPlug.PlugServices.OtdrRibbon = ribbon;
            restore.Add(() => Ralsanex.FastReporter.OtdrPlug.PlugServices.OtdrRibbon = given);
            typeof(Ralsanex.FastReporter.OtdrPlug.OtdrPlugServices).GetConstructor(Type.EmptyTypes).Invoke(plug, null);
            type.GetMethod("InitializePlugServices", flags).Invoke(plug, null);
            return plug;
        }

        [Fact]
        public void AnOtdrReportHoldsTheTraceAndItsEvents()
        {
            string report = Report(OtdrPlug(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "a2b.sor"), Path.Combine("OTDR", "OTDR.rpt"));

            // The trace's identification and summary, then its events: the splice at 0.2989 km, of 1.199 dB.
            Assert.Contains("a2b.sor", report);
            Assert.Contains("FTB-730", report);
            Assert.Contains("Non-Reflective    2    2    2    2    0.2989", report);
            Assert.Contains("    1.199    ", report);
        }

        /// <summary>The trace image that an OTDR report's trace row carries is one a report engine can draw.</summary>
        [Fact]
        public void AnOtdrReportsTraceImageCanBeDrawn()
        {
            var traces = global::FastReporter.BL.ReportingService.ReportDataSet.Instance.CurrentDataSet.Tables["OtdrSingleTrace"];
            var drawn = new List<long>();
            System.Data.DataRowChangeEventHandler draw = (sender, e) =>
            {
                if (e.Action == System.Data.DataRowAction.Add && e.Row["OtdrGraph"] is System.Drawing.Image image)
                {
                    using (var png = new MemoryStream())
                    {
                        image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        drawn.Add(png.Length);
                    }
                }
            };
            traces.RowChanged += draw;
            try
            {
                Report(OtdrPlug(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "a2b.sor"), Path.Combine("OTDR", "OTDR.rpt"));
            }
            finally
            {
                traces.RowChanged -= draw;
            }

            Assert.NotEmpty(drawn);
            Assert.DoesNotContain(0L, drawn);
        }

        /// <summary>
        /// A bidirectional file (link.mbd, two BDR measurements): 174 gives a BDR measurement's span ORL as text ("NaN",
        /// two-way traces having none), which 152's BDR rows read as the one-way rows do; its average events (174's
        /// MeasurementDirection.Bidir) are 152's average direction.
        /// </summary>
        [Fact]
        public void ABidirectionalOtdrReportHoldsItsTraces()
        {
            string report = Report(OtdrPlug(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.mbd"), Path.Combine("OTDR", "OTDR.rpt"));

            // The BDR measurement's events: A to B's splice of 1.199 dB, and 1 dB on average with B to A's 0.8 dB.
            var rows = report.Split('\n').Where(line => line.StartsWith("BDR") && line.Contains("Non-Reflective"));
            Assert.Contains(rows, line => line.Contains("Non-Reflective    2    2    2    2    0.2989        1.199    "));
            Assert.Contains(rows, line => line.Contains("        1    2    "));
        }

        /// <summary>
        /// A template of the OTDR and fiber inspection report, on a trace whose file holds fail limits and no warning
        /// limits (as the instrument saves them): the thresholds table gives each fail limit and leaves each warning empty.
        /// </summary>
        [Fact]
        public void AnOtdrAndInspectionReportLeavesTheWarningLimitsTheFileLacksEmpty()
        {
            string template = Path.Combine(folder, "otdr-fip.rpt");
            File.WriteAllText(template, "table OtdrThreshold\ntable ProbeGeneralInformationTable\n");
            var data = new Ralsanex.Otdr.FileConverter().Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "a2b.sor"), out _);
            Ralsanex.Kernos.Threshold.ThresholdValue Fail(double limit) => new Ralsanex.Kernos.Threshold.ThresholdValue { Applicable = true, Fail = limit };
            data.SinglePulseTraces[0].Thresholds = new Ralsanex.Otdr.Threshold.BasicThreshold
            {
                Wavelength = 1550e-9, SpliceLoss = Fail(0.5), ConnectorLoss = Fail(0.75), Reflectance = Fail(-40),
                FiberSectionAttenuation = Fail(0.5e-3), SpanLength = Fail(0), SpanLoss = Fail(45), SpanOrl = Fail(15)
            };
            string path = Path.Combine(folder, "limits.sor");
            new Ralsanex.Otdr.FileConverter().Save(data, path, Ralsanex.Otdr.FileFormat.DorlerexBellcore200, true);

            string report = Report(OtdrPlug(), path, template);

            var lines = report.Split(new[] { "[OtdrThreshold]\n" }, StringSplitOptions.None)[1].Split('\n').TakeWhile(line => line.Length > 0).Select(line => line.Split(new[] { "    " }, StringSplitOptions.None)).ToArray();
            var row = Assert.Single(lines.Skip(1));
            Assert.Equal("45", row[Array.IndexOf(lines[0], "SpanLossF")]);
            Assert.All(lines[0].Where(column => column.EndsWith("W") || column == "SpanOrlw"), column => Assert.Equal(string.Empty, row[Array.IndexOf(lines[0], column)]));
        }

        /// <summary>A template naming the bidirectional tables gets the cumulative losses of their events and sections.</summary>
        [Fact]
        public void ABidirectionalReportHoldsItsCumulativeLosses()
        {
            string template = Path.Combine(folder, "bidir.rpt");
            File.WriteAllText(template, "table BidirTrace\ntable BidirEvent\ntable BidirSection\n");
            string report = Report(OtdrPlug(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.mbd"), template);

            Func<string, string[][]> rows = table => report.Split(new[] { "[" + table + "]\n" }, StringSplitOptions.None)[1].Split('\n').TakeWhile(line => line.Length > 0).Select(line => line.Split(new[] { "    " }, StringSplitOptions.None)).ToArray();
            var traces = rows("BidirTrace");
            var events = rows("BidirEvent");
            int cumulative = Array.IndexOf(events[0], "Cumulative"), spanLoss = Array.IndexOf(traces[0], "SpanLoss");
            Assert.Equal(2, traces.Length - 1);
            // Each trace's running loss grows along its events up to the trace's span loss.
            foreach (var trace in traces.Skip(1))
            {
                var losses = events.Where(e => e[0] == trace[0]).Select(e => double.Parse(e[cumulative], System.Globalization.CultureInfo.InvariantCulture)).ToList();
                Assert.Equal(losses.OrderBy(v => v), losses);
                Assert.Equal(double.Parse(trace[spanLoss], System.Globalization.CultureInfo.InvariantCulture), losses.Last(), 2);
            }
        }

        /// <summary>An OLTS file as the OLTS test set writes it: a fiber of 3.292 km, 0.85 dB at 1310 nm and 0.49 dB at 1550 nm.</summary>
        private string OltsFile()
        {
            string path = Path.Combine(folder, "loss.oltsx");
            var measurement = new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-1", Length = 3292, TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1310e-9, 1550e-9 } };
            measurement.ABResults.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Loss = 0.85 });
            measurement.ABResults.Add(new Ralsanex.Oltsx.Results { Wavelength = 1550e-9, Loss = 0.49 });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measurement);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            return path;
        }

        [Fact]
        public void AnOltsReportHoldsTheLossOfEachWavelength()
        {
            string report = Report(new Ralsanex.FastReporter.OltsPlug.PlugServices(), OltsFile(), Path.Combine("OLTS", "OLTS.rpt"));

            Assert.Contains("loss.oltsx", report);
            Assert.Contains("1310            0.85", report);
            Assert.Contains("1550            0.49", report);
        }

        [Fact]
        public void AnIolmReportHoldsTheLinkAndItsElements()
        {
            string report = Report(new Ralsanex.FastReporter.OLMPlug.Classes.PlugServices(), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"), Path.Combine("iOLM", "iOLM.rpt"));

            // The link, its loss at each wavelength and its splice.
            Assert.Contains("link.iolm", report);
            Assert.Contains("1550    1.342", report);
            Assert.Contains("1310    1.461", report);
            Assert.Contains("Splice    False    False    False    0.2989    Splice loss is over the pass limit", report);
        }

        /// <summary>
        /// An iOLM report of a multimode link (the trial link on the OTDR module's multimode fiber C, one setting a
        /// wavelength): its wavelengths list every setting's entries, each apart from the next.
        /// </summary>
        [Fact]
        public void AMultimodeIolmReportListsEachWavelengthApart()
        {
            string template = Path.Combine(folder, "iolm-general.rpt");
            File.WriteAllText(template, "table OLMGeneralInformation\n");
            var data = Ralsanex.Olm.OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"));
            var measure = data.OlmMeasures[0];
            // One setting a wavelength, as a multimode link is measured.
            var setting = measure.OtdrParameters[0];
            measure.OtdrParameters.Clear();
            foreach (Ralsanex.Olm.LinkResult result in measure.LinkResults)
            {
                var parameters = (Ralsanex.Olm.OtdrParameters)setting.Clone();
                parameters.Wavelength = result.Wavelength;
                parameters.PhysicalFiberCharacteristics[0].FiberCode = Ralsanex.Kernos.Optical.FiberCode.FiberC;
                measure.OtdrParameters.Add(parameters);
            }
            string path = Path.Combine(folder, "multimode.iolm");
            Ralsanex.Olm.OlmStorage.Save(data, path);

            string report = Report(new Ralsanex.FastReporter.OLMPlug.Classes.PlugServices(), path, template);

            var lines = report.Split(new[] { "[OLMGeneralInformation]\n" }, StringSplitOptions.None)[1].Split('\n').TakeWhile(line => line.Length > 0).Select(line => line.Split(new[] { "    " }, StringSplitOptions.None)).ToArray();
            string wavelengths = Assert.Single(lines.Skip(1))[Array.IndexOf(lines[0], "Wavelengths")];
            Assert.Equal(measure.OtdrParameters.Count * measure.LinkResults.Count, wavelengths.Split(';').Length);
        }

        /// <summary>
        /// The CD plug-in reads its predefined thresholds once a process, as the program loads it once: the test's
        /// plug-in reads them afresh (once a CD plug-in has been loaded, its settings hold them), and leaves them to be
        /// read again.
        /// </summary>
        private IUiPlugService ReadingThresholdsAfresh(IUiPlugService plug, string settings)
        {
            var assembly = plug.GetType().Assembly;
            var loaded = assembly.GetType(plug.GetType().Namespace + ".ServiceRepository").GetProperty("FastReporterHaService").GetValue(null) != null;
            var thresholds = assembly.GetType(settings).GetProperty("PredefinedThresholdsDictionary");
            if (loaded)
            {
                ((System.Collections.IDictionary)thresholds.GetValue(null)).Clear();
            }

            restore.Add(() => ((System.Collections.IDictionary)thresholds.GetValue(null)).Clear());
            return plug;
        }

        /// <summary>A chromatic dispersion measure of a 25 km fiber, in the CD/PMD plug-ins' own file.</summary>
        private string CdFile()
        {
            var data = new Ralsanex.Kernos.Optical.OpticalData();
            var measure = new Ralsanex.Otdr.CD.SingleEndedCD { FiberType = Ralsanex.Kernos.Optical.FiberType.G652NondispersionShifted, AnalysisRangeFirstWavelength = 1.5e-6, AnalysisRangeLastWavelength = 1.6e-6 };
            measure.FiberLength.Value = 25000;
            data.Measures.Add(measure);
            string path = Path.Combine(folder, "cd.cdpmd");
            Assert.True(Ralsanex.FastReporter.CdPmd.CdPmdSaveAsOperations.SaveAsFile(path, out _, data));
            return path;
        }

        [Fact]
        public void ACdReportHoldsTheMeasurementsResults()
        {
            string report = Report(ReadingThresholdsAfresh(new Ralsanex.FastReporter.CDPlug.PlugServices(), "Ralsanex.FastReporter.CDPlug.CDProjectSettings"), CdFile(), Path.Combine("CD", "CD.rpt"), Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB);

            Assert.Contains("cd.cdpmd    G.652 NDSF    25.000", report);
        }

        /// <summary>
        /// A CD measurement fills only the CD plug-in's tables of a template that names other kinds' too, with its file's
        /// name as the other kinds' rows give it.
        /// </summary>
        [Fact]
        public void ACdMeasurementFillsOnlyTheCdTablesOfAReport()
        {
            string template = Path.Combine(folder, "mixed.rpt");
            File.WriteAllText(template, "table OtdrSingleTrace\ntable CDPMDCommonInfo\ntable CDTable\ntable PMDTable\n");
            string report = Report(ReadingThresholdsAfresh(new Ralsanex.FastReporter.CDPlug.PlugServices(), "Ralsanex.FastReporter.CDPlug.CDProjectSettings"), CdFile(), template, Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB);

            // Each table's rows: the lines under its name and its header, up to the empty line before the next table.
            Func<string, IEnumerable<string>> rows = table => report.Split(new[] { "[" + table + "]\n" }, StringSplitOptions.None)[1].Split('\n').Skip(1).TakeWhile(line => line.Length > 0);
            Assert.Empty(rows("OtdrSingleTrace"));
            Assert.Empty(rows("PMDTable"));
            Assert.StartsWith("cd.cdpmd    G.652", rows("CDTable").Single());
        }

        /// <summary>
        /// The OLM application's power meter quick save: an OLM measurement without results and a power meter reading of
        /// -20 dBm at 1270 nm, under the power meter's limits (-45 and 15 dBm).
        /// </summary>
        private string OpmFile()
        {
            double watts = Math.Pow(10, -2.0) / 1000;
            var pm = new Ralsanex.Kernos.Optical.PMMeasure { DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
            pm.Measures.Add(new Ralsanex.Kernos.Optical.PMMeasureData { Wavelength = 1270e-9, MeasurementUnit = Ralsanex.Kernos.Unit.dB, Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = watts, CorrectedValue = watts } });
            pm.Thresholds = new Ralsanex.Kernos.Threshold.BasicPMThresholdGroup
            {
                Elements = new Ralsanex.Kernos.Threshold.BasicPMThresholdCollection
                {
                    new Ralsanex.Kernos.Threshold.BasicPMThreshold
                    {
                        Wavelength = 1270e-9,
                        MinimumPower = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = 3.16227766016838e-08, Applicable = true },
                        MaximumPower = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = 0.0316227766016838, Applicable = true },
                    },
                },
            };
            var data = new Ralsanex.Olm.OlmData();
            data.Measures.Add(new Ralsanex.Olm.OlmMeasurement { CompletionStatus = Ralsanex.Olm.CompletionStatus.Completed });
            data.Measures.Add(pm);
            string path = Path.Combine(folder, "power.iolm");
            Ralsanex.Olm.OlmStorage.Save(data, path, true);
            return path;
        }

        [Fact]
        public void APowerMeterReportHoldsTheReading()
        {
            string report = Report(new Ralsanex.FastReporter.PPMPlug.PlugServices(), OpmFile(), Path.Combine("OPM", "Power Meter.rpt"), Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB, new Ralsanex.FastReporter.OLMPlug.Classes.PlugServices());

            Assert.Contains("power.iolm", report);
            Assert.Contains("1270    -20.00 dBm    Pass", report);
        }

        /// <summary>A fiber inspection image, in the probe's file.</summary>
        private string FipFile()
        {
            string path = Path.Combine(folder, "connector.cmax2");
            Assert.True(Ralsanex.FastReporter.Probe.FileOperations.SaveProbeFile(new Ralsanex.Fip.Models.CmaxV2Measure(new System.Drawing.Bitmap(32, 32), false).AsOpticalData(), null, path));
            return path;
        }

        [Fact]
        public void AFiberInspectionReportHoldsTheInspection()
        {
            string report = Report(new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices(), FipFile(), Path.Combine("FIP", "FIP.rpt"), Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB);

            // The file, then its inspection with its image.
            Assert.Contains("connector.cmax2", report);
            Assert.Contains("(image)", report);
        }

        /// <summary>
        /// A fiber inspection file of two inspections, one passed and one not analysed: the file's row of the report counts
        /// one success.
        /// </summary>
        [Fact]
        public void AFiberInspectionReportCountsThePassedInspectionsOfTheFile()
        {
            string path = Path.Combine(folder, "connectors.cmax2");
            var data = new Ralsanex.Fip.Models.CmaxV2MultiMeasures();
            data.AddMeasure(new Ralsanex.Fip.Models.CmaxV2Measure(new System.Drawing.Bitmap(32, 32), false) { AnalysisSetup = new Ralsanex.Fip.Models.AnalysisSetup { Result = new Ralsanex.Fip.Models.AnalysisResult { Pass = true } } }, "1");
            data.AddMeasure(new Ralsanex.Fip.Models.CmaxV2Measure(new System.Drawing.Bitmap(32, 32), false), "2");
            Assert.True(Ralsanex.FastReporter.Probe.FileOperations.SaveProbeFile(data, null, path));

            string report = Report(new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices(), path, Path.Combine("FIP", "FIP.rpt"), Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB);

            // The file's row of the general table, its cells under their column names (a tab printed as four spaces).
            var lines = report.Split('\n').ToList();
            int table = lines.IndexOf("[ProbeGeneralInformationTable]");
            int column = lines[table + 1].Split(new[] { "    " }, StringSplitOptions.None).ToList().IndexOf("SucessCount");
            Assert.Equal("1", lines[table + 2].Split(new[] { "    " }, StringSplitOptions.None)[column]);
        }

        // A template gone since it was chosen (moved or deleted) makes no report, and the export is told so.
        [Fact]
        public void AMissingTemplateMakesNoReport()
        {
            Use(new ReportSettings { ExportFileType = ExportFormatType.PortableDocFormat });
            string pdf = Path.Combine(folder, "report.pdf");

            Assert.False(new ReportGenerator().GenerateReport(Path.Combine(folder, "gone.rpt"), new List<IMeasurement>(), pdf));
            Assert.False(File.Exists(pdf));
        }
    }
}
