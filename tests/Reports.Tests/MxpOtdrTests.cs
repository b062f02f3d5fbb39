using System.Collections.Generic;
using System.IO;
using System.Xml;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Otdr;
using Ralsanex.Otdr;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 205 over 201, 216 and 217: the MXP export of an OTDR file saved by 217's FileConverter gives its XML summary,
    /// with the trace's results, and the trace image.
    /// </summary>
    public class MxpOtdrTests
    {
        [Fact]
        public void AnOtdrFileExportsItsSummaryAndTraceImage()
        {
            string path = Path.Combine(Path.GetTempPath(), "mxp-otdr-" + System.Guid.NewGuid().ToString("N") + ".trc");
            byte[] file;
            try
            {
                new FileConverter().Save(Otdr.Tests.TraceFactory.Measurement(), path);
                file = File.ReadAllBytes(path);
            }
            finally
            {
                File.Delete(path);
            }
            var metadata = new OtdrMetadata { FileName = "link.trc" };

            Dictionary<string, byte[]> artifacts;
            using (var aggregator = new ArtifactsAggregator(new OtdrFileBuilder(file, metadata.AsDictionary())))
            {
                artifacts = aggregator.Artifacts;
            }

            var summary = new XmlDocument();
            using (var stream = new MemoryStream(artifacts["link_summary.xml"]))
            {
                summary.Load(stream);
            }
            Assert.Contains("1550", summary.OuterXml);
            Assert.Contains(artifacts.Keys, name => name.StartsWith("link_trc") && name.EndsWith(".png"));
        }
    }
}
