using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Olts.OPM;
using Xunit;
using ContractVerdict = Ralsanex.FastReporter.ContractLayer.Enums.Verdict;

namespace FastReporter.Tests
{
    /// <summary>
    /// The worst power of an OPM multi-fiber power result (173's OpmFileProcessing), which the PPM/OPM plug-in (154)
    /// shows per wavelength in its result table and window fields.
    /// </summary>
    public class PpmPlugTests
    {
        private static OpmMeasurement Fiber(string wavelength, double? measured)
        {
            return new OpmMeasurement
            {
                Wavelength = new Wavelength { Formatted = new FormattedWavelength { Length = wavelength } },
                Readings = measured.HasValue
                    ? new[] { new Reading { Kind = ReadingKind.Max, Value = 5 }, new Reading { Kind = ReadingKind.Live, Value = measured } }
                    : new Reading[0],
            };
        }

        [Fact]
        public void WorstPowerIsTheLowestMeasuredReadingOfEachWavelength()
        {
            var result = new OpmResult
            {
                OpmResultData = new OpmResultData
                {
                    Measurements = new[]
                    {
                        Fiber("1310 nm", -12.5), Fiber("1310 nm", -20.1), Fiber("1550 nm", -8.0), Fiber("1310 nm", null), Fiber("1550 nm", -7.5),
                    },
                },
            };

            var worst = OpmFileProcessing.GetWorstPowerReading(new OpticalMeasurement { Measurement = result });

            Assert.Equal(new[] { "1310 nm", "1550 nm" }, worst.Keys);
            Assert.Equal(-20.1, worst["1310 nm"].Value);
            Assert.Equal(-8.0, worst["1550 nm"].Value);
            Assert.Empty(OpmFileProcessing.GetWorstPowerReading(null));
        }

        [Fact]
        public void TheStandardLayerListLoadsForTheConfigurationForm()
        {
            // 227's LayerStorage reads its embedded list; PpmConfigStandardLayer keeps the ONT layers.
            var layers = Ralsanex.Ppm.Standards.LayerStorage.GetAll().Where(x => x.Location == "ONT").ToList();

            var gpon = layers.Single(x => x.Standard == Ralsanex.Ppm.Data.LayerStandard.GPON);
            Assert.Equal(1490, gpon.DownstreamPowerThresholds.Wavelength);
            Assert.True(gpon.DownstreamPowerThresholds.Minimum < gpon.DownstreamPowerThresholds.Maximum);
            Assert.Contains(Ralsanex.Ppm.Standards.LayerStorage.GetCompatibleWith(gpon), x => x.Standard == Ralsanex.Ppm.Data.LayerStandard.XGS_PON);
        }

        private static Ralsanex.Kernos.Optical.OpticalData PowerMeterData(Ralsanex.Kernos.Optical.PMMeasurementMode mode)
        {
            var measure = new Ralsanex.Kernos.Optical.PMMeasure();
            measure.Measures.Add(new Ralsanex.Kernos.Optical.PMMeasureData
            {
                Wavelength = 1310e-9,
                MeasurementMode = mode,
                Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 0.0005 },
                ReferencePower = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 0.001 },
                MeasureState = Ralsanex.Kernos.MeasureState.Fail,
            });
            var data = new Ralsanex.Kernos.Optical.OpticalData();
            data.Measures.Add(measure);
            return data;
        }

        [Fact]
        public void APowerMeterMeasurementIsSentToTheExchangeAsAnOpmPowerOrLossMeasurement()
        {
            // 154's OltsFile.GetBriefJsonData converts its data through 210's Converter before the upload.
            var power = Assert.IsType<Ralsanex.Opm.Cidm.OpmPower.OpmPowerOpticalMeasurement>(
                Ralsanex.Olts.Cidm.Converter.ToOpticalMeasurementJsonObject(PowerMeterData(Ralsanex.Kernos.Optical.PMMeasurementMode.AbsolutePower)));
            var reading = Assert.Single(power.Measurement.OpmResults.Results);
            Assert.Equal("1310", reading.Wavelength);
            Assert.Equal("-3.01", reading.Power);
            Assert.Equal("Fail", reading.PowerVerdict);
            Assert.Equal("Fail", power.GlobalVerdict);

            var loss = Assert.IsType<Ralsanex.Opm.Cidm.OpmLoss.OpmLossOpticalMeasurement>(
                Ralsanex.Olts.Cidm.Converter.ToOpticalMeasurementJsonObject(PowerMeterData(Ralsanex.Kernos.Optical.PMMeasurementMode.InsertionLoss)));
            Assert.Equal("0.00", Assert.Single(loss.Measurement.OpmResults.Results).Reference);
            Assert.Equal("3.01", Assert.Single(loss.LinkResults.Results).Loss);

            Assert.Null(Ralsanex.Olts.Cidm.Converter.ToOpticalMeasurementJsonObject(new Ralsanex.Kernos.Optical.OpticalData()));
        }

        [Fact]
        public void AnOltsxPowerReadingShowsItsWavelengthInNanometresInTheOpmResultTable()
        {
            // An OPM power reading at 1310 nm (195 holds it in metres) in a .oltsx.
            var measure = new Ralsanex.Kernos.Optical.PMMeasure { DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
            measure.Measures.Add(new Ralsanex.Kernos.Optical.PMMeasureData { Wavelength = 1310e-9, MeasurementMode = Ralsanex.Kernos.Optical.PMMeasurementMode.ContinuousPower, MeasurementUnit = Ralsanex.Kernos.Unit.dBm, Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1.9e-6 } });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measure);
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-opm-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.PPMPlug.PlugServices(), path).Measurements.Single();

                Assert.Equal("1310", opened.MeasurementResultData[0].Rows[0]["Wavelength"]);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AnOpmJsonFileOpensThroughThePpmPlugIn()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-opm-" + System.Guid.NewGuid().ToString("N") + ".json");
            var result = new OpmResult { Type = "OPM", SubType = "Power", OpmResultData = new OpmResultData { Measurements = new[] { Fiber("1310 nm", -12.5) } } };
            foreach (var reading in result.OpmResultData.Measurements[0].Readings)
                reading.Formatted = new FormattedIntensity { Log = "-12.50" };
            MeasurementRegistry.Register(typeof(OpmResult), new RegistryEntry { TypeID = "OPM" });
            OpmFileOperations.ToJsonFile(new OpticalMeasurement { Measurement = result, Hardware = new Hardware() }, path);
            try
            {
                var plug = new Ralsanex.FastReporter.PPMPlug.PlugServices();
                var selected = new List<IMeasurement>(CdPmdTests.Host.Open(plug, path).Measurements);
                Assert.NotEmpty(selected);

                // Its Power Table, handed to the result window while another page is shown, is built once chosen.
                var window = (CdPmdTests.Host.Service)RemotingServices.GetRealProxy(plug.FastReporterHaServiceProvider.GetService<IMeasurementWindowServices>());
                window.Results["SelectedMeasurements"] = selected;
                window.Results["SelectedType"] = "Power";
                // The plug-in's file helpers keep the services of the first plug-in made in this process (one host).
                plug.GetType().Assembly.GetType("Ralsanex.FastReporter.PPMPlug350.OpmPpmFileProcessing")
                    .GetField("fastReporterHaServices", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, plug.FastReporterHaServiceProvider);
                var page = plug.ViewControllerServices.BuildPages(selected, null).OfType<ITabPage>().Single(p => p.TabPageId == "OPM Result Table Tab Page");
                Assert.True(page.IsUpdateRequired);
                page.UpdateTabPage(selected);
                var grid = ((Control)page).Controls.OfType<ExtendedGrid>().Single();
                Assert.Equal(1, ((DataTable)grid.DataSource).Rows.Count);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        /// <summary>
        /// The OLM application's Power Meter Quick Save (064 over 051) as 207's OlmStorage writes it: an OLM measurement
        /// without results and one power meter measure of one reading, 1270 nm at <paramref name="dBm"/> in the power
        /// meter's own unit (dB), under the power meter's default limits, -45 and 15 dBm; opened through the plug-in.
        /// </summary>
        private static ITestFile OpenOlmPowerMeterQuickSave(double dBm)
        {
            double watts = System.Math.Pow(10, dBm / 10) / 1000;
            var pm = new Ralsanex.Kernos.Optical.PMMeasure { DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
            pm.Measures.Add(new Ralsanex.Kernos.Optical.PMMeasureData
            {
                Wavelength = 1270e-9,
                MeasurementUnit = Ralsanex.Kernos.Unit.dB,
                Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = watts, CorrectedValue = watts },
            });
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
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-opm-" + System.Guid.NewGuid().ToString("N") + ".iolm");
            Ralsanex.Olm.OlmStorage.Save(data, path, true);
            try
            {
                // The host with the product's iOLM feature and its iOLM plug-in (157) loaded beside this one, as the program has them.
                var host = HostServices.Create();
                host.GetService<Ralsanex.FastReporter.ProductManagement.FeatureController>().SupportedMeasurements = new List<string> { "iOLM" };
                host.AddService(Ralsanex.FastReporter.Common.Properties.Resources.ResourceManager);
                var olm = new Ralsanex.FastReporter.OLMPlug.Classes.PlugServices { FastReporterHaServiceProvider = host };
                olm.InitPlug();
                var plug = new Ralsanex.FastReporter.PPMPlug.PlugServices { FastReporterHaServiceProvider = host };
                plug.InitPlug();
                ITestFile file = null;
                // Opened as the host opens it, through the plug-ins in their order: this one leaves the file's iOLM measure to 157.
                Assert.Equal(Ralsanex.FastReporter.ContractLayer.Enums.LoadFileResult.LoadedSuccessfully, global::FastReporter.BL.FileManager.FileOperations.LoadFileUsingApplicablePlugs(
                    path, Ralsanex.FastReporter.ContractLayer.Enums.MeasurementDirection.AB, ref file, new List<IPlugService> { plug, olm }));
                return file;
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void AnOlmPowerMeterQuickSaveOpensUnderTheDefaultDisplayUnit()
        {
            ITestFile file = OpenOlmPowerMeterQuickSave(-20);

            Assert.Equal("OPM", Assert.Single(file.Measurements).MeasurementType);
        }

        [Fact]
        public void AnOlmPowerMeterReadingWithinItsLimitsPassesAndOnePastALimitFails()
        {
            ITestFile within = OpenOlmPowerMeterQuickSave(-20), below = OpenOlmPowerMeterQuickSave(-50);

            Assert.Equal(new[] { ContractVerdict.Pass, ContractVerdict.Pass }, new[] { within.Measurements[0].Status, within.Status });
            Assert.Equal(new[] { ContractVerdict.Fail, ContractVerdict.Fail }, new[] { below.Measurements[0].Status, below.Status });
        }

        [Fact]
        public void AnOlmPowerMeterQuickSaveStatusReadsAsTheMeasurementsWindowKeysIt()
        {
            ITestFile within = OpenOlmPowerMeterQuickSave(-20), below = OpenOlmPowerMeterQuickSave(-50);

            Assert.Equal(Ralsanex.FastReporter.Common.Properties.Resources.StatusPass, within.Measurements[0].MeasurementWindowInfo.Status.Value);
            Assert.Equal(Ralsanex.FastReporter.Common.Properties.Resources.StatusFail, below.Measurements[0].MeasurementWindowInfo.Status.Value);
        }

        /// <summary>
        /// An OPM Power .json of 173's OpmFileOperations with no threshold set (1310 nm at -20.06 dBm, 1550 nm at
        /// -47.80 dBm) opened through the plug-in on its Threshold page, shown; its result data and the page's grid.
        /// </summary>
        private static (OpmResultData data, ThresholdGrid grid) OpenPowerOnThresholdPage(Form form, string path)
        {
            OpmMeasurement power(double wavelength, double dBm) => new OpmMeasurement
            {
                Type = OpmMeasurementType.Power,
                Wavelength = new Wavelength { Value = wavelength, Formatted = new FormattedWavelength { Length = wavelength + " nm" } },
                Readings = new[] { new Reading { Value = dBm, Formatted = new FormattedIntensity { Log = dBm.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " dBm" } } },
            };
            var result = new OpmResult { Type = "OPM", SubType = "Power", OpmResultData = new OpmResultData { Measurements = new[] { power(1310, -20.06), power(1550, -47.80) } } };
            MeasurementRegistry.Register(typeof(OpmResult), new RegistryEntry { TypeID = "OPM" });
            OpmFileOperations.ToJsonFile(new OpticalMeasurement { Measurement = result, Hardware = new Hardware() }, path);
            var plug = new Ralsanex.FastReporter.PPMPlug.PlugServices();
            var selected = new List<IMeasurement>(CdPmdTests.Host.Open(plug, path).Measurements);
            var window = (CdPmdTests.Host.Service)RemotingServices.GetRealProxy(plug.FastReporterHaServiceProvider.GetService<IMeasurementWindowServices>());
            window.Results["SelectedMeasurements"] = selected;
            window.Results["SelectedType"] = "Power";
            ((CdPmdTests.Host.Service)RemotingServices.GetRealProxy(plug.FastReporterHaServiceProvider.GetService<IFileWindowServices>())).Results["SelectedType"] = "OPM";
            plug.GetType().Assembly.GetType("Ralsanex.FastReporter.PPMPlug350.OpmPpmFileProcessing")
                .GetField("fastReporterHaServices", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, plug.FastReporterHaServiceProvider);
            var pages = plug.ViewControllerServices.BuildPages(selected, null).OfType<ITabPage>().ToList();
            var page = pages.Single(p => p.TabPageId == "OLMPPMThresholds");
            // The result window now holds the pages; an edit flags its power table for an update.
            ((CdPmdTests.Host.Service)RemotingServices.GetRealProxy(plug.FastReporterHaServiceProvider.GetService<IResultWindowServices>())).Results["GetTabPage"] = pages.Single(p => p.TabPageId == "OPM Result Table Tab Page");
            var tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add((TabPage)page);
            form.Controls.Add(tabs);
            form.Show();
            page.UpdateTabPage(selected);
            var data = ((OpmResult)((OpticalMeasurement)selected[0].MeasurementReaderObject).Measurement).OpmResultData;
            return (data, ((Control)page).Controls.Find("grdPpmThresholds", true).OfType<ThresholdGrid>().Single());
        }

        /// <summary>As a click on a row's Apply check box: the grid turns it over and raises AfterEdit.</summary>
        private static void ClickApply(ThresholdGrid grid, string row)
        {
            var flex = grid.grdThreshold;
            int r = Enumerable.Range(flex.Rows.Fixed, flex.Rows.Count - flex.Rows.Fixed).Single(i => flex.GetDataDisplay(i, grid.ThresholdTitle) == row);
            int c = Enumerable.Range(0, flex.Cols.Count).Single(i => flex.Cols[i].Caption == "Apply");
            flex.SetData(r, c, true);
            ((C1.Win.C1FlexGrid.RowColEventHandler)typeof(C1.Win.C1FlexGrid.C1FlexGridBase)
                .GetField("AfterEdit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(flex))(flex, new C1.Win.C1FlexGrid.RowColEventArgs(r, c));
        }

        [Fact]
        public void AMinimumPowerSwitchedOnGradesTheReadingsAgainstTheLimitItShows()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-opm-" + System.Guid.NewGuid().ToString("N") + ".json");
            using (var form = new Form())
            {
                try
                {
                    var (data, grid) = OpenPowerOnThresholdPage(form, path);

                    ClickApply(grid, "Minimum power");

                    Assert.Equal(new[] { "Pass", "Fail" }, data.Measurements.Select(m => m.Readings[0].Status.ToString()));
                }
                finally
                {
                    System.IO.File.Delete(path);
                }
            }
        }

        [Fact]
        public void DefaultPutsBackThePowerLimitsOfAPowerResultAndRegradesIt()
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-opm-" + System.Guid.NewGuid().ToString("N") + ".json");
            using (var form = new Form())
            {
                try
                {
                    var (data, grid) = OpenPowerOnThresholdPage(form, path);
                    ClickApply(grid, "Maximum power");
                    ClickApply(grid, "Minimum power");

                    // A power result's default applies its maximum alone (154's OlmPpmThresholdTabPage.OpmMfThresholds).
                    ((Button)grid.Controls.Find("btnDefault", true).Single()).PerformClick();

                    Assert.All(data.ThresholdSet.OpmThresholds, t => Assert.True(t.Max.Applied && t.Max.Value == 10.0 && !t.Min.Applied && t.Min.Value == -45.0));
                    Assert.Equal(new[] { "Pass", "Pass" }, data.Measurements.Select(m => m.Readings[0].Status.ToString()));
                }
                finally
                {
                    System.IO.File.Delete(path);
                }
            }
        }

        /// <summary>
        /// A PPM1 power .json of 173's OpmFileOperations, G-PON readings at 1310 and 1550 nm, with
        /// <paramref name="thresholds"/> as its threshold set (none when empty), opened through the plug-in.
        /// </summary>
        private static IMeasurement OpenGponPower(params OpmThresholds[] thresholds)
        {
            OpmMeasurement power(double wavelength) => new OpmMeasurement
            {
                Type = OpmMeasurementType.Power,
                Wavelength = new Wavelength { Value = wavelength, Name = "G-PON", Formatted = new FormattedWavelength { Length = wavelength + " nm" } },
                Readings = new[] { new Reading { Value = -20, Formatted = new FormattedIntensity { Log = "-20.00 dBm" } } },
            };
            var data = new OpmResultData { Measurements = new[] { power(1310), power(1550) } };
            if (thresholds.Length > 0)
                data.ThresholdSet = new ThresholdSet { OpmThresholds = thresholds };
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-opm-" + System.Guid.NewGuid().ToString("N") + ".json");
            MeasurementRegistry.Register(typeof(OpmResult), new RegistryEntry { TypeID = "OPM" });
            OpmFileOperations.ToJsonFile(new OpticalMeasurement { Measurement = new OpmResult { Type = "OPM", SubType = "Power", OpmResultData = data }, Hardware = new Hardware() }, path);
            try
            {
                return CdPmdTests.Host.Open(new Ralsanex.FastReporter.PPMPlug.PlugServices(), path).Measurements.Single();
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }

        [Fact]
        public void APpm1PowerFileOfANetworkStandardTakesItsLimits()
        {
            // Without a threshold set: G-PON's maximum and minimum, -1 and -28 dBm, per wavelength.
            var limits = OpenGponPower().MeasurementThresholds;
            Assert.Equal(new double?[] { 1310, 1310, 1550, 1550 }, limits.Select(t => t.WaveLength));
            Assert.Equal(new[] { -1.0, -28.0, -1.0, -28.0 }, limits.Select(t => System.Convert.ToDouble(t.FailValue.Value)));

            // A threshold set of an unmeasured wavelength only: it stays, with the fixed limits, and the measured
            // wavelengths are added after it with G-PON's.
            limits = OpenGponPower(new OpmThresholds { Type = OpmMeasurementType.Power, Wavelength = new Wavelength { Value = 1490, Formatted = new FormattedWavelength { Length = "1490 nm" } } }).MeasurementThresholds;
            Assert.Equal(new double?[] { 1490, 1490, 1310, 1310, 1550, 1550 }, limits.Select(t => t.WaveLength));
            Assert.Equal(new[] { 10.0, -45.0, -1.0, -28.0, -1.0, -28.0 }, limits.Select(t => System.Convert.ToDouble(t.FailValue.Value)));
        }

        [Fact]
        public void AnOltsxPowerMeasureWithoutReadingsIsLeftOutAndTheFileOpens()
        {
            // A power reading at 1310 nm and a power meter measure that holds no reading, in one .oltsx.
            var measure = new Ralsanex.Kernos.Optical.PMMeasure { DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs };
            measure.Measures.Add(new Ralsanex.Kernos.Optical.PMMeasureData { Wavelength = 1310e-9, MeasurementMode = Ralsanex.Kernos.Optical.PMMeasurementMode.ContinuousPower, MeasurementUnit = Ralsanex.Kernos.Unit.dBm, Power = new Ralsanex.Kernos.Optical.PMMeasureValue { Value = 1.9e-6 } });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measure);
            data.Measures.Add(new Ralsanex.Kernos.Optical.PMMeasure { DetectorType = Ralsanex.Kernos.Optical.DetectorType.InGaAs });
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "fr-opm-" + System.Guid.NewGuid().ToString("N") + ".oltsx");
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.PPMPlug.PlugServices(), path).Measurements.Single();

                Assert.Equal("1310", opened.MeasurementResultData[0].Rows[0]["Wavelength"]);
            }
            finally
            {
                System.IO.File.Delete(path);
            }
        }
    }
}
