using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Aspose.Cells;
using Ralsanex.FastReporter.AsposeReports;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Contracts;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 159: the Excel report engine fills a template's tagged cells from the report data and writes the workbook.
    /// </summary>
    public class ExcelReportTests : IDisposable
    {
        private readonly string report = Path.Combine(Path.GetTempPath(), "fr-report-" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose()
        {
            File.Delete(report);
        }

        [Fact]
        public void TemplateTagsAreFilledAndTheWorkbookIsWritten()
        {
            var template = new Workbook();
            var sheet = template.Worksheets[0];
            sheet.Name = "Compliance";
            sheet.Cells["A1"].PutValue("Template");
            sheet.Cells["B1"].PutValue("<<JobCompliance.TemplateName>>");
            sheet.Cells["A2"].PutValue("Errors");
            sheet.Cells["B2"].PutValue("<<JobCompliance.ErrorCount>>");
            var tables = template.Worksheets[template.Worksheets.Add("Tables")];
            var rows = new[]
            {
                new object[] { "SheetName", "TagType", "TagText", "Address", "RowNumber", "ColumnNumber" },
                new object[] { "Compliance", "SingleCell", "<<JobCompliance.TemplateName>>", "B1", 1, 2 },
                new object[] { "Compliance", "SingleCell", "<<JobCompliance.ErrorCount>>", "B2", 2, 2 },
            };
            for (var r = 0; r < rows.Length; r++)
            {
                for (var c = 0; c < 6; c++)
                {
                    tables.Cells[r, c].PutValue(rows[r][c]);
                }
            }

            tables.ListObjects.Add(0, 0, rows.Length - 1, 5, true).DisplayName = "TagInfo";
            template.Save(report);

            var engine = ExportExcelReports.GetInstance();
            Assert.True(engine.IsValidWorkbook(report));
            var dataSets = engine.GetDataSet();
            var jobCompliance = dataSets[0].Tables["JobCompliance"];
            var row = jobCompliance.NewRow();
            row["TemplateName"] = "Feeder 12";
            row["ErrorCount"] = "3";
            jobCompliance.Rows.Add(row);
            engine.Export(dataSets, string.Empty, new ProgressBar());

            var written = new Workbook(report);
            Assert.Equal("Feeder 12", written.Worksheets["Compliance"].Cells["B1"].StringValue);
            Assert.Equal("3", written.Worksheets["Compliance"].Cells["B2"].StringValue);
            Assert.Equal("Template", written.Worksheets["Compliance"].Cells["A1"].StringValue);
        }

        /// <summary>
        /// A tag followed by a unit ("<<JobCompliance.ErrorCount>> m") is read as its table and field instead of hanging
        /// the template's tag parsing.
        /// </summary>
        [Fact]
        public void ATagWithAUnitAfterItIsReadAsItsField()
        {
            var template = new Workbook();
            template.Worksheets[0].Name = "Compliance";
            template.Worksheets[0].Cells["B2"].PutValue("<<JobCompliance.ErrorCount>> m");
            var tables = template.Worksheets[template.Worksheets.Add("Tables")];
            var rows = new[]
            {
                new object[] { "SheetName", "TagType", "TagText", "Address" },
                new object[] { "Compliance", "SingleCell", "<<JobCompliance.ErrorCount>> m", "B2" },
            };
            for (var r = 0; r < rows.Length; r++)
            {
                for (var c = 0; c < 4; c++)
                {
                    tables.Cells[r, c].PutValue(rows[r][c]);
                }
            }

            tables.ListObjects.Add(0, 0, 1, 3, true).DisplayName = "TagInfo";
            template.Save(report);

            var engine = ExportExcelReports.GetInstance();
            Assert.True(engine.IsValidWorkbook(report));
            var read = System.Threading.Tasks.Task.Run(() => engine.GetDataSet());
            Assert.True(read.Wait(TimeSpan.FromSeconds(30)), "reading the template's tags did not end");
            Assert.True(read.Result[0].Tables["JobCompliance"].Columns.Contains("ErrorCount"));
        }

        /// <summary>
        /// 011: the job compliance report the error summary exports fills the product's template with the template's name, the
        /// error count and each error with its auto-correction status.
        /// </summary>
        [Fact]
        public void TheJobComplianceReportListsEachErrorWithItsAutoCorrectionStatus()
        {
            var results = new Ralsanex.FastReporter.ContractLayer.Classes.ComplianceValidatorResults();
            results.Rows.Add("a2b.sor", "OTDR", "Identifiers", "Fiber ID", "12", "13", "Correctable");

            global::FastReporter.BL.ReportingService.ExportExcelReport.ExportJobComplianceReport(report,
                new global::FastReporter.BL.ReportingService.JobComplianceReportClass("Feeder 12", DateTime.Now, results), new ProgressBar());

            var sheet = new Workbook(report).Worksheets["Job compliance"];
            Assert.Equal("Feeder 12", sheet.Cells["B2"].StringValue);
            Assert.Equal("1", sheet.Cells["B4"].StringValue);
            Assert.Equal("a2b.sor", sheet.Cells["A7"].StringValue);
            Assert.Equal("Correctable", sheet.Cells["G7"].StringValue);
        }

        /// <summary>A progress bar without a window: showing it runs the work at once.</summary>
        internal sealed class ProgressBar : IBaseProgressBar
        {
            public List<object> Properties { get; set; } = new List<object>();
            public bool IsCancelSupported { get; set; }
            public BaseProgressBarStyle ProgressBarStyle { set { } }
            public EventHandler ProgressBarShown { get; set; }
            public EventHandler CancelButtonClick { get; set; }
            public string SetMessageLine1 { set { } }
            public int Value { set { } }
            public int Min { set { } }
            public int Max { set { } }
            public string SetMessage { set { } }
            public bool InvokeRequired => false;
            public object Owner => null;
            public void BeginInvoke(Action value) => value();
            public void ClearEvents() { ProgressBarShown = null; CancelButtonClick = null; }
            public void Close() { }
            public void Dispose() { }
            public void DoEvents() { }
            public void ForceFinish() { }
            public void Refresh() { }
            public void ShowDialog() => ProgressBarShown?.Invoke(this, EventArgs.Empty);
            public void ShowDialog(object owner) => ShowDialog();
            public void Update() { }
        }
    }
}
