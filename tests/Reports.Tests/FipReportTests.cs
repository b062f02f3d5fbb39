using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Fip;
using Ralsanex.Report.FoNet;
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Common.Providers;
using Ralsanex.Report.Module.Fip;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 243: the HTML, MHTML and PDF reports of a FIP measurement made by 180, with its captured image.
    /// </summary>
    public class FipReportTests
    {
        private static OpticalData Inspection()
        {
            var data = new OpticalData();
            data.Measures.Add(new CmaxV2Measure(new Bitmap(64, 48), false));
            return data;
        }

        [Fact]
        public void AnInspectionGivesAnHtmlReportWithItsImages()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                new HtmlReportFactory(new Ralsanex.Report.Module.Fip.FipMetadata(), new MetaData { MeasurementFile = "connector.cmax2" }, Path.Combine(folder, "connector.pdf")).SaveFile(Inspection());

                string html = File.ReadAllText(Path.Combine(folder, "connector.html"));
                Assert.Contains("connector.cmax2", html);
                Assert.Contains("connector_files", html);
                Assert.True(File.Exists(Path.Combine(folder, "connector_files", "capture0.png")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnInspectionGivesAnMhtmlReport()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var factory = new MhtmlReportFactory(new Ralsanex.Report.Module.Fip.FipMetadata(), new MetaData { MeasurementFile = "connector.cmax2" }, Path.Combine(folder, "connector"));
                factory.SaveFile(Inspection());

                string mht = File.ReadAllText(factory.Filename);
                Assert.Contains("multipart/related", mht);
                Assert.Contains("text/html", mht);
                Assert.Contains("capture0.png", mht);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The MHTML archive's page shows its images: each img src names the content ID of the image attached beside it.
        /// </summary>
        [Fact]
        public void TheMhtmlReportsPagePointsItsImagesAtTheirAttachments()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                var factory = new MhtmlReportFactory(new Ralsanex.Report.Module.Fip.FipMetadata(), new MetaData { MeasurementFile = "connector.cmax2" }, Path.Combine(folder, "connector"));
                factory.SaveFile(Inspection());

                string page = File.ReadAllText(factory.Filename).Split(new[] { "Content-Type: text/html" }, 2, System.StringSplitOptions.None)[1];
                page = page.Substring(page.IndexOf("\r\n\r\n") + 4);
                string html = Encoding.UTF8.GetString(System.Convert.FromBase64String(page.Substring(0, page.IndexOf("\r\n--"))));
                Assert.Contains("<img src=\"cid:", html);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// A zone whose scratch analysis alone is active spans the rows of its scratch criteria, not of its defect criteria.
        /// </summary>
        [Fact]
        public void AZoneSpansTheRowsOfItsActiveAnalysisOnly()
        {
            var zone = new Zone { Name = "Cladding", InternalDiameter = 25, ExternalDiameter = 120, IsVisible = true, IsScratchesAnalysisActive = true, Result = new ZoneAnalysisResult() };
            zone.ScratchesCriteria.Add(new Criterion<Scratch> { MinimumSize = 0, MaximumSize = 9999, ToleranceCount = 1 });
            for (int i = 0; i < 3; i++)
            {
                zone.DefectsCriteria.Add(new Criterion<Defect> { MinimumSize = 0, MaximumSize = 9999, ToleranceCount = 7 });
            }
            var setup = new AnalysisSetup { ConnectorType = ConnectorType.SingleFiber, Result = new AnalysisResult() };
            setup.Zones.Add(zone);
            var data = new OpticalData();
            data.Measures.Add(new CmaxV2Measure(new Bitmap(64, 48), false) { AnalysisSetup = setup });
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                new HtmlReportFactory(new Ralsanex.Report.Module.Fip.FipMetadata(), new MetaData { MeasurementFile = "connector.cmax2" }, Path.Combine(folder, "connector.html")).SaveFile(data);

                string html = File.ReadAllText(Path.Combine(folder, "connector.html"));
                Assert.Matches("<td>TotalRowCount</td>\\s*<td>1</td>", html);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void AnAnalysedInspectionSummaryGivesAPdfReportWithItsIdentifiersAndResults()
        {
            var setup = new AnalysisSetup { ConnectorType = ConnectorType.SingleFiber, Result = new AnalysisResult() };
            var zone = new Zone { Name = "Cladding", InternalDiameter = 25, ExternalDiameter = 120, IsDefectsAnalysisActive = true, IsScratchesAnalysisActive = true };
            zone.DefectsCriteria.Add(new Criterion<Defect> { MinimumSize = 0, MaximumSize = 9999, ToleranceCount = 7 });
            setup.Zones.Add(zone);
            var data = new OpticalData();
            var measure = new CmaxV2Measure(new Bitmap(64, 48), false) { AnalysisSetup = setup };
            measure.CustomIDList.Add(new CustomID("Panel", "P-42"));
            data.Measures.Add(measure);

            Dictionary<string, byte[]> artifacts;
            using (var aggregator = new ArtifactsAggregator(new FipFileBuilder(data, new Ralsanex.Mxp.Module.Fip.FipMetadata { FileName = "connector.cmax2" }.AsDictionary())))
            {
                artifacts = aggregator.Artifacts;
            }

            var metadata = new Ralsanex.Report.Module.Fip.FipMetadata { ReportType = "Cmax", MeasurementFile = "connector" };
            string error;
            Dictionary<string, byte[]> files = new FipReportBuilder(metadata, new FoNetGenerator()).ProduceReport(new ArtifactsProvider(artifacts), out error);

            Assert.Equal(string.Empty, error);
            string pdf = Encoding.GetEncoding(28591).GetString(files["connector.pdf"]);
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("connector.cmax2", pdf);
            Assert.Contains("Panel:P-42", pdf);
            Assert.Contains("Cladding", pdf);
            Assert.Contains("/ 7", pdf);
        }

        /// <summary>
        /// The FIP report's labels (243's Resources.resx, written for the build) read what they label, as the report's
        /// title, job, connector type or focus level, not their key's name; only the report date's key is its label.
        /// </summary>
        [Fact]
        public void NoFipReportLabelReadsItsKeysName()
        {
            var resources = new System.Resources.ResourceManager("Ralsanex.Report.Module.Fip.Properties.Resources", typeof(HtmlReportFactory).Assembly);
            string Words(string text) => string.Join(" ", System.Text.RegularExpressions.Regex.Matches(text, "[A-Z]+(?![a-z])|[A-Z]?[a-z]+|[0-9]+")
                .Cast<System.Text.RegularExpressions.Match>().Select(word => word.Value.ToLowerInvariant()));
            var keyNames = resources.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true).Cast<System.Collections.DictionaryEntry>()
                .Where(entry => entry.Value is string && Words((string)entry.Key).Contains(" ") && (string)entry.Key != "REPORT_DATE" && Words((string)entry.Value) == Words((string)entry.Key))
                .Select(entry => entry.Key);

            Assert.Empty(keyNames);
        }
    }
}
