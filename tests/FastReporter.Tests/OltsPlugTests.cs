using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.Olts.OPM;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// The multi-fiber OPM loss rules of the OLTS plug-in (153) on 173's OpmFileProcessing: the worst fiber of each
    /// wavelength that the measurement window, the one-way results table and the network application verdicts show,
    /// and the pairing of both directions of a bidirectional measurement.
    /// </summary>
    public class OltsPlugTests
    {
        private static OpmMeasurement Fiber(string wavelength, double? loss, Verdict status = Verdict.Pass)
        {
            return new OpmMeasurement
            {
                Wavelength = new Wavelength { Formatted = new FormattedWavelength { Length = wavelength } },
                Readings = new[] { new Reading { Kind = ReadingKind.Live, Value = loss, Status = status } },
            };
        }

        private static OpticalMeasurement Result(params OpmMeasurement[] fibers)
        {
            return new OpticalMeasurement { Measurement = new OpmResult { OpmResultData = new OpmResultData { Measurements = fibers } } };
        }

        [Fact]
        public void TheWorstFiberOfEachWavelengthIsTheOneWithTheHighestLoss()
        {
            var fibers = new[] { Fiber("1310 nm", 0.4), Fiber("1550 nm", 0.9), Fiber("1310 nm", 1.7), Fiber("1310 nm", null), Fiber("1550 nm", 0.2), Fiber("1625 nm", null) };

            OpmFileProcessing.GetHighLowDictionary(Result(fibers), out OpmResult result, out List<KeyValuePair<string, OpmMeasurement>> worst);

            Assert.Same(fibers, result.OpmResultData.Measurements);
            Assert.Equal(new[] { "1310 nm", "1550 nm", "1625 nm" }, worst.Select(p => p.Key));
            Assert.Same(fibers[2], worst[0].Value);
            Assert.Same(fibers[1], worst[1].Value);
            // A wavelength whose fibers have no loss still gets a row, from its first fiber.
            Assert.Same(fibers[5], worst[2].Value);
        }

        [Fact]
        public void BothDirectionsOfAFiberAreAveragedAndTheWorseVerdictKept()
        {
            var ab = (OpmResult)Result(Fiber("1310 nm", 0.6), Fiber("1310 nm", 1.0, Verdict.Fail)).Measurement;
            var ba = (OpmResult)Result(Fiber("1310 nm", 0.4, Verdict.Warning), Fiber("1310 nm", 0.8)).Measurement;

            var details = OpmFileProcessing.GetBidirDetailsList(ab, ba, null);

            Assert.Equal(2, details.Count);
            Assert.Equal(0.5, details[0].AverageLoss, 9);
            Assert.Equal(Verdict.Warning, details[0].AverageLossStatus);
            Assert.Equal(0.9, details[1].AverageLoss, 9);
            Assert.Equal(Verdict.Fail, details[1].AverageLossStatus);

            var storeAB = new Dictionary<string, Ralsanex.FastReporter.Olts.OpmBidirResultTableDetails>();
            var storeBA = new Dictionary<string, Ralsanex.FastReporter.Olts.OpmBidirResultTableDetails>();
            foreach (var item in details)
            {
                OpmFileProcessing.MpoTableBidirDictionary(item, ref storeBA, ref storeAB);
            }
            var cable = OpmFileProcessing.MpoBidirTable(new OpticalMeasurement { Measurement = ab }, storeAB, storeBA)["1310 nm"];
            Assert.Equal(1.0, cable.MeasurementAB.Readings[0].Value);
            Assert.Equal(0.8, cable.MeasurementBA.Readings[0].Value);
            Assert.Equal(0.9, cable.AverageLoss, 9);
        }

        [Fact]
        public void TheOltsSettingsOfAProjectAreSavedAndReadBack()
        {
            var properties = Ralsanex.FastReporter.OltsPlug.OltsProperties.CreateInstance();
            var maxLoss = new Ralsanex.FastReporter.ContractLayer.ThresholdItem("Max loss", "Custom",
                new Ralsanex.FastReporter.ContractLayer.Field("IsApply", true, true),
                new Ralsanex.FastReporter.ContractLayer.RangeField("Max loss", 2.5, "dB", 3, 0, 2.5, 2.5), null, 1310);
            properties.UseApplicationThreshold = true;
            properties.ThresholdIdentifier = "Custom";
            properties.ReferenceUnit = "dBm";
            properties.ThresholdsList = new Dictionary<double, Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection>
            {
                { 1310, new Ralsanex.FastReporter.ContractLayer.ThresholdItemCollection { maxLoss } },
            };
            var project = properties.GetOltsProperties();
            var defaults = properties.FactorydefaultProjectSettings;

            properties.UseApplicationThreshold = false;
            properties.ReferenceUnit = string.Empty;
            properties.InitOltsSettings(project, defaults);

            Assert.True(properties.UseApplicationThreshold);
            Assert.Equal("Custom", properties.ThresholdIdentifier);
            Assert.Equal("dBm", properties.ReferenceUnit);
            var item = Assert.Single(properties.ThresholdsList[1310]);
            Assert.Equal("Max loss", item.Name);
            Assert.Equal(1310, item.WaveLength);
            Assert.Equal(true, item.IsApply.Value);
            Assert.Equal(2.5, System.Convert.ToDouble(item.FailValue.Value));

            // A project without OLTS settings takes those of the default project.
            properties.InitOltsSettings(new System.Xml.XmlDocument(), defaults);
            Assert.False(properties.UseApplicationThreshold);
            Assert.Empty(properties.ThresholdsList);
        }

        [Fact]
        public void AnOltsxFileOpensThroughTheOltsPlugInWithItsLoss()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            var measurement = new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-7", Length = 1234.5, TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1310e-9 } };
            measurement.ABResults.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Loss = 0.42 });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measurement);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements.Single();
                opened.BuildMeasurementData();

                Assert.Equal("Loss", opened.MeasurementType);
                Assert.NotEmpty(opened.MeasurementData);
                // The link length is shown in the distance unit of the settings, under its own name.
                var linkLength = opened.MeasurementData.SelectMany(groups => groups.GroupsList).SelectMany(group => group.Fields).First(field => field.Name == "LinkLength");
                Assert.Equal("km", linkLength.Unit);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AManualPowerMeterMeasurementOpensWithItsLossAndIsGradedByItsLimitBeforeAndAfterAnEdit()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            // 0.35 dB at 1310 nm under a 1.5 dB maximum, stored graded Pass as the instrument saves it.
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.MaxManualLoss, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, 1.5));
            var measurement = new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config, DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
            measurement.Measures = new Ralsanex.Kernos.Optical.PMMeasureDataCollection
            {
                new Ralsanex.Kernos.Optical.PMMeasureData
                {
                    Wavelength = 1310e-9, MeasurementMode = Ralsanex.Kernos.Optical.PMMeasurementMode.AbsolutePower, MeasurementUnit = Ralsanex.Kernos.Unit.dB, MeasureState = Ralsanex.Kernos.MeasureState.Pass,
                    Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-3 * System.Math.Pow(10, -0.035) }, ReferencePower = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-3 },
                },
            };
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measurement);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                var file = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path);
                var opened = file.Measurements.Single();
                opened.BuildMeasurementData();
                var loss = opened.MeasurementWindowInfo.PlugSpecificFields["1310LossAToB"];
                Assert.Equal("0.35", loss.Value);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass, loss.Verdict);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass, opened.Status);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass, file.Status);

                // The maximum lowered to 0.3 dB on the Thresholds page, which stores it as a watt ratio: the loss is past it.
                ((Ralsanex.Kernos.Optical.PMMeasure)opened.MeasurementReaderObject).Thresholds.Elements[0].MaximumLoss.Fail = Ralsanex.Umm.MeasureUtils.ConvertdBToWattRatio(-0.3);
                opened.UpdateMeasurements(new Ralsanex.FastReporter.ContractLayer.Field("Threshold", "Threshold"));
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail, opened.MeasurementWindowInfo.PlugSpecificFields["1310LossAToB"].Verdict);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail, opened.Status);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AManualOrlMeasurementOpensWithItsOrlGradedByItsLimit()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            // 32.40 dB of ORL at 1310 nm under a 35 dB minimum, beside the power meter reading the instrument graded Pass.
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.LinkOrl, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, 35));
            var measurement = new Ralsanex.Oltsx.OrlManualMeasurement(config) { DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
            measurement.Measures = new Ralsanex.Kernos.Optical.PMMeasureDataCollection
            {
                new Ralsanex.Kernos.Optical.PMMeasureData
                {
                    Wavelength = 1310e-9, MeasurementMode = Ralsanex.Kernos.Optical.PMMeasurementMode.AbsolutePower, MeasurementUnit = Ralsanex.Kernos.Unit.dB, MeasureState = Ralsanex.Kernos.MeasureState.Pass,
                    Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-3 * System.Math.Pow(10, -0.035) }, ReferencePower = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-3 },
                },
            };
            measurement.Results.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Orl = 32.4, OrlSensitivity = 60, OrlPassFail = Ralsanex.Oltsx.PassFail.Pass });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measurement);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                var file = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path);
                var opened = file.Measurements.Single();
                opened.BuildMeasurementData();
                var orl = opened.MeasurementWindowInfo.PlugSpecificFields["1310ORLA"];
                Assert.Equal("32.40", orl.Value);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail, orl.Verdict);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail, opened.Status);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail, file.Status);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void TheThresholdsPageOfAnOltsxFileFillsItsGrids()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            var measurement = new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-9", TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1310e-9 } };
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measurement);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements;
                ((CdPmdTests.Host.Service)System.Runtime.Remoting.RemotingServices.GetRealProxy(Ralsanex.FastReporter.OltsPlug.ServiceRepository.MeasurementWindowService)).Results["SelectedMeasurements"] = opened;

                // The grids' wavelength lists come from the page's resources; a missing one left them null.
                var page = new Ralsanex.FastReporter.OltsPlug.UserInterface.Pages.iOltsThresholdsTabPage();
                page.UpdateTabPage(opened);

                // A measurement with fixed thresholds shows Fixed ticked, which enables its link loss rows.
                Assert.Equal(System.Windows.Forms.CheckState.Checked, ((System.Windows.Forms.CheckBox)page.Controls.Find("chkFixed", true)[0]).CheckState);
                // Loss thresholds are plain values, which the grid parses when one is typed (a power unit it would hand to a converter they lack).
                Assert.All(opened.SelectMany(m => m.MeasurementThresholds.Cast<Ralsanex.FastReporter.ContractLayer.ThresholdItem>()), t => Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.UnitType.VALUE, t.UnitType));
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AJoltsFileOfTheJsonConverterOpensThroughTheOltsPlugIn()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".jolts");
            var measurement = new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-8", Length = 812.0, TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1550e-9 } };
            measurement.ABResults.Add(new Ralsanex.Oltsx.Results { Wavelength = 1550e-9, Loss = 0.37 });
            // A reference layout the JSON format has no type for is kept as a plain reference.
            Ralsanex.Olts.Cidm.Olts.OltsToJsonConverter.SaveOpticalMeasurementJson(path, Ralsanex.Olts.Cidm.Olts.OltsToJsonConverter.ToOpticalMeasurement(measurement));
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements.Single();

                Assert.Equal("Loss", opened.MeasurementType);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AJsonMeasurementWithoutFiberInformationConvertsBack()
        {
            var measurement = new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-9", TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1550e-9 } };
            var json = Ralsanex.Olts.Cidm.Olts.OltsToJsonConverter.ToOpticalMeasurement(measurement);
            json.brief.FiberInformation = null;

            Assert.Equal("fiber-9", Ralsanex.Olts.Cidm.Olts.JsonToOltsConverter.ToMeasure(json).Key);
        }

        private static string WritePx1Opm()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-px1-" + System.Guid.NewGuid().ToString("N") + ".opm");
            var data = Ralsanex.Optical.PX1OpmConverter.PX1.PX1DataParser.FromPX1Json("{\"Id\":\"m-1\",\"DateTime\":\"2024-05-06T07:08:09Z\","
                + "\"TestMetadata\":{\"Name\":\"Test 1\",\"FiberInformation\":{\"Id\":\"F1\"},\"JobInformation\":{\"Id\":\"Job 7\"}},\"Unit\":{\"ModelName\":\"PX1\"},"
                + "\"Measurements\":[{\"Name\":\"A\",\"Type\":\"Loss\",\"Wavelength\":{\"Value\":1.31E-06,\"Formatted\":{\"Length\":\"1310 nm\"}},"
                + "\"Readings\":[{\"Kind\":\"Live\",\"Status\":\"Fail\",\"Formatted\":{\"Log\":\"-3.21 dB\"}}]}]}");
            Ralsanex.Optical.PX1OpmConverter.PX1.PX1DataParser.ToJsonFile(data, path);
            return path;
        }

        [Fact]
        public void AnOpmFileOfThePx1WriterOpensThroughTheOltsPlugInWithItsResultsPage()
        {
            string path = WritePx1Opm();
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path);

                // The results page merges the measurement's result table, whose columns are cloned.
                var page = new Ralsanex.FastReporter.OltsPlug.OltsTablePage(opened.Measurements);
                Assert.Equal(1, ((System.Data.DataTable)page.Controls.OfType<System.Windows.Forms.DataGridView>().Single().DataSource).Rows.Count);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void TheResultsPageOfAnOpmFileShownInAWindowHidesOnlyItsVerdictCodeColumns()
        {
            string path = WritePx1Opm();
            try
            {
                var page = new Ralsanex.FastReporter.OltsPlug.OltsTablePage(CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements);
                using (var form = new System.Windows.Forms.Form())
                {
                    var tabs = new System.Windows.Forms.TabControl();
                    tabs.TabPages.Add(page);
                    form.Controls.Add(tabs);
                    form.Show();
                    System.Windows.Forms.Application.DoEvents();

                    var columns = page.Controls.OfType<System.Windows.Forms.DataGridView>().Single().Columns.Cast<System.Windows.Forms.DataGridViewColumn>().ToList();
                    Assert.Equal(new[] { "lossab", "minloss", "maxloss" }, columns.Where(column => !column.Visible).Select(column => column.DataPropertyName));
                    Assert.True(columns.Count > 3);
                }
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        /// <summary>
        /// OLTS > Apply configuration: a configuration kept beside the predefined thresholds (where the dialog's Browse
        /// imports it, the folders the shipped feature file names) is listed when the dialog opens, with its summary, and
        /// Apply gives it to the selected OLTS Bidir file.
        /// </summary>
        [Fact]
        public void AStoredConfigurationIsListedByApplyConfigurationAndAppliedToTheSelectedFile()
        {
            string root = Path.Combine(Path.GetTempPath(), "fr-cfg-" + System.Guid.NewGuid().ToString("N")), path = root + ".oltsx";
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(new Ralsanex.Oltsx.OltsMeasurement { Key = "fiber-5", TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1310e-9 } });
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            var config = Ralsanex.Oltsx.OltsTestConfigurationFactory.GetDefault(false);
            config.FiberTypes = Ralsanex.Oltsx.FiberTypes.OS2;
            config.NbConnectors = 4;
            Directory.CreateDirectory(Path.Combine(root, "DORLEREX", "FastReporter3", "Thresholds"));
            Directory.CreateDirectory(Path.Combine(root, "DORLEREX", "FastReporter3", "Configuration Files", "OLTS"));
            Ralsanex.Oltsx.OltsTestConfigurationFactory.Export(config, Path.Combine(root, "DORLEREX", "FastReporter3", "Configuration Files", "OLTS", "os2.oltscfg"));
            try
            {
                var file = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path);
                string directory = System.AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(directory, "010_RalsanexFastReporterHostApplicat")))
                    directory = Path.GetDirectoryName(directory);
                var features = Ralsanex.FastReporter.ProductManagement.INIFileReader.ReadFromFile(Path.Combine(directory, "010_RalsanexFastReporterHostApplicat", "FastReporter3.ini"));
                var settings = (CdPmdTests.Host.Service)System.Runtime.Remoting.RemotingServices.GetRealProxy(Ralsanex.FastReporter.OltsPlug.ServiceRepository.ApplicationSetting);
                settings.Results["DefaultProjectTemplatePath"] = root + features.FactoryDefaultTemplatePath;
                settings.Results["PredefinedThresholdsPath"] = root + features.PreDefinedThresholdFilesPath;
                Ralsanex.FastReporter.OltsPlug.ServiceRepository.FilesWindowServices.SelectedFiles = new List<Ralsanex.FastReporter.ContractLayer.ITestFile> { file };
                Ralsanex.FastReporter.OltsPlug.ServiceRepository.MeasurementWindowService.SelectedMeasurements = file.Measurements;

                using (var dialog = new Ralsanex.FastReporter.OltsPlug.UserInterface.ApplyConfiguration(Ralsanex.FastReporter.OltsPlug.ServiceRepository.FastReporterHaService))
                {
                    dialog.Show();
                    Assert.Equal("Singlemode OS2, 4 connections, Custom pass/fail thresholds", dialog.c1FlexGrid1[1, Ralsanex.FastReporter.OltsPlug.Properties.Resource.CONFIG_DIALOG_DESCRIPTION]);
                    dialog.c1FlexGrid1.Select(1, 1);
                    ((System.Windows.Forms.Button)dialog.Controls.Find("ApplyButton", false).Single()).PerformClick();
                }

                var applied = ((Ralsanex.FastReporter.OltsPlug.Classes.OltsxMeasurement)file.Measurements.Single()).TestConfiguration;
                Assert.Equal(Ralsanex.Oltsx.FiberTypes.OS2, applied.FiberTypes);
                Assert.Equal(4, applied.NbConnectors);
            }
            finally
            {
                File.Delete(path);
                Directory.Delete(root, true);
            }
        }

        /// <summary>Saves a manual measurement with power meter readings of these losses at 1310 and 1550 nm, stored graded Pass.</summary>
        private static string SaveManual(Ralsanex.Oltsx.ManualMeasurement measurement, params double[] lossesDb)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            var measures = new Ralsanex.Kernos.Optical.PMMeasureDataCollection();
            for (int i = 0; i < lossesDb.Length; i++)
            {
                measures.Add(new Ralsanex.Kernos.Optical.PMMeasureData
                {
                    Wavelength = new[] { 1310e-9, 1550e-9 }[i], MeasurementMode = Ralsanex.Kernos.Optical.PMMeasurementMode.AbsolutePower, MeasurementUnit = Ralsanex.Kernos.Unit.dB, MeasureState = Ralsanex.Kernos.MeasureState.Pass,
                    Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-3 * System.Math.Pow(10, -lossesDb[i] / 10) }, ReferencePower = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1e-3 },
                });
            }
            measurement.DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs;
            measurement.Measures = measures;
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measurement);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            return path;
        }

        [Fact]
        public void AManualMeasurementsLossLimitsReadInDbAndAnEditOfOneWavelengthLeavesTheOtherGradedByItsOwn()
        {
            // 0.35 dB at 1310 and 1550 nm, each under a 1.5 dB maximum.
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            foreach (var wavelength in new[] { 1310, 1550 })
                config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.MaxManualLoss, Ralsanex.Oltsx.FiberTypes.SingleMode, wavelength, 1.5));
            string path = SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, 0.35, 0.35);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements.Single();
                var maxLoss = opened.MeasurementThresholds.Cast<Ralsanex.FastReporter.ContractLayer.ThresholdItem>().Single(t => t.Name == "Max loss" && t.WaveLength == 1550);
                Assert.Equal(1.5, System.Convert.ToDouble(maxLoss.FailValue.Value), 9);

                // Only 1310 nm's maximum raised to 3 dB on the Thresholds page (a watt ratio, as it stores it).
                ((Ralsanex.Kernos.Optical.PMMeasure)opened.MeasurementReaderObject).Thresholds.Elements.Single(e => e.Wavelength == 1310e-9).MaximumLoss.Fail = Ralsanex.Umm.MeasureUtils.ConvertdBToWattRatio(-3);
                opened.UpdateMeasurements(new Ralsanex.FastReporter.ContractLayer.Field("Threshold", "Threshold"));
                opened.BuildMeasurementData();
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass, opened.MeasurementWindowInfo.PlugSpecificFields["1550LossAToB"].Verdict);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass, opened.Status);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AManualMeasurementSavedKeepsItsLossLimitsInDbAs211HoldsThem()
        {
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.MaxManualLoss, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, 1.5));
            string path = SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, 0.35);
            try
            {
                var plug = new Ralsanex.FastReporter.OltsPlug.PlugServices();
                plug.SaveFileServices.SaveFile(CdPmdTests.Host.Open(plug, path));
                Ralsanex.Oltsx.OltsStorage.TryLoad(path, out Ralsanex.Oltsx.OltsData saved);
                Assert.Equal(1.5, ((Ralsanex.Oltsx.ManualMeasurement)saved.Measures[0]).Thresholds.Elements[0].MaximumLoss.Fail, 9);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AManualMeasurementSavedAsACopyKeepsItsLossLimitsInDb()
        {
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.MaxManualLoss, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, 1.5));
            string path = SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, 0.35), copy = path + ".olts";
            try
            {
                bool okToAll = false, noToAll = false;
                CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).SaveAsFile(copy, ".olts", out List<string> _, ref okToAll, ref noToAll);
                Ralsanex.Oltsx.OltsStorage.TryLoad(copy, out Ralsanex.Oltsx.OltsData saved);
                Assert.Equal(1.5, ((Ralsanex.Oltsx.ManualMeasurement)saved.Measures[0]).Thresholds.Elements[0].MaximumLoss.Fail, 9);
            }
            finally
            {
                System.IO.File.Delete(path);
                System.IO.File.Delete(copy);
            }
        }

        /// <summary>153's merge of the measurements (the OLTS tab's Merge after its licence check), its save dialog answered with the path.</summary>
        private static void Merge(Ralsanex.FastReporter.OltsPlug.PlugServices plug, List<Ralsanex.FastReporter.ContractLayer.IMeasurement> measurements, string merged)
        {
            IEnumerable<System.Windows.Forms.Control> Controls(System.Windows.Forms.Control c) => c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(child => Controls(child).Prepend(child));
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList().ForEach(form =>
                {
                    Controls(form).OfType<System.Windows.Forms.ComboBox>().First(c => c.DropDownStyle == System.Windows.Forms.ComboBoxStyle.DropDown).Text = merged;
                    form.AcceptButton.PerformClick();
                });
                timer.Start();
                plug.FileServices.MergeMeasurements(measurements);
            }
        }

        [Fact]
        public void ManualMeasurementsMergedKeepTheirLossLimitsInDb()
        {
            // 0.35 dB under a 3 dB maximum and 1.00 dB under a 1.5 dB maximum at 1310 nm, merged as the OLTS tab's Merge does after its licence check.
            var paths = new[] { 3, 1.5 }.Select((limit, i) =>
            {
                var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
                config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.MaxManualLoss, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, limit));
                return SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, new[] { 0.35, 1.00 }[i]);
            }).ToList();
            string merged = Path.Combine(Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            try
            {
                var plug = new Ralsanex.FastReporter.OltsPlug.PlugServices();
                var measurements = paths.Select(p => CdPmdTests.Host.Open(plug, p).Measurements.Single()).ToList();
                Merge(plug, measurements, merged);

                var factory = (Ralsanex.Umm.IOpticalFileFactory)new Ralsanex.Umm.Factory.Loader.SerializeLightFactory();
                factory.SetFilePath(merged);
                Assert.Equal(new[] { 3, 1.5 }, factory.CreateOpticalFile().Measures.Cast<Ralsanex.Oltsx.ManualMeasurement>().Select(m => System.Math.Round(m.Thresholds.Elements[0].MaximumLoss.Fail, 9)));
            }
            finally
            {
                paths.Add(merged);
                paths.ForEach(System.IO.File.Delete);
            }
        }

        [Fact]
        public void AManualOrlMeasurementShowsItsOrlLimitAndALimitTypedOnTheThresholdsPageGradesItsReading()
        {
            // 32.40 dB of ORL at 1310 nm under the file's 35 dB minimum.
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.LinkOrl, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, 35));
            var measurement = new Ralsanex.Oltsx.OrlManualMeasurement(config);
            measurement.Results.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Orl = 32.4, OrlSensitivity = 60, OrlPassFail = Ralsanex.Oltsx.PassFail.Pass });
            string path = SaveManual(measurement, 0.35);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements.Single();
                var orl = opened.MeasurementThresholds.Cast<Ralsanex.FastReporter.ContractLayer.ThresholdItem>().Single(t => t.Name == "ORL");
                Assert.Equal(true, orl.IsApply.Value);
                Assert.Equal(35, System.Convert.ToDouble(orl.FailValue.Value), 9);

                // 30 dB typed as the ORL minimum on the Thresholds page (a watt ratio, as it stores it): the reading clears it.
                ((Ralsanex.Umm.IMeasure)opened.MeasurementReaderObject).FindThresholdElements(e => true).Cast<Ralsanex.Kernos.Threshold.BasicPMThreshold>().Single(e => e.Orl != null).Orl.Fail = Ralsanex.Umm.MeasureUtils.ConvertdBToWattRatio(-30);
                opened.UpdateMeasurements(new Ralsanex.FastReporter.ContractLayer.Field("Threshold", "Threshold"));
                opened.BuildMeasurementData();
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass, opened.MeasurementWindowInfo.PlugSpecificFields["1310ORLA"].Verdict);
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass, opened.Status);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AnOrlLimitTurnedOffStaysInTheManualOrlMeasurementWhenItIsSaved()
        {
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.LinkOrl, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, 35) { IsEnabled = false });
            var measurement = new Ralsanex.Oltsx.OrlManualMeasurement(config);
            System.IO.File.Delete(SaveManual(measurement, 0.35));
            Assert.Equal(35, measurement.OrlTestConfiguration.ManualThresholds.Values.Single().Fail);
        }

        [Fact]
        public void AManualOrlReadingPastTheSensitivityReadsAsTheSensitivityWithGreaterThan()
        {
            // 62 dB of ORL at 1310 nm, past the 55 dB sensitivity.
            var measurement = new Ralsanex.Oltsx.OrlManualMeasurement(new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false));
            measurement.Results.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Orl = 62, OrlSensitivity = 55, OrlPassFail = Ralsanex.Oltsx.PassFail.Pass });
            string path = SaveManual(measurement, 0.35);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements.Single();
                opened.BuildMeasurementData();
                Assert.Equal(">55.00", opened.MeasurementWindowInfo.PlugSpecificFields["1310ORLA"].Value);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void TwoManualMeasurementsMergedOpenWithBothLosses()
        {
            // 0.35 / 2.40 dB and 1.00 / 1.00 dB, merged as the OLTS tab's Merge does after its licence check.
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            var paths = new List<string> { SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, 0.35, 2.40), SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, 1.00, 1.00) };
            string merged = Path.Combine(Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            try
            {
                var plug = new Ralsanex.FastReporter.OltsPlug.PlugServices();
                var measurements = paths.Select(p => CdPmdTests.Host.Open(plug, p).Measurements.Single()).ToList();
                measurements.ForEach(m => m.BuildMeasurementData());
                Merge(plug, measurements, merged);

                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), merged).Measurements;
                opened.ForEach(m => m.BuildMeasurementData());
                string[] Losses(List<Ralsanex.FastReporter.ContractLayer.IMeasurement> list) => list.SelectMany(m => new[] { "1310", "1550" }.Select(w => (string)m.MeasurementWindowInfo.PlugSpecificFields[w + "LossAToB"].Value)).ToArray();
                Assert.Equal(Losses(measurements), Losses(opened));
            }
            finally
            {
                paths.Add(merged);
                paths.ForEach(File.Delete);
            }
        }

        [Fact]
        public void AMergedFileOpenedAndEditedIsSavedInPlaceThoughTheOpenFilesListHoldsIt()
        {
            // Two measurements under a 1.5 dB maximum at 1310 nm, merged, reopened, the second's maximum set to 2 dB on the Thresholds page (a watt ratio, as it stores it) and Save File.
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.MaxManualLoss, Ralsanex.Oltsx.FiberTypes.SingleMode, 1310, 1.5));
            var paths = new List<string> { SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, 0.35, 2.40), SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, 1.00, 1.00) };
            string merged = Path.Combine(Path.GetTempPath(), "fr-olts-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            var messages = new List<string>();
            try
            {
                var plug = new Ralsanex.FastReporter.OltsPlug.PlugServices();
                Merge(plug, paths.Select(p => CdPmdTests.Host.Open(plug, p).Measurements.Single()).ToList(), merged);
                plug = new Ralsanex.FastReporter.OltsPlug.PlugServices();
                var opened = CdPmdTests.Host.Open(plug, merged);
                // 010's Files window lists every open file, the one being saved too.
                var files = plug.FastReporterHaServiceProvider.GetService<Ralsanex.FastReporter.ContractLayer.IFileWindowServices>();
                ((CdPmdTests.Host.Service)System.Runtime.Remoting.RemotingServices.GetRealProxy(files)).Results["OpenedFileList"] = new List<Ralsanex.FastReporter.ContractLayer.ITestFile> { opened };
                ((Ralsanex.Kernos.Optical.PMMeasure)opened.Measurements[1].MeasurementReaderObject).Thresholds.Elements.Single(e => e.Wavelength == 1310e-9).MaximumLoss.Fail = Ralsanex.Umm.MeasureUtils.ConvertdBToWattRatio(-2);
                opened.IsModified = true;

                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) => System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList().ForEach(form =>
                    {
                        messages.Add(form.Text);
                        form.Close();
                    });
                    timer.Start();
                    plug.SaveFileServices.SaveFile(opened);
                }

                var factory = (Ralsanex.Umm.IOpticalFileFactory)new Ralsanex.Umm.Factory.Loader.SerializeLightFactory();
                factory.SetFilePath(merged);
                Assert.Equal(new[] { 1.5, 2 }, factory.CreateOpticalFile().Measures.Cast<Ralsanex.Oltsx.ManualMeasurement>().Select(m => System.Math.Round(m.Thresholds.Elements[0].MaximumLoss.Fail, 9)));
                Assert.Empty(messages);
                // Written in place, it is no longer marked modified (Exit asks nothing about it).
                Assert.False(opened.IsModified);
            }
            finally
            {
                paths.Add(merged);
                paths.ForEach(File.Delete);
            }
        }

        [Fact]
        public void AManualMeasurementWithOneReadingPastItsLimitFailsWhateverTheReadingAfterIt()
        {
            // 2.40 dB at 1310 nm and 0.35 dB at 1550 nm, each under a 1.5 dB maximum.
            var config = new Ralsanex.Oltsx.OltsTestConfiguration("manual", "Manual", false);
            foreach (var wavelength in new[] { 1310, 1550 })
                config.ManualThresholds.Values.Add(new Ralsanex.Oltsx.Thresholds.ThresholdValue(Ralsanex.Oltsx.Thresholds.ValueKind.MaxManualLoss, Ralsanex.Oltsx.FiberTypes.SingleMode, wavelength, 1.5));
            string path = SaveManual(new Ralsanex.Oltsx.ManualMeasurement { TestConfiguration = config }, 2.40, 0.35);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OltsPlug.PlugServices(), path).Measurements.Single();

                // Only 1550 nm's maximum raised to 3 dB on the Thresholds page: 1310 nm's reading is still past its own.
                ((Ralsanex.Kernos.Optical.PMMeasure)opened.MeasurementReaderObject).Thresholds.Elements.Single(e => e.Wavelength == 1550e-9).MaximumLoss.Fail = Ralsanex.Umm.MeasureUtils.ConvertdBToWattRatio(-3);
                opened.UpdateMeasurements(new Ralsanex.FastReporter.ContractLayer.Field("Threshold", "Threshold"));
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Fail, opened.Status);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void TheOpmAndDynamicLimitsOfAMultiFiberMeasurementWhoseWavelengthsAlternateGetOneEntryPerWavelength()
        {
            // Two fibers, each measured at 1310 and 1550 nm, as a multi-fiber OPM file lists them.
            var measurement = Result(Fiber("1310 nm", 0.4), Fiber("1550 nm", 0.5), Fiber("1310 nm", 0.6), Fiber("1550 nm", 0.7));
            var data = ((OpmResult)measurement.Measurement).OpmResultData;

            Ralsanex.FastReporter.OltsPlug.OPM.OpmLossThresholdInformation.SetThresholdValueForOpmOnRadioButtonChange(measurement);
            Ralsanex.FastReporter.OltsPlug.OPM.OpmLossThresholdInformation.SetThresholdValueForDynamicThresholdsOnRadioButtonChange((OpmResult)measurement.Measurement);

            Assert.Equal(new[] { "1310 nm", "1550 nm" }, data.ThresholdSet.OpmThresholds.Select(t => t.Wavelength.Formatted.Length));
            Assert.Equal(new[] { "1310 nm", "1550 nm" }, data.ThresholdSet.DynamicLinkThresholds.Select(t => t.Wavelength.Formatted.Length));
        }

        [Fact]
        public void ALossUnderItsLimitPassesOnAFiberOfZeroLengthAndALimitLeftEmptyGradesNothing()
        {
            // The plug-in joined to the host's services, as the host starts it.
            var host = new CdPmdTests.Host();
            host.AddService(new Ralsanex.FastReporter.ProductManagement.FeatureController());
            host.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
            new Ralsanex.FastReporter.OltsPlug.PlugServices { FastReporterHaServiceProvider = host }.InitPlug();
            var applied = new Ralsanex.FastReporter.ContractLayer.Field("IsApply", true, false);
            var maxLoss = new Ralsanex.FastReporter.ContractLayer.ThresholdItem("Max loss", string.Empty, applied, new Ralsanex.FastReporter.ContractLayer.RangeField("Fail", 3.0, "dB", 2, 0, 60, 3.0));
            var perKm = new Ralsanex.FastReporter.ContractLayer.ThresholdItem("Max loss/km", string.Empty, applied, new Ralsanex.FastReporter.ContractLayer.RangeField("Fail", 1.0, "dB/km", 2, 0, 60, 1.0));

            // 1 dB under a 3 dB limit, on a fiber whose length reads 0 km.
            Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Pass, Ralsanex.FastReporter.OltsPlug.OltsProjectPropertiesSetting.CalculateLossVerdict(1.0, 0, maxLoss, perKm));
            // A dB limit left empty is no limit: the loss is not graded by it.
            var empty = new Ralsanex.FastReporter.ContractLayer.ThresholdItem("Max loss", string.Empty, applied, new Ralsanex.FastReporter.ContractLayer.RangeField("Fail", string.Empty, "dB", 2, 0, 60, 3.0));
            Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.Verdict.Unknown, Ralsanex.FastReporter.OltsPlug.OltsProjectPropertiesSetting.CalculateLossVerdict(1.0, double.NaN, empty, null));
        }
    }
}
