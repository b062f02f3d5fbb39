using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ralsanex.Kernos;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Oltsx;
using Ralsanex.Oltsx;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 204 over 201 and 211: the MXP export of an OLTS file written by 211's own storage gives the XML summary and one
    /// split .oltsx file per measure, each named in the summary.
    /// </summary>
    public class MxpOltsxTests
    {
        internal static OltsData NewOltsData()
        {
            var data = new OltsData();
            foreach (string key in new[] { "fiber-1", "fiber-2" })
            {
                var measurement = new OltsMeasurement { Key = key, Length = 1234.5, TestConfiguration = new OltsTestConfiguration(), WavelengthsUsed = new[] { 1310e-9 } };
                measurement.ABResults.Add(new Results { Wavelength = 1310e-9, Loss = key == "fiber-1" ? 0.42 : 0.57 });
                data.Measures.Add(measurement);
            }
            return data;
        }

        [Fact]
        public void AnOltsFileExportsItsSummaryAndOneSplitFilePerMeasure()
        {
            byte[] file;
            using (var stream = new MemoryStream())
            {
                OltsStorage.Save(NewOltsData(), stream);
                file = stream.ToArray();
            }
            var metadata = new OltsxMetadata { FileName = "link.oltsx", GenerateSplitMeasures = true, FasTesTReferenceUnit = Unit.dB };

            Dictionary<string, byte[]> artifacts;
            using (var aggregator = new ArtifactsAggregator(new OltsxFileBuilder(file, metadata.AsDictionary())))
            {
                artifacts = aggregator.Artifacts;
            }

            var summary = new XmlDocument();
            using (var stream = new MemoryStream(artifacts["link_summary.xml"]))
            {
                summary.Load(stream);
            }
            Assert.Contains("link_0.oltsx", summary.OuterXml);
            Assert.Contains("link_1.oltsx", summary.OuterXml);
            Assert.Contains("0.42", summary.OuterXml);
            Assert.Contains("0.57", summary.OuterXml);
            foreach (var split in new[] { new { File = "link_0.oltsx", Key = "fiber-1" }, new { File = "link_1.oltsx", Key = "fiber-2" } })
            {
                using (var stream = new MemoryStream(artifacts[split.File]))
                {
                    Assert.Equal(split.Key, Assert.IsType<OltsMeasurement>(OltsStorage.Load(stream).Measures.Single()).Key);
                }
            }
        }
    }
}
