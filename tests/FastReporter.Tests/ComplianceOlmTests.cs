using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ralsanex.Compliance.OLM;
using Ralsanex.Compliance.OLM.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Xunit;
using CommonResources = Ralsanex.Compliance.Common.Properties.Resources;

namespace FastReporter.Tests
{
    /// <summary>
    /// 148 over 147: an iOLM file checked against the iOLM section of a job validation template, as the iOLM plug-in's
    /// job validator (157) writes its wavelength list.
    /// </summary>
    public class ComplianceOlmTests
    {
        [Fact]
        public void AFileMeasuredAtOtherWavelengthsThanTheTemplatesIsReported()
        {
            var template = new XmlDocument();
            template.LoadXml("<JobCompliance><iOLM>" +
                             "<WavelengthsList><Validate>True</Validate><Wavelength>1310</Wavelength><Wavelength>1550</Wavelength></WavelengthsList>" +
                             "<TestParameters><Validate>True</Validate><OptiMode><Validate>False</Validate><Value /></OptiMode>" +
                             "<ConfigurationName><Validate>False</Validate><Value /></ConfigurationName><Certification><Validate>False</Validate><Value /></Certification>" +
                             "<LaunchFiberLength><Validate>False</Validate><Value>0</Value><Tolerance>0</Tolerance></LaunchFiberLength>" +
                             "<ReceiveFiberLength><Validate>False</Validate><Value>0</Value><Tolerance>0</Tolerance></ReceiveFiberLength></TestParameters></iOLM></JobCompliance>");
            var data = new OlmData();
            data.Measures.Add(new OlmMeasurement { WavelengthsUsed = new[] { 1550e-9 } });

            var results = new OlmJobCompliance(template).Validate(data, "a.iolm", "iOLM", Unit.m, false, new List<ImageValidatorResults>(), "iOLM");

            var wavelengths = Assert.Single(results.Where(r => r.Parameter == CommonResources.ResourceManager.GetString("Wavelength")));
            Assert.Equal("1310 nm;1550 nm", wavelengths.ExpectedValue);
            Assert.Equal("1550 nm", wavelengths.ActualValue);
            Assert.Equal(CommonResources.ResourceManager.GetString("TEST_PARAMETERS"), wavelengths.FailedTopic);
        }

        /// <summary>
        /// The pass/fail verdict check of the iOLM trial file (800 m, 1.342 dB at 1550 nm) past its 1550 nm limits of link loss
        /// (1.0 dB), length (500 m), ORL (40 dB, 30 dB measured) and section attenuation (0.2 dB/km, 0.35 dB/km before the
        /// splice): 207's validator gives each link value past its limit as ExceedThresholdFail, a section as Fail; each is listed.
        /// </summary>
        [Fact]
        public void ALinkAndASectionPastTheirLimitsAreListed()
        {
            var template = new XmlDocument();
            template.LoadXml("<JobCompliance><iOLM><Verdict><Validate>True</Validate></Verdict></iOLM></JobCompliance>");
            OlmData data = OlmStorage.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "link.iolm"));
            OlmMeasurement measurement = data.OlmMeasures[0];
            var limits = (BasicThreshold)measurement.Thresholds.Otdr[0];
            limits.MaximumSpanLoss = new ThresholdValue { Fail = 1.0, Applicable = true };
            limits.MaximumSpanLength = new ThresholdValue { Fail = 500, Applicable = true };
            limits.SpanOrl = new ThresholdValue { Fail = 40, Applicable = true };
            limits.FiberSectionAttenuation = new ThresholdValue { Fail = 0.0002, Applicable = true };
            measurement.LinkResults[0].Orl = 30;
            measurement.LinkElements[1].PhysicalEvents[0].PreviousFiberSection = new FiberSection { Attenuation = 0.00035 };

            List<string> listed = new OlmJobCompliance(template).Validate(data, "link.iolm", "iOLM", Unit.m, false, new List<ImageValidatorResults>(), "iOLM")
                .Select(result => result.Parameter).ToList();

            Assert.Contains(Resources.MaximumLinkLoss + " (1550 nm)", listed);
            Assert.Contains(Resources.MaximumLinkLength, listed);
            Assert.Contains(Resources.MaximumLinkORL + " (1550 nm)", listed);
            Assert.Contains(listed, parameter => parameter.EndsWith(Resources.FiberSectionAttenuation + " (1550 nm)"));
        }

        /// <summary>
        /// Two macrobends found inside one element of the link, between its start and end markers, are both listed.
        /// </summary>
        [Fact]
        public void EveryMacrobendInsideOneElementIsListed()
        {
            var template = new XmlDocument();
            template.LoadXml("<JobCompliance><iOLM><WavelengthsList><Validate>False</Validate><Wavelength>1550</Wavelength></WavelengthsList>" +
                             "<Macrobend><Validate>True</Validate></Macrobend></iOLM></JobCompliance>");
            var measurement = new OlmMeasurement { WavelengthsUsed = new[] { 1550e-9 } };
            var bends = new LinkElement();
            bends.SubLinkElements.Add(new SubLinkElement { Type = LinkElementType.Macrobend });
            bends.SubLinkElements.Add(new SubLinkElement { Type = LinkElementType.Macrobend });
            measurement.LinkElements.Add(new LinkElement { Status = LinkElementStatus.LinkStart });
            measurement.LinkElements.Add(bends);
            measurement.LinkElements.Add(new LinkElement { Status = LinkElementStatus.LinkEnd });
            var data = new OlmData();
            data.Measures.Add(measurement);

            var results = new OlmJobCompliance(template).Validate(data, "a.iolm", "iOLM", Unit.m, false, new List<ImageValidatorResults>(), "iOLM");

            Assert.Equal(2, results.Count(result => result.Parameter == Resources.Macrobend));
        }
    }
}
