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

        /// <summary>
        /// The link's statuses the online report writes: the trial file (800 m) with its thresholds on, a 0.5 km minimum
        /// length and a 40 dB minimum ORL, its ORL set to 20 dB at each wavelength: the length within its limit (207's
        /// ExceedThresholdWarning) is written passed, the ORL past it (ExceedThresholdFail) failed.
        /// </summary>
        [Fact]
        public void ALinkLengthWithinItsLimitIsWrittenPassedAndAnOrlPastItFailed()
        {
            Ralsanex.Olm.OlmData data = Ralsanex.Olm.OlmStorage.Load(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"));
            data.OlmMeasures[0].Thresholds.Enabled = true;
            data.OlmMeasures[0].Thresholds.MinimumLinkLength = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = 500, Applicable = true };
            ((Ralsanex.Otdr.Threshold.BasicThreshold)data.OlmMeasures[0].Thresholds.Otdr[0]).SpanOrl = new Ralsanex.Kernos.Threshold.ThresholdValue { Fail = 40, Applicable = true };
            foreach (Ralsanex.Olm.LinkResult result in data.OlmMeasures[0].LinkResults)
            {
                result.Orl = 20;
            }
            string path = Path.Combine(Path.GetTempPath(), "mxp-iolm-" + System.Guid.NewGuid().ToString("N") + ".iolm");
            Ralsanex.Olm.OlmStorage.Save(data, path);
            byte[] file = File.ReadAllBytes(path);
            File.Delete(path);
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
            Assert.Equal("True", summary.SelectSingleNode("//result[@name='linkLengthStatus']").InnerText);
            // The file's thresholds are those of 1550 nm, its first link result.
            Assert.Equal("False", summary.SelectSingleNode("//result[@name='linkOrlStatus']").InnerText);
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

        /// <summary>
        /// Two links, the second without results (its acquisition cut short): the summary is named after the first.
        /// </summary>
        [Fact]
        public void TheSummaryOfTwoLinksIsNamedAfterTheFirstWhenTheSecondHasNoResults()
        {
            string path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm");
            Ralsanex.Olm.OlmData link = Ralsanex.Olm.OlmStorage.Load(path);
            Ralsanex.Olm.OlmData empty = Ralsanex.Olm.OlmStorage.Load(path);
            empty.OlmMeasures[0].LinkElements.Clear();
            var validator = new Ralsanex.Olm.ThresholdsValidator(link.OlmMeasures[0].Thresholds, double.NaN, link.OlmMeasures[0], true);
            var metadata = new IolmMetadata { Type = "iolm", FileName = "first.iolm", GenerateSplitMeasures = false, GenerateImage = false, GenerateSecondImage = false };

            using (var aggregator = new ArtifactsAggregator(new IolmFileBuilder(new List<Ralsanex.Olm.OlmData> { link, empty }, validator, metadata.AsDictionary(), new List<string> { "first.iolm", "second.iolm" })))
            {
                Assert.Contains("first_summary.xml", aggregator.Artifacts.Keys);
            }
        }
    }
}
