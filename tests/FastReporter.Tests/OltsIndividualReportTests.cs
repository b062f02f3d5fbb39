using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// Report > Individual report of OLTS files: 010's RibbonTabReportMenu hands the selection to the first file's plug-in
    /// (153's ReportingServices.GetStarterReport), which writes a PDF per file into the chosen folder and answers with the
    /// result that 010's switch reads: the PDF to open for one file, the folder to name for several.
    /// </summary>
    public class OltsIndividualReportTests
    {
        private static string Save(string folder, string name, double loss)
        {
            string path = Path.Combine(folder, name + ".oltsx");
            var measurement = new Ralsanex.Oltsx.OltsMeasurement { Key = name, Length = 3292, TestConfiguration = new Ralsanex.Oltsx.OltsTestConfiguration(), Reference = new Ralsanex.Oltsx.Reference(), WavelengthsUsed = new[] { 1310e-9 } };
            measurement.ABResults.Add(new Ralsanex.Oltsx.Results { Wavelength = 1310e-9, Loss = loss });
            var data = new Ralsanex.Oltsx.OltsData();
            data.Measures.Add(measurement);
            Ralsanex.Oltsx.OltsStorage.Save(data, path);
            return path;
        }

        [Fact]
        public void TheIndividualReportOfOneOltsFileOpensItsPdfAndOfSeveralNamesTheirFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "fr-olts-" + Guid.NewGuid().ToString("N"));
            string reports = Path.Combine(folder, "reports");
            Directory.CreateDirectory(reports);
            try
            {
                var plug = new Ralsanex.FastReporter.OltsPlug.PlugServices();
                var files = new[] { Save(folder, "loss", 0.85), Save(folder, "loss2", 0.31) }.Select(path => CdPmdTests.Host.Open(plug, path)).ToList();
                using (var mainForm = new System.Windows.Forms.Form())
                {
                    mainForm.Show();
                    var viewController = plug.FastReporterHaServiceProvider.GetService<IHaViewControllerServices>();
                    ((CdPmdTests.Host.Service)System.Runtime.Remoting.RemotingServices.GetRealProxy(viewController)).Results["MainForm"] = mainForm;
                    StarterReportDetails individualReport(List<ITestFile> selected) =>
                        ((IUiPlugService)selected[0].PrimaryPlugService).ReportingServices.GetStarterReport(ref selected, reports);

                    var one = individualReport(new List<ITestFile> { files[0] });
                    Assert.Equal(StarterReportType.PdfReportGenerated, one.ReportType);
                    Assert.Equal(Path.Combine(reports, "loss.pdf"), one.FilePath);
                    Assert.True(File.Exists(one.FilePath));

                    File.Delete(one.FilePath);
                    var several = individualReport(files);
                    Assert.Equal(StarterReportType.MultiplePdfReportGenerated, several.ReportType);
                    Assert.Equal(reports, Path.GetDirectoryName(several.FilePath));
                    Assert.Equal(new[] { "loss.pdf", "loss2.pdf" }, Directory.GetFiles(reports).Select(Path.GetFileName).OrderBy(name => name));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
