using System.Collections;
using System.IO;
using System.Text;
using Ralsanex.Protocol.Services.ReportFormats;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 106: the Ethernet test applications' reports, formatted from the compact report document as the report
    /// generator formats it: text through ReportFormatterCompactText, PDF through xslfo with 106's PDF stylesheet.
    /// </summary>
    public class EthernetReportsTests
    {
        private const string CompactReport = "<REPORT><TITLE>BERT</TITLE><SECTION><TITLE>Test Setup</TITLE>"
            + "<LINE><LABEL>Duration:</LABEL><VALUE>0d:00:00:05</VALUE></LINE>"
            + "<TABLE><ROW><ITEM>Sdt Bert Count Total</ITEM><ITEM>0</ITEM></ROW></TABLE></SECTION></REPORT>";

        [Fact]
        public void Report_IsFormattedAsText_AndAsPdf()
        {
            string text = new ReportFormatterCompactText().Transform(CompactReport);

            Assert.Contains("Duration: 0d:00:00:05", text);
            Assert.Contains("Sdt Bert Count Total\t0", text);

            var pdf = new MemoryStream();
            using (Stream xsl = typeof(ReportFormatterCompactText).Assembly.GetManifestResourceStream("Ralsanex.Protocol.A300.Ethernet.Features.Report.UI.CompactReportFormatterIbexPdf.xsl"))
                new xslfo.FODocument().generate(new MemoryStream(Encoding.UTF8.GetBytes(CompactReport)), xsl, pdf, false, new Hashtable { { "TODAY", "12/14/2026" } });

            Assert.StartsWith("%PDF", Encoding.ASCII.GetString(pdf.ToArray(), 0, 4));
        }
    }
}
