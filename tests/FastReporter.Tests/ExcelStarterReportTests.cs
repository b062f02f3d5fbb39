using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using FastReporter.BL;
using FastReporter.BL.PlugOperations;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// Report > Individual report of a file whose plug-in answers an Excel starter report: the OLTS plug-in (153) answers a
    /// PX1 loss file with the OPM loss template, under the name 010's switch reads for an Excel report; the host fills the
    /// template the program ships (010's src/ReportTemplates, where the start puts it) through 011's ExportExcelReport,
    /// whose match table takes the file's Loss measurement as one of the plug-in that fills the template's OLTS tables.
    /// </summary>
    public class ExcelStarterReportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "fr-starter-" + Guid.NewGuid().ToString("N"));

        private readonly List<string> combinations = new List<string>();

        private readonly IFastReporterServicesProvider services = FastReporterServicesBase.CreateInstance();

        // What the assembly's earlier tests registered (the first registration wins), put back after this test.
        private readonly IReportConfigurations earlierSettings;

        private readonly IFilesSelectionService earlierFiles;

        public ExcelStarterReportTests()
        {
            Directory.CreateDirectory(folder);
            earlierSettings = services.GetService<IReportConfigurations>();
            earlierFiles = services.GetService<IFilesSelectionService>();
            services.RemoveService<IReportConfigurations>();
            services.RemoveService<IFilesSelectionService>();
        }

        public void Dispose()
        {
            // The host's registries are one for the process: what this test added leaves with it.
            services.RemoveService<IReportConfigurations>();
            if (earlierSettings != null)
                services.AddService(earlierSettings);
            if (earlierFiles != null)
                services.AddService(earlierFiles);
            combinations.ForEach(combination => PlugOperationServices.MeasurementCombinationDictionary.Remove(combination));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void APx1LossFileGetsTheOpmLossTemplateFilledWithItsNameAndEachWavelengthsLoss()
        {
            string path = Path.Combine(folder, "loss1.opm");
            Ralsanex.Optical.PX1OpmConverter.PX1.PX1DataParser.ToJsonFile(Ralsanex.Optical.PX1OpmConverter.PX1.PX1DataParser.FromPX1Json("{\"Id\":\"m-1\",\"DateTime\":\"2024-05-06T07:08:09Z\","
                + "\"TestMetadata\":{\"Name\":\"Test 1\"},\"Unit\":{\"ModelName\":\"PX1\"},\"Measurements\":[{\"Name\":\"A\",\"Type\":\"Loss\",\"Wavelength\":{\"Value\":1.31E-06,"
                + "\"Formatted\":{\"Length\":\"1310 nm\"}},\"Readings\":[{\"Kind\":\"Live\",\"Status\":\"Pass\",\"Value\":-3.21,\"Formatted\":{\"Log\":\"-3.21 dB\"}}]},"
                + "{\"Name\":\"B\",\"Type\":\"Loss\",\"Wavelength\":{\"Value\":1.55E-06,\"Formatted\":{\"Length\":\"1550 nm\"}},\"Readings\":[{\"Kind\":\"Live\",\"Status\":\"Pass\","
                + "\"Value\":-3.21,\"Formatted\":{\"Log\":\"-3.21 dB\"}}]}]}"), path);
            var plug = new Ralsanex.FastReporter.OltsPlug.PlugServices();
            var files = new List<ITestFile> { CdPmdTests.Host.Open(plug, path) };
            var host = plug.FastReporterHaServiceProvider;
            ((CdPmdTests.Host.Service)RemotingServices.GetRealProxy(host.GetService<IMeasurementWindowServices>())).Results["SelectedType"] = "Loss";

            var report = plug.ReportingServices.GetStarterReport(ref files, folder);

            Assert.Equal(StarterReportType.ExcelReportGeneration, report.ReportType);
            Assert.Equal(@"\English\OPM\OPM Loss Report.xls", report.FilePath);

            // The host's report settings (its view controller), shared with the plug-in, and the plug-in known by its
            // measurement types, as the program has them.
            var settings = host.GetService<IHaViewControllerServices>();
            settings.MeasurementPerSheet = -1;
            settings.WavelengthPerSheet = -1;
            settings.CustomTemplate = CustomTemplate.None;
            services.AddService<IReportConfigurations>(settings);
            combinations.AddRange(plug.SupportedMeasurementCombination.Select(c => c.ToLower()).Where(c => !PlugOperationServices.MeasurementCombinationDictionary.ContainsKey(c)));
            PlugOperationServices.MapMeasurementCombinationWithPlug(plug);
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportTemplates") + report.FilePath.Replace('\\', Path.DirectorySeparatorChar);
            Assert.True(global::FastReporter.BL.ReportingService.ExportExcelReport.ValidateReportTemplate(template, out bool isNs));
            string destination = Path.Combine(folder, "loss1.xls");
            global::FastReporter.BL.ReportingService.ExportExcelReport.Export(template, ref destination, files[0].Measurements.ToList(), isNs, new ExcelReportTests.ProgressBar(), _ => true);

            var sheet = new Aspose.Cells.Workbook(destination).Worksheets["OPM Loss"];
            Assert.Equal("loss1.opm", sheet.Cells["B3"].StringValue);
            // The wavelengths' rows (wavelength, loss, status) once per wavelength, each with its loss, the same loss twice too.
            Assert.Equal(new[] { "1310", "-3.21", "1550", "-3.21" }, new[] { "B9", "B10", "B12", "B13" }.Select(cell => sheet.Cells[cell].StringValue));
        }
    }
}
