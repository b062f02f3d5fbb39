using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using Ralsanex.Report.FoNet;
using Ralsanex.Report.Module.Common;
using Ralsanex.Report.Module.Common.Adapters;
using Ralsanex.Report.Module.Common.Images;
using Ralsanex.Report.Module.Common.Interfaces;
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Report.Module.Common.Xslt;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 242 through 241: ReportBuilder.ProduceReport turns a summary into a PDF, the report's own template laid in the
    /// common frame (header, page numbers) and rendered by FoNetGenerator.
    /// </summary>
    public class ReportPdfTests
    {
        private const string Template =
            "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform' xmlns:fo='http://www.w3.org/1999/XSL/Format'>" +
            "<xsl:template match='fiber'><fo:block>Fiber <xsl:value-of select='@id'/>: <xsl:value-of select='@loss'/> dB</fo:block></xsl:template>" +
            "</xsl:stylesheet>";

        /// <summary>A report module whose template, the builder's only resource, is held in memory.</summary>
        private class LinkReportBuilder : ReportBuilder
        {
            public LinkReportBuilder(MetaData metadata) : base(metadata, new FoNetGenerator(), new[] { "link" }) { }

            protected override XsltResources CreateResources(string reportType)
            {
                return new XsltResources(reportType, new Adapter());
            }

            protected override void OverrideImages(ReportImages images) { }
        }

        private class Adapter : AssemblyAdapterBase
        {
            public Adapter() : base("Link", new[] { "Link.link2xslfo.xslt" }) { }

            protected override Stream GetResourceStream(string fullResourceName)
            {
                return new MemoryStream(Encoding.UTF8.GetBytes(Template));
            }

            public override ResourceManager CreateResourceManager(MetaData metadata)
            {
                return new ResourceManager("Ralsanex.Report.Module.Common.Properties.Resources", typeof(ReportBuilder).Assembly);
            }

            public override ResourceManager CreateDefaultResourceManager(MetaData metadata)
            {
                return CreateResourceManager(metadata);
            }
        }

        [Fact]
        public void ASummaryBecomesAPdfReport()
        {
            var metadata = new MetaData { ReportType = "link", MeasurementFile = "run1", IncludePageNumber = true };
            var artifacts = new Dictionary<string, byte[]>
            {
                { "run1_summary.xml", Encoding.UTF8.GetBytes("<summary><fiber id='F1' loss='0.25'/><fiber id='F2' loss='0.31'/></summary>") }
            };

            string error;
            Dictionary<string, byte[]> files = new LinkReportBuilder(metadata).ProduceReport(new ArtifactsProvider(artifacts), out error);

            Assert.Equal(string.Empty, error);
            string pdf = Encoding.GetEncoding(28591).GetString(files["run1.pdf"]);
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("(Fiber F1: 0.25 dB)", pdf);
            Assert.Contains("(Fiber F2: 0.31 dB)", pdf);
            Assert.Contains("(Page 1 of 1)", pdf);
        }
    }
}
