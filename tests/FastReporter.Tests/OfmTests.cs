using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Windows.Forms;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Aspose.Cells;
using Ralsanex.FastReporter.AsposeReports;
using Ralsanex.FastReporter.Ofm.Reporting;
using Ralsanex.FastReporter.Ofm;
using Ralsanex.FastReporter.Ofm.Thresholds;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.PowerValue;
using Ralsanex.Otdr.Value;
using Resources = Ralsanex.FastReporter.Common.Properties.Resources;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 171: the OFM Excel report maps the OFM tables a template names (as the report engine, 159, builds them) to the
    /// measurement values that fill them.
    /// </summary>
    public class OfmTests : IDisposable
    {
        private readonly string template = Path.Combine(Path.GetTempPath(), "fr-ofm-" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose()
        {
            File.Delete(template);
        }

        [Fact]
        public void TheOfmTablesOfATemplateAreMappedToTheirMeasurementValues()
        {
            var workbook = new Workbook();
            var sheet = workbook.Worksheets[0];
            sheet.Name = "OFM";
            sheet.Cells["A1"].PutValue("<<OFMSummary.IOR>>");
            sheet.Cells["A2"].PutValue("<<OFMThresholds.MaxLinkLoss>>");
            sheet.Cells["A3"].PutValue("<<OFMElementsTable.Loss>>");
            var tables = workbook.Worksheets[workbook.Worksheets.Add("Tables")];
            var rows = new[]
            {
                new object[] { "SheetName", "TagType", "TagText", "Address", "RowNumber", "ColumnNumber" },
                new object[] { "OFM", "SingleCell", "<<OFMSummary.IOR>>", "A1", 1, 1 },
                new object[] { "OFM", "SingleCell", "<<OFMThresholds.MaxLinkLoss>>", "A2", 2, 1 },
                new object[] { "OFM", "SingleCell", "<<OFMElementsTable.Loss>>", "A3", 3, 1 },
            };
            for (var r = 0; r < rows.Length; r++)
            {
                for (var c = 0; c < 6; c++)
                {
                    tables.Cells[r, c].PutValue(rows[r][c]);
                }
            }

            tables.ListObjects.Add(0, 0, rows.Length - 1, 5, true).DisplayName = "TagInfo";
            workbook.Save(template);

            var engine = ExportExcelReports.GetInstance();
            Assert.True(engine.IsValidWorkbook(template));
            var mapping = DataMappingForTables.GetInstance().MapFields(engine.GetDataSet()[0]);

            Assert.EndsWith(".TestSettings.IOR1550", mapping["OFMSummary"]["IOR"]);
            Assert.EndsWith(".FailValue", mapping["OFMThresholds"]["MaxLinkLoss"]);
            Assert.Equal("Loss", mapping["OFMElementsTable"]["Loss"]);
        }

        [Fact]
        public void AnOlxFileWithAnOtdrThresholdOpensThroughTheOfmPlugIn()
        {
            // An OFM file is an iOLM measurement written by 207's OlxStorage; the trial file holds one OTDR threshold set.
            var measurement = Ralsanex.Olm.OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
            Assert.NotEmpty(measurement.Thresholds.Otdr);
            string path = Path.ChangeExtension(template, ".olx");
            new Ralsanex.Olm.OlxStorage().SaveOlmMeasurement(measurement, path, true);
            try
            {
                var opened = CdPmdTests.Host.Open(new Ralsanex.FastReporter.OfmPlug.PlugService(), path);
                Assert.NotEmpty(opened.Measurements);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// An .olx of the OLM trial measure with its custom thresholds switched on (the trial file keeps them off): at
        /// most 15 dB at 1550 nm, 0 to 40 km, and a -20 dBm reading at 1550 nm over a -45 dBm minimum; opened through
        /// the OFM plug-in. A splice limit given replaces the file's 0.3 dB (its splice loses 1.182 dB at 1550 nm); a
        /// power, a minimum and a maximum (dBm) given replace the reading and its limits.
        /// </summary>
        private OfmMeasurement OpenTrialLink(double spliceLimit = double.NaN, double power = -20, double minimum = -45, double maximum = double.NaN, Ralsanex.FastReporter.OfmPlug.PlugService plug = null)
        {
            var measurement = Ralsanex.Olm.OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
            measurement.Thresholds.Enabled = true;
            if (!double.IsNaN(spliceLimit))
            {
                ((Ralsanex.Otdr.Threshold.BasicThreshold)measurement.Thresholds.Otdr[0]).SpliceLoss = new ThresholdValue { Fail = spliceLimit, Applicable = true };
            }

            measurement.OpmResults.Add(new OpmResult { Wavelength = 1550e-9, Power = Power.FromDbm(power) });
            var opmThreshold = new OpmThreshold { Wavelength = 1550e-9, MinimumPower = new ThresholdValue { Applicable = true, Fail = Power.FromDbm(minimum).Value } };
            if (!double.IsNaN(maximum))
            {
                opmThreshold.MaximumPower = new ThresholdValue { Applicable = true, Fail = Power.FromDbm(maximum).Value };
            }

            measurement.Thresholds.Opm.Add(opmThreshold);
            string path = Path.ChangeExtension(template, ".olx");
            new Ralsanex.Olm.OlxStorage().SaveOlmMeasurement(measurement, path, true);
            try
            {
                return (OfmMeasurement)CdPmdTests.Host.Open(plug ?? new Ralsanex.FastReporter.OfmPlug.PlugService(), path).Measurements.Single();
            }
            finally
            {
                File.Delete(path);
            }
        }

        private static Verdict TableVerdict(OfmMeasurement measurement, string column)
        {
            return (Verdict)Enum.Parse(typeof(Verdict), measurement.MeasurementResultData[0].Rows[0][column].ToString());
        }

        /// <summary>
        /// 171's OFM table reads each verdict of 207's link validator (and 216's power one) by its name: the 0.8 km
        /// length within 0 to 40 km (ExceedThresholdWarning), the 1.3 dB loss under 15 dB (Pass) and -20 dBm over its
        /// -45 dBm minimum (Success) pass.
        /// </summary>
        [Fact]
        public void LinkValuesWithinTheirLimitsPassInTheOfmTable()
        {
            var measurement = OpenTrialLink();
            string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(1550e-9);

            Assert.Equal(Verdict.Pass, TableVerdict(measurement, "VerdictLength"));
            Assert.Equal(Verdict.Pass, TableVerdict(measurement, "VerdictLoss" + wavelength));
            Assert.Equal(Verdict.Pass, TableVerdict(measurement, "VerdictPower" + wavelength));
        }

        /// <summary>
        /// A maximum link loss of 1.0 dB set on the Thresholds page (the edit its grid hands to the measurement) fails the
        /// 1.3 dB loss, which 207's validator gives as ExceedThresholdFail, and the link's Status (the OFM and Elements
        /// tables', the Measurements window's and the report's), which reads Pass while every value is within its limit
        /// and Fail with the file's 0.3 dB splice limit.
        /// </summary>
        [Fact]
        public void ALinkLossPastTheMaximumSetOnTheThresholdsPageFails()
        {
            Assert.Equal(Verdict.Fail, OpenTrialLink().Status);
            var measurement = OpenTrialLink(1.5);
            Assert.Equal(Verdict.Pass, measurement.Status);
            var items = new ThresholdItemCollection();
            foreach (ThresholdItem item in measurement.MeasurementThresholdsDictionary["OfmLinkThresholds"])
            {
                items.Add((ThresholdItem)item.Clone());
            }

            items.Single(item => item.Name == Resources.MaxLinkLoss).FailValue.Value = 1.0;
            measurement.UpdateMeasurements(new Field(Resources.Thresholds, new ModifyThresholdsEventArgs("OfmLinkThresholds", items)));

            Assert.Equal(Verdict.Fail, TableVerdict(measurement, "VerdictLoss" + OtdrFormatter.CurrentFormatter.FormatWavelength(1550e-9)));
            Assert.Equal(Verdict.Fail, measurement.Status);
        }

        /// <summary>
        /// 216's power validator checks the minimum once the maximum passes: -24.98 dBm under a -10 dBm minimum fails in
        /// the OFM table with a +5 dBm maximum set too.
        /// </summary>
        [Fact]
        public void APowerUnderItsMinimumFailsWithAMaximumSetToo()
        {
            var measurement = OpenTrialLink(1.9, -24.98, -10, 5);
            Assert.Equal(Verdict.Fail, TableVerdict(measurement, "VerdictPower" + OtdrFormatter.CurrentFormatter.FormatWavelength(1550e-9)));
        }

        /// <summary>
        /// 207's measurement verdict reads the power validator's Fail: -24.98 dBm under its -10 dBm minimum fails the
        /// link's Status, every other value being within its limits (splice limit 1.9 dB).
        /// </summary>
        [Fact]
        public void APowerUnderItsMinimumFailsTheLinksStatus()
        {
            Assert.Equal(Verdict.Fail, OpenTrialLink(1.9, -24.98, -10).Status);
        }

        /// <summary>
        /// 172's OFM table page of a file with a power reading is built, its power column headed by the reading's
        /// wavelength as 171 captions it ("Power" and the number, without its unit).
        /// </summary>
        [Fact]
        public void TheOfmTablePageShowsAPowerReading()
        {
            var plug = new Ralsanex.FastReporter.OfmPlug.PlugService();
            var selected = new List<IMeasurement> { OpenTrialLink(plug: plug) };
            var window = plug.FastReporterHaServiceProvider.GetService<IMeasurementWindowServices>();
            ((CdPmdTests.Host.Service)RemotingServices.GetRealProxy(window)).Results["SelectedMeasurements"] = selected;

            var page = plug.ViewControllerServices.BuildPages(selected, null).OfType<ITabPage>().Single(p => p.TabPageId == "OfmResultTable");
            Func<Control, IEnumerable<Control>> all = null;
            all = control => control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
            var grid = all((Control)page).OfType<C1.Win.C1FlexGrid.C1FlexGrid>().Single();
            var power = grid.Cols.Cast<C1.Win.C1FlexGrid.Column>().Single(column => column.Caption.StartsWith(Resources.Power, StringComparison.Ordinal));
            Assert.Equal(OtdrFormatter.CurrentFormatter.FormatWavelength(1550e-9), grid[1, power.Index]);
        }
    
        /// <summary>
        /// The Thresholds page of an .olx, handed to the result window while another page is shown, is flagged to be
        /// built once chosen; built, its grids hold the measurement's thresholds.
        /// </summary>
        [Fact]
        public void TheThresholdsPageOfAnOlxFileIsBuiltOnceChosen()
        {
            var measurement = Ralsanex.Olm.OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm")).OlmMeasures[0];
            string path = Path.ChangeExtension(template, ".olx");
            new Ralsanex.Olm.OlxStorage().SaveOlmMeasurement(measurement, path, true);
            try
            {
                var plug = new Ralsanex.FastReporter.OfmPlug.PlugService();
                var selected = new List<IMeasurement>(CdPmdTests.Host.Open(plug, path).Measurements);
                var window = plug.FastReporterHaServiceProvider.GetService<IMeasurementWindowServices>();
                ((CdPmdTests.Host.Service)RemotingServices.GetRealProxy(window)).Results["SelectedMeasurements"] = selected;

                var page = plug.ViewControllerServices.BuildPages(selected, null).OfType<ITabPage>().Single(p => p.TabPageId == "OFM ThresholdTabPage");
                Assert.True(page.IsUpdateRequired);
                page.UpdateTabPage(selected);

                Func<Control, IEnumerable<Control>> all = null;
                all = control => control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(all(child)));
                Assert.Contains(all((Control)page).OfType<ThresholdGrid>(), grid => grid.grdThreshold.Rows.Count > grid.grdThreshold.Rows.Fixed);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The brief File > Export > Export To Json writes (207's converter) holds the OFM table's results and verdicts:
        /// the link's length and 1550 nm loss pass, then the loss fails past a maximum link loss of 1.0 dB set on the
        /// Thresholds page; its global verdict is the table's status; the 1.18 dB splice, over its 0.30 dB limit, fails.
        /// </summary>
        [Fact]
        public void TheExportedBriefHoldsTheResultsAndVerdictsOfTheOfmTable()
        {
            var measurement = OpenTrialLink();
            Func<Newtonsoft.Json.Linq.JObject> brief = () => Newtonsoft.Json.Linq.JObject.Parse(measurement.TestFile.GetBriefJsonData().Keys.Single());
            Func<Newtonsoft.Json.Linq.JObject, string> loss1550 = json => (string)json["LinkResults"]["Results"].Single(result => (string)result["Wavelength"] == "1550")["LossVerdict"];

            var passed = brief();
            Assert.Equal("Pass", (string)passed["LinkResults"]["LengthVerdict"]);
            Assert.Equal("Pass", loss1550(passed));
            Assert.Equal(measurement.Status.ToString(), (string)passed["GlobalVerdict"]);
            Assert.Equal("Fail", (string)passed["Measurement"]["Elements"].Single(element => (string)element["Status"] == "None")["ElementVerdict"]);

            var items = new ThresholdItemCollection();
            foreach (ThresholdItem item in measurement.MeasurementThresholdsDictionary["OfmLinkThresholds"])
            {
                items.Add((ThresholdItem)item.Clone());
            }

            items.Single(item => item.Name == Resources.MaxLinkLoss).FailValue.Value = 1.0;
            measurement.UpdateMeasurements(new Field(Resources.Thresholds, new ModifyThresholdsEventArgs("OfmLinkThresholds", items)));
            Assert.Equal("Fail", loss1550(brief()));
        }

        /// <summary>
        /// An OFM report's summary counts the elements of 171's elements table by type: the link's 1.18 dB splice, over
        /// its 0.30 dB limit, is one failed splice; its connectors pass and it has no macrobend.
        /// </summary>
        [Fact]
        public void AnOfmReportSummaryCountsAFailedSpliceAsOne()
        {
            var plug = new Ralsanex.FastReporter.OfmPlug.PlugService();
            var measurement = OpenTrialLink(plug: plug);
            var host = (CdPmdTests.Host.Service)RemotingServices.GetRealProxy(plug.FastReporterHaServiceProvider.GetService<IHaViewControllerServices>());
            host.Results["MeasurementPerSheet"] = host.Results["WavelengthPerSheet"] = -1;
            var report = new System.Data.DataSet();
            var summary = report.Tables.Add("OFMSummary");
            new[] { "NumberOfFailedSplices", "NumberOfFailedConnectors", "NumberOfMacrobends" }.ToList().ForEach(column => summary.Columns.Add(column));
            var match = report.Tables.Add("MatchedFilesDetails");
            match.Columns.Add("FullFileName");
            match.Columns.Add("MeasurementID", typeof(int));
            ExcelReporting.FillReportDataSet(new List<IMeasurement> { measurement }, report);

            var row = summary.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("1 0 0", row["NumberOfFailedSplices"] + " " + row["NumberOfFailedConnectors"] + " " + row["NumberOfMacrobends"]);
        }

        /// <summary>
        /// An OFM report's tables (OFMTable, OFMPowerTable) read the loss, ORL and power of each wavelength, and their
        /// verdicts, from the columns of 171's OFM table.
        /// </summary>
        [Fact]
        public void AnOfmReportHoldsTheLinksLossOrlAndPower()
        {
            var plug = new Ralsanex.FastReporter.OfmPlug.PlugService();
            var measurement = OpenTrialLink(1.5, plug: plug);
            // The template sets no limit on measurements or wavelengths a sheet.
            var host = (CdPmdTests.Host.Service)RemotingServices.GetRealProxy(plug.FastReporterHaServiceProvider.GetService<IHaViewControllerServices>());
            host.Results["MeasurementPerSheet"] = host.Results["WavelengthPerSheet"] = -1;
            var report = new System.Data.DataSet();
            var ofm = report.Tables.Add("OFMTable");
            new[] { "Wavelength", "Loss", "LossPassFail", "Orl", "OrlPassFail" }.ToList().ForEach(column => ofm.Columns.Add(column));
            var power = report.Tables.Add("OFMPowerTable");
            new[] { "Wavelength", "Power" }.ToList().ForEach(column => power.Columns.Add(column));
            var match = report.Tables.Add("MatchedFilesDetails");
            match.Columns.Add("FullFileName");
            match.Columns.Add("MeasurementID", typeof(int));
            ExcelReporting.FillReportDataSet(new List<IMeasurement> { measurement }, report);

            var row = ofm.Rows.Cast<System.Data.DataRow>().Single(r => (string)r["Wavelength"] == "1550");
            Assert.StartsWith("1.3", row["Loss"].ToString());
            Assert.NotEqual(string.Empty, row["Orl"].ToString());
            Assert.Equal("Pass", row["LossPassFail"]);
            Assert.Equal("-20.00", power.Rows.Cast<System.Data.DataRow>().Single()["Power"]);
        }
    }
}
