using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Serialization;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Fip;
using Xunit;

namespace Reports.Tests
{
    /// <summary>
    /// 202 over 201 and 180: the MXP export of a FIP file written by 180's own storage gives the XML summary, one
    /// split .cmax2 file per measure; measures handed in give their capture images.
    /// </summary>
    public class MxpFipTests
    {
        [Fact]
        public void AFipFileExportsItsSummarySplitFilesAndImages()
        {
            var data = new OpticalData();
            data.Measures.Add(new CmaxV2Measure(new Bitmap(64, 48), false));
            data.Measures.Add(new CmaxV2Measure(new Bitmap(64, 48), false));
            byte[] file;
            using (var stream = new MemoryStream())
            {
                FileFactory.CreateWriter(data).Save(stream);
                file = stream.ToArray();
            }
            var metadata = new FipMetadata { FileName = "connector.cmax2" };

            Dictionary<string, byte[]> artifacts;
            using (var aggregator = new ArtifactsAggregator(new FipFileBuilder(file, metadata.AsDictionary())))
            {
                artifacts = aggregator.Artifacts;
            }

            var summary = new XmlDocument();
            using (var stream = new MemoryStream(artifacts["connector_summary.xml"]))
            {
                summary.Load(stream);
            }
            Assert.Contains("connector_0.cmax2", summary.OuterXml);
            Assert.Contains("connector_1.cmax2", summary.OuterXml);
            foreach (string split in new[] { "connector_0.cmax2", "connector_1.cmax2" })
            {
                using (var stream = new MemoryStream(artifacts[split]))
                {
                    Assert.IsType<CmaxV2Measure>(Assert.Single(FileFactory.CreateReader(stream).Read().Measures));
                }
            }
        }

        [Fact]
        public void AnAfternoonTestDateKeepsItsHourInTheSummary()
        {
            Assert.Equal("2024/05/06;14:05:00",
                         Ralsanex.Mxp.Module.Common.Summary.TestInfoData.GetTestDate(new System.DateTime(2024, 5, 6, 14, 5, 0), new FipMetadata()));
        }

        [Fact]
        public void MeasuresHandedInExportTheirCaptureImages()
        {
            var data = new OpticalData();
            data.Measures.Add(new CmaxV2Measure(new Bitmap(64, 48), false));
            data.Measures.Add(new CmaxV2Measure(new Bitmap(64, 48), false));

            using (var builder = new FipFileBuilder(data, new FipMetadata { FileName = "connector.cmax2" }.AsDictionary()))
            {
                Assert.Equal(new[] { "connector_cmax2_Capture_1.png", "connector_cmax2_Capture_2.png" },
                             builder.MeasureImages.ConvertAll(image => image.FileName).ToArray());
            }
        }
    }
}
