using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Castle.DynamicProxy;
using Ralsanex.Protocol.Design.Report;
using Ralsanex.Protocol.Instrument.Interop;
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
        /// <summary>The compact report as the report components write it: a section's title after its content, a table's
        /// header and column label flags after its rows, a graph as the path of its picture (in the separators the report
        /// folder's path and the graph's name are joined with).</summary>
        private const string CompactReport = "<REPORT><TITLE>BERT</TITLE><SECTION>"
            + "<LINE><LABEL>Duration:</LABEL><VALUE>0d:00:00:05</VALUE></LINE>"
            + "<TABLE><ROW><ITEM>Sdt Bert Count Total</ITEM><ITEM>0</ITEM></ROW><COLUMN_HEADER>No</COLUMN_HEADER><ROW_HEADER>No</ROW_HEADER>"
            + "<COLUMN_LABEL>1</COLUMN_LABEL></TABLE><IMAGE>{0}</IMAGE><TITLE>Test Setup</TITLE></SECTION></REPORT>";

        /// <summary>
        /// Each section shows its title first, then its lines, table rows and graph, in the text report and in the PDF report,
        /// where the graph is the picture its path names; the table's flags are not shown.
        /// </summary>
        [Fact]
        public void Report_IsFormattedAsText_AndAsPdf_EachSectionUnderItsTitle_WithItsGraph()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Reports", "RFC2544_image"));
            using (Bitmap graph = new Bitmap(66, 31))
                graph.Save(Path.Combine(folder, "Reports", "RFC2544_image", "ThroughputGraph.jpg"), ImageFormat.Jpeg);
            string report = string.Format(CompactReport, folder + "\\Reports/RFC2544_image/ThroughputGraph.jpg");
            try
            {
                string text = new ReportFormatterCompactText().Transform(report);

                Assert.Equal("BERT\n\nTest Setup\nDuration: 0d:00:00:05\nSdt Bert Count Total\t0\n", text.Replace("\r\n", "\n"));

                var pdf = new MemoryStream();
                using (Stream xsl = typeof(ReportFormatterCompactText).Assembly.GetManifestResourceStream("Ralsanex.Protocol.A300.Ethernet.Features.Report.UI.CompactReportFormatterIbexPdf.xsl"))
                    new xslfo.FODocument().generate(new MemoryStream(Encoding.UTF8.GetBytes(report)), xsl, pdf, false, new Hashtable { { "TODAY", "12/14/2026" } });

                string content = Encoding.ASCII.GetString(pdf.ToArray());
                Assert.StartsWith("%PDF", content);
                Assert.Contains("/Subtype /Image", content);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The data extractor sections' base, whose reading of a number each section writes with.</summary>
        private sealed class Section : Ralsanex.Protocol.Design.DataExtractor.DataExtractorSection
        {
            private Section() : base(null, null)
            {
            }

            internal static string Numeric(string value)
            {
                return GetValidNumericValue(value);
            }
        }

        /// <summary>
        /// The test summary's numbers are written in the invariant form its XML parser reads, also on a machine whose culture
        /// writes a decimal comma: a value shown there as "1,5" is written "1.5".
        /// </summary>
        [Fact]
        public void DataExtractor_WritesNumbersInTheInvariantForm_OnADecimalCommaCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Assert.Equal("1.5", Section.Numeric("1,5"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>The services a report component asks for: each text a text, each service a part of its own.</summary>
        private sealed class Services : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                Type type = invocation.Method.ReturnType;
                invocation.ReturnValue = type == typeof(string) ? "text" : type.IsInterface ? new ProxyGenerator().CreateInterfaceProxyWithoutTarget(type, this)
                    : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>
        /// A table whose rows are in different states (as EtherSAM's result tables: a row of items that do not apply, rows of
        /// labels and measured values) has no majority state: it is written, with its rows, and only what does not apply
        /// is left out.
        /// </summary>
        [Fact]
        public void ReportTable_OfRowsInDifferentStates_IsWritten()
        {
            var services = (Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider)new ProxyGenerator()
                .CreateInterfaceProxyWithoutTarget(typeof(Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider), new Services());
            var section = new ReportSection(services) { Title = "Service 1" };
            var table = new ReportTable(services, 2, 2, false, false);
            table[0][0].State = table[0][1].State = EObjectState.ObjectStateUnapplicable;
            table[1][0] = new ReportTableRowItem("Max Jitter") { State = EObjectState.ObjectStateEditable };
            table[1][1] = new ReportTableRowItem("0.067") { State = EObjectState.ObjectStateReadOnly };
            table[1].State = EObjectState.ObjectStateEditable;
            section.AddComponent(table);

            section.GenerateOutputNode(new XmlDocument());

            Assert.Equal("Max Jitter 0.067", string.Join(" ", section.Node.SelectNodes("TABLE/ROW/ITEM[text()]").Cast<XmlNode>().Select(item => item.InnerText)));
        }

        /// <summary>
        /// The compact report is built anew on each call: a section with its table, built a second time, is written as the
        /// first time, its title and the table's header flags once.
        /// </summary>
        [Fact]
        public void ReportSection_BuiltAgain_IsWrittenAsTheFirstTime()
        {
            var services = (Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider)new ProxyGenerator()
                .CreateInterfaceProxyWithoutTarget(typeof(Ralsanex.Protocol.Design.Presentation.ICommonServicesProvider), new Services());
            var section = new ReportSection(services) { Title = "Service 1" };
            var table = new ReportTable(services, 1, 2);
            table[0][0] = new ReportTableRowItem("Max Jitter") { State = EObjectState.ObjectStateEditable };
            table[0][1] = new ReportTableRowItem("0.067") { State = EObjectState.ObjectStateReadOnly };
            table[0].State = EObjectState.ObjectStateEditable;
            section.AddComponent(table);
            section.GenerateOutputNode(new XmlDocument());
            string first = section.Node.OuterXml;

            section.GenerateOutputNode(new XmlDocument());

            Assert.Equal(first, section.Node.OuterXml);
        }
    }
}
