using System.Collections.Generic;
using System.IO;
using System.Xml;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Mxp.Module.Common;
using Ralsanex.Mxp.Module.Otdr;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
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
            Dictionary<string, byte[]> artifacts = Export(Otdr.Tests.TraceFactory.Measurement());

            XmlDocument summary = Summary(artifacts);
            Assert.Contains("1550", summary.OuterXml);
            Assert.Contains(artifacts.Keys, name => name.StartsWith("link_trc") && name.EndsWith(".png"));
        }

        /// <summary>
        /// The summary grades the trace on its thresholds as the OTDR Summary does: 216's Out and Good reach 201's
        /// status as False and True (span loss past 1.0 dB, span ORL above 15 dB, the sections within 0.5 dB/km),
        /// Unknown where no limit applies (span length).
        /// </summary>
        [Fact]
        public void AnOtdrFilesSummaryGradesItsResultsOnItsThresholds()
        {
            OtdrData data = Otdr.Tests.TraceFactory.Measurement();
            data.SinglePulseTraces[0].Thresholds = new BasicThreshold
            {
                Wavelength = 1550e-9,
                SpanLoss = new ThresholdValue { Applicable = true, Fail = 1.0 },
                SpanOrl = new ThresholdValue { Applicable = true, Fail = 15 },
                FiberSectionAttenuation = new ThresholdValue { Applicable = true, Fail = 0.5e-3 }
            };

            XmlDocument summary = Summary(Export(data));

            Assert.Equal("False", Status(summary, "spanLossStatus"));
            Assert.Equal("True", Status(summary, "spanOrlStatus"));
            Assert.Equal("Unknown", Status(summary, "spanLengthStatus"));
            Assert.Equal("False", Status(summary, "globalStatus"));
            Assert.Equal("True", Status(summary, "attenuationStatus"));
        }

        /// <summary>
        /// A power meter reading kept with the trace, above its maximum power threshold, reads False in the summary (one
        /// that keeps the power readings with the trace, not split from it).
        /// </summary>
        [Fact]
        public void APowerReadingAboveItsMaximumFailsInTheSummary()
        {
            OtdrData data = Otdr.Tests.TraceFactory.Measurement();
            var limits = new BasicPMThresholdCollection();
            limits.Add(new BasicPMThreshold { Wavelength = 1550e-9, MinimumPower = new ThresholdValue(), MaximumPower = new ThresholdValue { Applicable = true, Fail = 1e-5 } });
            var reading = new PMMeasure { DetectorType = DetectorType.InGaAs, Thresholds = new BasicPMThresholdGroup { Elements = limits } };
            reading.Measures.Add(new PMMeasureData { Wavelength = 1550e-9, Power = new PMMeasureValue { Value = 1e-4 } });
            data.PMMeasures.Add(reading);

            Assert.Equal("False", Status(Summary(Export(data, new OtdrMetadata { FileName = "link.trc", GenerateSplitMeasures = false })), "powerAbsoluteStatus"));
        }

        private static Dictionary<string, byte[]> Export(OtdrData data)
        {
            return Export(data, new OtdrMetadata { FileName = "link.trc" });
        }

        private static Dictionary<string, byte[]> Export(OtdrData data, OtdrMetadata metadata)
        {
            string path = Path.Combine(Path.GetTempPath(), "mxp-otdr-" + System.Guid.NewGuid().ToString("N") + ".trc");
            byte[] file;
            try
            {
                new FileConverter().Save(data, path);
                file = File.ReadAllBytes(path);
            }
            finally
            {
                File.Delete(path);
            }
            using (var aggregator = new ArtifactsAggregator(new OtdrFileBuilder(file, metadata.AsDictionary())))
            {
                return aggregator.Artifacts;
            }
        }

        private static XmlDocument Summary(Dictionary<string, byte[]> artifacts)
        {
            var summary = new XmlDocument();
            using (var stream = new MemoryStream(artifacts["link_summary.xml"]))
            {
                summary.Load(stream);
            }
            return summary;
        }

        private static string Status(XmlDocument summary, string name)
        {
            return summary.SelectSingleNode("//*[@name='" + name + "']").InnerText;
        }
    }
}
