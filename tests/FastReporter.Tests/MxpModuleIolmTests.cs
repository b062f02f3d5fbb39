using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Iolm;
using Xunit;

namespace FastReporter.Tests
{
    /// <summary>
    /// 203 over 201 and 207: the MXP export of an .iolm file (the OLM trial file Olm.Tests/Data/make-data.sh writes with the
    /// project's own simulator and storage) gives its XML summary with the link's results at each wavelength, as the
    /// iOLM online report of 157 reads it.
    /// </summary>
    public class MxpModuleIolmTests
    {
        [Fact]
        public void AnIolmFileExportsItsSummaryWithTheLinkResults()
        {
            byte[] file = File.ReadAllBytes(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"));
            var metadata = new IolmMetadata { Type = "iolm", FileName = "link.iolm", FiberSections = true, GenerateSplitMeasures = false };

            Dictionary<string, byte[]> artifacts;
            using (var aggregator = new ArtifactsAggregator(new IolmFileBuilder(file, metadata.AsDictionary())))
            {
                artifacts = aggregator.Artifacts;
            }

            var summary = new XmlDocument();
            using (var stream = new MemoryStream(artifacts["link_summary.xml"]))
            {
                summary.Load(stream);
            }
            Assert.Equal("link.iolm", summary.SelectSingleNode("//test-information/file-name").InnerText);
            Assert.Contains("1550", summary.OuterXml);
            Assert.Contains("1310", summary.OuterXml);
        }

        [Fact]
        public void EachElementsStatusIsWrittenByItsOwnFlagNames()
        {
            byte[] file = File.ReadAllBytes(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"));
            var metadata = new IolmMetadata { Type = "iolm", FileName = "link.iolm", FiberSections = true, GenerateSplitMeasures = false };

            Dictionary<string, byte[]> artifacts;
            using (var aggregator = new ArtifactsAggregator(new IolmFileBuilder(file, metadata.AsDictionary())))
            {
                artifacts = aggregator.Artifacts;
            }

            var summary = new XmlDocument();
            using (var stream = new MemoryStream(artifacts["link_summary.xml"]))
            {
                summary.Load(stream);
            }
            XmlNodeList statuses = summary.SelectNodes("//result[@name='typeAdditionnalInfo']");
            Assert.NotEqual(0, statuses.Count);
            Assert.Equal("LinkStart", statuses[0].InnerText);
            Assert.Contains(statuses.Cast<XmlNode>(), node => node.InnerText == "LinkEnd");
            Assert.All(statuses.Cast<XmlNode>(), node => Assert.DoesNotContain(",", node.InnerText));
        }
    }
}
