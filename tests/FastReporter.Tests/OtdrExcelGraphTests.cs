using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Aspose.Cells;
using Moq;
using Ralsanex.FastReporter.AsposeReports;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.Otdr;
using SkiaSharp;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// Excel graphs: the OTDR plug-in's Excel report data (174 ExcelReports, reached through the plug's
    /// ExcelReportingServices as the host's report generator calls it) carries the trace chart that ScottPlot draws
    /// on SkiaSharp for a .trc written by 217 from the simulator, and 159's engine places it in the workbook at the
    /// template's image tag.
    /// </summary>
    public class OtdrExcelGraphTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "otdr-excel-" + Guid.NewGuid().ToString("N"));

        private readonly IFastReporterServicesProvider services = HostServices.Create();

        public void Dispose()
        {
            // The host's registry is one for the process: the report's settings leave with the test.
            services.RemoveService<IReportConfigurations>();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheGraphSheetOfAnOtdrReportHoldsTheTraceChart()
        {
            // The host's main form is up before any report: Mono's forms then hand their X display to System.Drawing, which
            // the event table measures its headers on (opened by System.Drawing alone, it at times failed in a run's first test).
            using (var mainForm = new System.Windows.Forms.Form())
            {
                Assert.NotEqual(IntPtr.Zero, mainForm.Handle);
            }
            Directory.CreateDirectory(folder);
            services.RemoveService<IReportConfigurations>();
            var configurations = new Mock<IReportConfigurations> { DefaultValue = DefaultValue.Mock };
            configurations.SetupAllProperties();
            configurations.Object.DisplayGraphPerMeasurement = new List<string> { "OTDR" };
            configurations.Object.FillOnlyMatchedWavelengths = new List<string>();
            configurations.Object.DisplayOnlyMatchedMeasurements = new List<string>();
            configurations.Object.MeasurementTypes = new List<string>();
            configurations.Object.MeasurementPerSheet = -1;
            configurations.Object.WavelengthPerSheet = -1;
            configurations.Object.CustomTemplate = CustomTemplate.None;
            configurations.Object.IsVirtualFilesReport = true;
            services.AddService(configurations.Object);
            services.AddService(new Mock<IMeasurementSelectionService> { DefaultValue = DefaultValue.Mock }.Object);
            services.AddService(new Mock<IFilesSelectionService>().Object);
            var plug = new OtdrPlugServices { FastReporterHaServiceProvider = services };
            plug.InitPlug();

            var data = new OtdrData();
            data.Measures.Add(OtdrPlugTests.Simulate());
            string path = Path.Combine(folder, "link.trc");
            new FileConverter().Save(data, path, FileFormat.Dorlerex, true);
            ITestFile file = null;
            Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(path, MeasurementDirection.AB, ref file));

            // A template whose OTDR sheet holds the graph tag, as the host's Report > Generate report reads it.
            string workbook = Path.Combine(folder, "report.xlsx");
            var template = new Workbook();
            template.Worksheets[0].Name = "OTDR";
            template.Worksheets[0].Cells["B2"].PutValue("((OTDRGraph.GraphFull))");
            var tables = template.Worksheets[template.Worksheets.Add("Tables")];
            var rows = new[]
            {
                new object[] { "SheetName", "TagType", "TagText", "Address", "RowNumber", "ColumnNumber" },
                new object[] { "OTDR", "Image", "((OTDRGraph.GraphFull))", "B2", 2, 2 },
            };
            for (var r = 0; r < rows.Length; r++)
            {
                for (var c = 0; c < 6; c++)
                {
                    tables.Cells[r, c].PutValue(rows[r][c]);
                }
            }

            tables.ListObjects.Add(0, 0, rows.Length - 1, 5, true).DisplayName = "TagInfo";
            template.Save(workbook);
            var engine = ExportExcelReports.GetInstance();
            Assert.True(engine.IsValidWorkbook(workbook));
            var report = engine.GetDataSet()[0];
            plug.ExcelReportingServices.FillDataSetForDynamicReport(file.Measurements.ToList(), report);

            var chart = Assert.IsAssignableFrom<SKImage>(Assert.Single(report.Tables["OTDRGraph"].Rows.Cast<DataRow>())["GraphFull"]);
            Assert.Equal(1024, chart.Width);
            engine.Export(new List<DataSet> { report }, string.Empty, new ExcelReportTests.ProgressBar());
            using (var written = new ClosedXML.Excel.XLWorkbook(workbook))
            {
                Assert.Equal(2, Assert.Single(written.Worksheet("OTDR").Pictures).TopLeftCell.Address.RowNumber);
            }
        }
    }
}
