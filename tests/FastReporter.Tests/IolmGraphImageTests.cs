using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Moq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Interface;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// iOLM graph images: where no plug-in brings its own report graph, the iOLM core (167) draws the link
    /// view of an Excel report by driving an installed browser (PuppeteerSharp); with no browser on this machine the
    /// launch fails at once and the image is not made.
    /// </summary>
    public class IolmGraphImageTests : IDisposable
    {
        private readonly IFastReporterServicesProvider services = HostServices.Create();

        public void Dispose()
        {
            // The host's registry is one for the process: the report's services and the graph leave with the test.
            services.RemoveService<IReportConfigurations>();
            services.RemoveService<IExcelServices>();
            services.RemoveService<IReportingGraph>();
        }

        [Fact]
        public void WithoutABrowserTheReportIsFilledWithoutItsLinkViewImage()
        {
            services.RemoveService<IReportConfigurations>();
            services.RemoveService<IExcelServices>();
            services.RemoveService<IReportingGraph>();
            var configurations = new Mock<IReportConfigurations> { DefaultValue = DefaultValue.Mock };
            configurations.SetupAllProperties();
            configurations.Object.DisplayABandBAForVirtualBdr = true;
            configurations.Object.IsVirtualFilesReport = true;
            configurations.Object.MeasurementPerSheet = -1;
            configurations.Object.WavelengthPerSheet = -1;
            services.AddService(configurations.Object);
            var excel = new Mock<IExcelServices> { DefaultValue = DefaultValue.Mock };
            excel.Setup(e => e.MeasurementTypes).Returns(new List<string>());
            services.AddService(excel.Object);
            var plug = new OlmPlugService { FastReporterHaServiceProvider = services };
            plug.InitPlug();
            ITestFile file = null;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm");
            Assert.Equal(LoadFileResult.LoadedSuccessfully, plug.FileServices.LoadFile(path, MeasurementDirection.None, ref file));
            var measurement = file.Measurements.Single();
            var id = measurement.MeasurementWindowInfo.MeasurementId.Value;

            var report = new DataSet("iOLM");
            var matched = report.Tables.Add("MatchedFilesDetails");
            foreach (var column in new[] { "UniqueID", "MatchID", "MeasurementID", "Identifier", "Wavelength", "FullFileName", "MeasurementType", "MeasurementOrder", "Direction", "NumberOfFiber" })
            {
                matched.Columns.Add(column);
            }

            matched.Rows.Add($"{file.FileName}<{id}>", "1", id, null, null, ((DockWindowInfo)measurement.MeasurementWindowInfo).FullFileName.Value, measurement.MeasurementType);
            var graph = report.Tables.Add("iOLMGraph");
            graph.Columns.Add("UniqueID");
            graph.Columns.Add("GraphFromApplication", typeof(object));
            var log = new StringWriter();
            var console = Console.Out;
            Console.SetOut(log);
            try
            {
                var fill = Task.Run(() => plug.ExcelReportingServices.FillDataSetForDynamicReport(file.Measurements.ToList(), report));
                Assert.True(fill.Wait(60000));
            }
            finally
            {
                Console.SetOut(console);
            }

            // The failed launch gives no image, and the row is still filled past it.
            var row = Assert.Single(graph.Rows.Cast<DataRow>());
            Assert.Equal(DBNull.Value, row["GraphFromApplication"]);
            Assert.Equal($"{file.FileName}<{id}>", row["UniqueID"]);
        }
    }
}
