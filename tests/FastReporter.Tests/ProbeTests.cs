using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.Probe;
using Ralsanex.FastReporter.Probe.FIP500;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 177 over 180: a fibre inspection file saved by the probe part's file operations reads back with its measure;
    /// a FIP-500 measurement's status follows its fibres' verdicts.
    /// </summary>
    public class ProbeTests
    {
        [Fact]
        public void AProbeFileSavedAsCmax2ReadsBackWithItsMeasureAndJob()
        {
            string path = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N") + ".cmax2");
            try
            {
                var measure = new CmaxV2Measure(new Bitmap(32, 32), false);
                measure.JobInformation.Id = "JOB-7";
                Assert.True(FileOperations.SaveProbeFile(measure.AsOpticalData(), null, path));

                OpticalData read = FileOperations.ReadFromFile(path);

                var readMeasure = Assert.IsType<CmaxV2Measure>(Assert.Single(read.Measures));
                Assert.Equal("JOB-7", readMeasure.JobInformation.Id);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AFip500MeasurementIsReferredWhenAnyFiberIsReferredAndPassesOtherwise()
        {
            Fiber Fiber(Com.Dorlerex.Models.Core.Verdict verdict) => new Fiber { Result = new Result { InspectionVerdict = verdict } };
            var measurement = new Com.Dorlerex.Models.Core.OpticalMeasurement
            {
                Measurement = new FipMeasurement { Fibers = new[] { Fiber(Com.Dorlerex.Models.Core.Verdict.Pass), Fiber(Com.Dorlerex.Models.Core.Verdict.Refer) } },
            };

            Assert.Equal(Com.Dorlerex.Models.Core.Verdict.Refer, FipStatusCalculation.SetMeasurementStatus(measurement));

            ((FipMeasurement)measurement.Measurement).Fibers[1].Result.InspectionVerdict = Com.Dorlerex.Models.Core.Verdict.Unknown;
            Assert.Equal(Com.Dorlerex.Models.Core.Verdict.Pass, FipStatusCalculation.SetMeasurementStatus(measurement));
        }

        [Fact]
        public void AProbeImageFileOpensThroughThePlugInsTheHostTriesForItsExtension()
        {
            // The host hands a .cmax2 to the plug-ins that list the extension, in their load order (OLTS, PPM, probe), and
            // matches its identifiers against those of the project (010's defaults, captions from the common resources).
            string path = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N") + ".cmax2");
            try
            {
                Assert.True(FileOperations.SaveProbeFile(new CmaxV2Measure(new Bitmap(32, 32), false).AsOpticalData(), null, path));
                var host = new CdPmdTests.Host();
                host.AddService(new Ralsanex.FastReporter.ProductManagement.FeatureController());
                var resources = Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager;
                host.AddService(resources);
                var matching = new global::FastReporter.BL.Classes.MatchingService();
                foreach (var (name, english, key) in new[] { ("CableID", "Cable ID", "CABLE_ID"), ("DropTerminal", "Drop Terminal", "Drop_Terminal"), ("Splitter", "Splitter", "Splitter") })
                    matching.MatchingIdentifiers.Add(new Ralsanex.FastReporter.ContractLayer.MatchingIdentifier(name, english, resources.GetString(key), true, true, false));
                host.AddService<Ralsanex.FastReporter.ContractLayer.IMatchingService>(matching);
                var settings = host.GetService<Ralsanex.FastReporter.ContractLayer.IApplicationSetting>();
                ((CdPmdTests.Host.Service)System.Runtime.Remoting.RemotingServices.GetRealProxy(host.GetService<Ralsanex.FastReporter.ContractLayer.Interfaces.IResultWindowServices>())).Results["GetTabPage"] = null;
                var plugs = new System.Collections.Generic.List<Ralsanex.FastReporter.ContractLayer.IPlugService>
                {
                    new Ralsanex.FastReporter.OltsPlug.PlugServices(), new Ralsanex.FastReporter.PPMPlug.PlugServices(), new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices(),
                };
                foreach (var plug in plugs)
                {
                    plug.FastReporterHaServiceProvider = host;
                    plug.InitPlug();
                }
                Ralsanex.FastReporter.ContractLayer.ITestFile testFile = null;

                var result = global::FastReporter.BL.FileManager.FileOperations.LoadFileUsingApplicablePlugs(path, Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB, ref testFile, plugs);

                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.LoadFileResult.LoadedSuccessfully, result);
                Assert.Same(plugs[2], testFile.PrimaryPlugService);
                Assert.Single(testFile.Measurements);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TheOnlineReportOfAProbeFileIsWrittenAsMhtml()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "connector.cmax2");
            try
            {
                Assert.True(FileOperations.SaveProbeFile(new CmaxV2Measure(new Bitmap(32, 32), false).AsOpticalData(), null, path));
                var testFile = CdPmdTests.Host.Open(new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices(), path);
                // The FIP ribbon's online report button takes its generator, with the default sections, from StandardReport.
                var getGenerator = typeof(Ralsanex.FastReporter.ProbePlug.Classes.PlugServices).Assembly
                    .GetType("Ralsanex.FastReporter.ProbePlug.Classes.StandardReport").GetMethod("GetFipReportGenerator", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                var generator = (Ralsanex.FastReporter.Common.UI.Controls.Forms.StandardReportGenerator)getGenerator.Invoke(null, new object[] { null });

                generator.GenerateReport(testFile, folder, Ralsanex.FastReporter.Common.UI.Controls.Forms.StandardReportGenerator.ReportType.Mhtml);

                var report = Assert.Single(Directory.GetFiles(folder).Where(file => file != path));
                Assert.Contains("MIME-Version", File.ReadAllText(report));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Report > Individual report of one probe file (158 hands it to 162's application reports): the PDF is written and
        /// the activity bar's dialog returns, the bar being disposed after it rather than in its own Shown handler.
        /// </summary>
        [Fact]
        public void TheApplicationReportOfAProbeFileIsWrittenAndItsBarReturns()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "connector.cmax2");
            try
            {
                Assert.True(FileOperations.SaveProbeFile(new CmaxV2Measure(new Bitmap(32, 32), false).AsOpticalData(), null, path));
                var testFile = CdPmdTests.Host.Open(new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices(), path);
                var generator = (Ralsanex.FastReporter.Common.UI.Controls.Forms.StandardReportGenerator)typeof(Ralsanex.FastReporter.ProbePlug.Classes.PlugServices).Assembly
                    .GetType("Ralsanex.FastReporter.ProbePlug.Classes.StandardReport").GetMethod("GetFipReportGenerator", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { null });

                using (var mainForm = new System.Windows.Forms.Form())
                {
                    mainForm.Show();
                    var reports = Ralsanex.FastReporter.Common.UI.Controls.Services.ApplicationReport.GenerateApplicationReports(new System.Collections.Generic.List<Ralsanex.FastReporter.ContractLayer.ITestFile> { testFile }, generator, mainForm, folder);
                    Assert.Equal(Path.Combine(folder, "connector.pdf"), Assert.Single(reports));
                    Assert.True(File.Exists(reports[0]));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AProbeFileOpensThroughTheProbePlugIn()
        {
            string path = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N") + ".cmax2");
            try
            {
                var measure = new CmaxV2Measure(new Bitmap(32, 32), false);
                Assert.True(FileOperations.SaveProbeFile(measure.AsOpticalData(), null, path));

                var plug = new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices();
                var testFile = CdPmdTests.Host.Open(plug, path);

                Assert.Single(testFile.Measurements);
                Assert.Equal(new[] { "Summary", "Results", "Thresholds" }, plug.ViewControllerServices.BuildPages(testFile.Measurements.ToList(), null).Select(page => page.Text));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// FIP > Results of a probe file whose first zone has no result (158's ProbeResultPage): the next zone's cells stay
        /// under that zone's header, and the first zone's columns stay empty.
        /// </summary>
        [Fact]
        public void TheResultsPageKeepsEachZoneUnderItsHeaderWhenAnEarlierZoneHasNoResult()
        {
            string path = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N") + ".cmax2");
            try
            {
                Ralsanex.Fip.Models.Zone Zone(string name, ZoneAnalysisResult result)
                {
                    var zone = new Ralsanex.Fip.Models.Zone { Name = name, Result = result };
                    zone.ScratchesCriteria.Add(new Criterion<Scratch> { MinimumSize = 0, MaximumSize = 3, ToleranceCount = 1 });
                    return zone;
                }
                var setup = new AnalysisSetup();
                setup.Zones.Add(Zone("A: Core", null));
                setup.Zones.Add(Zone("B: Cladding", new ZoneAnalysisResult()));
                var measure = new CmaxV2Measure(new Bitmap(32, 32), false) { AnalysisSetup = setup };
                Assert.True(FileOperations.SaveProbeFile(measure.AsOpticalData(), null, path));
                var plug = new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices();
                var testFile = CdPmdTests.Host.Open(plug, path);

                var page = plug.ViewControllerServices.BuildPages(testFile.Measurements.ToList(), null)[1];

                System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control control) => control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(child => All(child).Prepend(child));
                var grid = All(page).OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();

                // The first data row (4): zone 2's scratch criterion (its analysis off, so "---") in zone 2's first column
                // (9), nothing in zone 1's (4).
                Assert.Equal(("Zone2", "---", ""), ((string)grid[1, 9], (string)grid[4, 9], Convert.ToString(grid[4, 4])));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// FIP > Results of a FIP-500 file with analysis (158's FipResultPage, its measurement id column hidden by width 0):
        /// the shown grid has each fibre's rows under the header rows and every zone column.
        /// </summary>
        [Fact]
        public void TheResultsPageOfAFip500AnalysisShowsItsRowsAndColumns()
        {
            string path = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N") + ".json");
            try
            {
                var plug = new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices();
                SizeCriterion[] Criteria(int count) => Enumerable.Range(0, count).Select(i => new SizeCriterion { Index = (uint)i, MaximumSize = double.PositiveInfinity }).ToArray();
                var zone = new Com.Dorlerex.Models.Fip.Zone { Name = ZoneIdentification.A_Core, ExternalDiameter = 25e-6, DefectsCriteria = Criteria(2), ScratchesCriteria = Criteria(1), IsDefectsActive = true, IsScratchesActive = true };
                var setup = new TestSetup { ExpectedConnector = new Com.Dorlerex.Models.Core.CableAssembly { Connectors = new[] { new Com.Dorlerex.Models.Core.Connector { RowLayouts = new[] { "1" } } } } };
                var fip = new Com.Dorlerex.Models.Core.OpticalMeasurement
                {
                    Hardware = new Com.Dorlerex.Models.Core.Hardware(),
                    Measurement = new FipMeasurement
                    {
                        Schema = "FIP-R-2.0",
                        Fibers = new[] { new Fiber { FiberNumber = 1, Result = new Result { InspectionVerdict = Com.Dorlerex.Models.Core.Verdict.Pass } } },
                        TestConfiguration = TestConfigurationBuilder.Build(setup, new FipThresholdSet { Name = "A only", Zones = new[] { zone } }),
                    },
                };
                // The FIP-500 writer's type registration (the plug-in's own is made when it starts, in Open).
                Com.Dorlerex.Models.Core.MeasurementRegistry.Register(typeof(FipMeasurementBase), new Com.Dorlerex.Models.Core.RegistryEntry { TypeID = FipMeasurementBase.TypeID });
                File.WriteAllText(path, System.Text.Json.JsonSerializer.Serialize(fip, Com.Dorlerex.Models.Helpers.SerializationHelper.CreateJsonSerializerOptions()));
                var testFile = CdPmdTests.Host.Open(plug, path);

                var page = plug.ViewControllerServices.BuildPages(testFile.Measurements.ToList(), null)[1];
                using (var form = new System.Windows.Forms.Form())
                {
                    var tabs = new System.Windows.Forms.TabControl { Dock = System.Windows.Forms.DockStyle.Fill };
                    tabs.TabPages.Add(page);
                    form.Controls.Add(tabs);
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();
                    System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control control) => control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(child => All(child).Prepend(child));
                    var view = All(page).OfType<System.Windows.Forms.DataGridView>().Single();

                    // 4 header rows, then 2 rows for the fibre (zone A's two defect criteria); 5 fixed columns, then zone A's 7;
                    // the measurement id column (4) out of sight.
                    Assert.Equal((6, 12, false), (view.RowCount, view.ColumnCount, view.Columns[4].Visible));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A FIP-500 inspection saved without a test configuration (no analysis) opens with its fibre's result and its
        /// Results page; saved as .json.gz over an older, larger file of that name, the file holds what a save under a new name
        /// writes, nothing of the old file after it.
        /// </summary>
        [Fact]
        public void AFip500FileWithoutTestConfigurationOpensAndSavesAsGzOverALargerFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fr-probe-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string path = Path.Combine(folder, "inspection.json"), gzPath = Path.Combine(folder, "saved.json.gz"), newPath = Path.Combine(folder, "new.json.gz");
                var plug = new Ralsanex.FastReporter.ProbePlug.Classes.PlugServices();
                var fip = new Com.Dorlerex.Models.Core.OpticalMeasurement
                {
                    Hardware = new Com.Dorlerex.Models.Core.Hardware(),
                    Measurement = new FipMeasurement
                    {
                        Schema = "FIP-R-2.0",
                        Fibers = new[] { new Fiber { FiberNumber = 1, Result = new Result { InspectionVerdict = Com.Dorlerex.Models.Core.Verdict.Pass } } },
                    },
                };
                Com.Dorlerex.Models.Core.MeasurementRegistry.Register(typeof(FipMeasurementBase), new Com.Dorlerex.Models.Core.RegistryEntry { TypeID = FipMeasurementBase.TypeID });
                File.WriteAllText(path, System.Text.Json.JsonSerializer.Serialize(fip, Com.Dorlerex.Models.Helpers.SerializationHelper.CreateJsonSerializerOptions()));

                var measurement = Assert.Single(CdPmdTests.Host.Open(plug, path).Measurements);
                Assert.Equal("Results", plug.ViewControllerServices.BuildPages(new[] { measurement }.ToList(), null)[1].Text);

                Assert.True(FipFileOperations.SaveFip500File(measurement, newPath, false));
                File.WriteAllBytes(gzPath, Enumerable.Repeat((byte)'x', 100000).ToArray());
                Assert.True(FipFileOperations.SaveFip500File(measurement, gzPath, false));

                Assert.Equal(1, Assert.Single(((FipMeasurement)FipFileOperations.ReadGzData(gzPath).Measurement).Fibers).FiberNumber);
                Assert.Equal(File.ReadAllBytes(newPath), File.ReadAllBytes(gzPath));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Job validation (158's job validator): a template whose criterion sizes have decimals, saved where the decimal
        /// separator is a comma, reads back with its sizes.
        /// </summary>
        [Fact]
        public void AJobTemplateSavedUnderACommaCultureReadsBackItsCriterionSizes()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var zone = new Ralsanex.Fip.Models.Zone();
                zone.DefectsCriteria.Add(new Criterion<Defect> { MinimumSize = 1.5, MaximumSize = 2.5, ToleranceCount = 3 });
                zone.ScratchesCriteria.Add(new Criterion<Scratch> { MinimumSize = 0.5, MaximumSize = double.PositiveInfinity, ToleranceCount = 1 });
                var setup = new AnalysisSetup();
                setup.Zones.Add(zone);
                var validator = new Ralsanex.FastReporter.ProbePlug.Classes.JobValidator.ProbeJobValidator();
                typeof(Ralsanex.FastReporter.ProbePlug.Classes.JobValidator.Thresholds).GetProperty("AnalysisSetup").SetValue(validator.Thresholds, setup);
                var xml = (System.Xml.XmlDocument)typeof(Ralsanex.FastReporter.ProbePlug.Classes.JobValidator.ProbeJobValidator)
                    .GetMethod("SaveXml", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(validator, null);

                var read = new Ralsanex.FastReporter.ProbePlug.Classes.JobValidator.ProbeJobValidator();
                read.LoadFromXml(xml.DocumentElement);

                var readZone = Assert.Single(read.Thresholds.AnalysisSetup.Zones);
                Assert.Equal((1.5, 2.5, 0.5, double.PositiveInfinity), (readZone.DefectsCriteria[0].MinimumSize, readZone.DefectsCriteria[0].MaximumSize, readZone.ScratchesCriteria[0].MinimumSize, readZone.ScratchesCriteria[0].MaximumSize));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// An MPO inspection without a test configuration goes to the exchange's JSON (180's V2 data contract, the brief of a
        /// probe file) with its inspection marked inactive.
        /// </summary>
        [Fact]
        public void AnMpoInspectionWithoutTestConfigurationConvertsToTheExchangeJson()
        {
            var json = Ralsanex.Fip.Serialization.CmaxV2StorageExtension.ToV2DataContractMeasurement(new CmaxV2MultiMeasures3Images().AsOpticalData(), true, false);

            Assert.False(((Ralsanex.Fip.Serialization.JsonV2.Models.FipMeasurement)json.Measurement).TestConfiguration.TestSetup.IsInspectionAnalysisActive);
        }

        /// <summary>
        /// An image of odd width (padded rows) keeps its pixels in place through the gray data that the analysis reads.
        /// </summary>
        [Fact]
        public void AnOddWidthImageKeepsItsPixelsThroughItsGrayData()
        {
            using (var bmp = new Bitmap(3, 2))
            {
                bmp.SetPixel(0, 1, Color.FromArgb(200, 200, 200));
                var image = Ralsanex.Fip.Images.DrawingImage.CreateWithGrayScale(bmp, false);
                using (var back = (Bitmap)image.GetInternalImage())
                    Assert.Equal((200, 0, 200), ((int)image.GrayScaleBuffer.Buffer[3], (int)back.GetPixel(2, 0).G, (int)back.GetPixel(0, 1).G));
            }
        }

        /// <summary>
        /// The probe plug-in's texts (158's Resources.resx, written for the build: the ribbon's Import Images, the
        /// zone columns, the report sections, the messages) read what they label, not their key's name; only the keys
        /// whose words are their label keep them.
        /// </summary>
        [Fact]
        public void NoProbePlugInTextReadsItsKeysName()
        {
            var labelsNamedByTheirKey = ("AnalysisMode AnalysisVersion CladdingDiameter ConfigurationName ConnectorID ConnectorType FIPResults FiberType Fip_Report "
                + "GeneralInformation MeasurementInstruments MeasurementJob MeasurementLocation MeasurementOperators Not_Defined OutsidePlant PolishingType "
                + "PowerMeterResults ProbeFiles SoftwareVersion TestSettings").Split(' ');
            var resources = new System.Resources.ResourceManager("Ralsanex.FastReporter.ProbePlug.Properties.Resources", typeof(Ralsanex.FastReporter.ProbePlug.Classes.PlugServices).Assembly);
            string Words(string text) => string.Join(" ", System.Text.RegularExpressions.Regex.Matches(text, "[A-Z]+(?![a-z])|[A-Z]?[a-z]+|[0-9]+")
                .Cast<System.Text.RegularExpressions.Match>().Select(word => word.Value.ToLowerInvariant()));
            var keyNames = resources.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).Cast<System.Collections.DictionaryEntry>()
                .Where(entry => entry.Value is string && Words((string)entry.Key).Contains(" ") && !labelsNamedByTheirKey.Contains((string)entry.Key) && Words((string)entry.Value) == Words((string)entry.Key))
                .Select(entry => entry.Key);

            Assert.Empty(keyNames);
        }
    }
}
