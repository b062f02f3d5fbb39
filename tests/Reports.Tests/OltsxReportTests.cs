using System;
using System.IO;
using System.Text;
using Ralsanex.Kernos;
using Ralsanex.Oltsx;
using Ralsanex.Report.Module.Oltsx;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 244 through 204, 242 and 241: GenerateReports writes the PDF report of an OLTS file, its measures laid out from
    /// the MXP summary by the report's own template.
    /// </summary>
    public class OltsxReportTests : IDisposable
    {
        private readonly string file = Path.Combine(Path.GetTempPath(), "olts-report-" + Guid.NewGuid().ToString("N") + ".pdf");

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void AnOltsFileGivesItsPdfReport()
        {
            var generator = new OltsxReportGenerator(MxpOltsxTests.NewOltsData(), Unit.m, "link.oltsx");

            Assert.Equal(FileErrorCode.NoError, generator.GenerateReports(file));

            string pdf = Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(file));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("OLTS Bidirectional Report", pdf);
            Assert.Contains("0.42", pdf);
            Assert.Contains("0.57", pdf);
        }
    }
}
