using System.Linq;
using System.Xml;
using Ralsanex.Compliance.OTDR;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Xunit;
using CommonResources = Ralsanex.Compliance.Common.Properties.Resources;
using OtdrResources = Ralsanex.Compliance.OTDR.Properties.Resources;

namespace FastReporter.Tests
{
    /// <summary>
    /// 149 over 147: an OTDR file checked against the OTDR section of a job validation template, as the OTDR plug-in's
    /// job validator (152) writes it.
    /// </summary>
    public class ComplianceOtdrTests
    {
        private const string Template =
            "<JobCompliance><OTDR>" +
            "<WavelengthsList><Validate>True</Validate><SelectedWavelength>All</SelectedWavelength><Wavelength>1550</Wavelength><Wavelength>1310</Wavelength></WavelengthsList>" +
            "<TestParameters><Validate>True</Validate></TestParameters>" +
            "<Thresholds><Validate>True</Validate><IncludeSpanStart>True</IncludeSpanStart><IncludeSpanEnd>True</IncludeSpanEnd>" +
            "<Wavelength>1550<SpliceLoss Apply=\"True\" Fail=\"0.5\" Warning=\"0.3\" /><SplitterLoss Apply=\"\" Fail=\"\" Warning=\"\" /></Wavelength>" +
            "</Thresholds></OTDR></JobCompliance>";

        private static (OtdrData data, SinglePulseTrace trace) File(double wavelength, double spliceLossFail)
        {
            var trace = new SinglePulseTrace
            {
                Wavelength = wavelength,
                IncludeSpanStart = true,
                IncludeSpanEnd = true,
                Thresholds = new BasicThreshold { SpliceLoss = new ThresholdValue { Applicable = true, Fail = spliceLossFail, Warning = 0.3 } }
            };
            var data = new OtdrData();
            data.Measures.Add(trace);
            return (data, trace);
        }

        [Fact]
        public void AThresholdOtherThanTheTemplatesIsReportedAndCorrected()
        {
            var template = new XmlDocument();
            template.LoadXml(Template);
            var compliance = new OtdrJobCompliance(template);
            var (data, trace) = File(1550e-9, 0.8);

            var results = compliance.Validate(data, "a.sor", "OTDR", Unit.m);

            var fail = Assert.Single(results.Where(r => r.FailedTopic == OtdrResources.Thresholds));
            Assert.Equal(OtdrResources.SpliceLoss + " - " + OtdrResources.Fail + " (1550 nm)", fail.Parameter);
            Assert.StartsWith("0.500", fail.ExpectedValue);
            Assert.StartsWith("0.800", fail.ActualValue);
            Assert.Equal(CommonResources.Correctable, fail.AutoCorrectStatus);

            compliance.AutoCorrect(results, data, 0);

            Assert.Equal(0.5, trace.Thresholds.SpliceLoss.Fail);
            Assert.Empty(compliance.Validate(data, "a.sor", "OTDR", Unit.m).Where(r => r.FailedTopic == OtdrResources.Thresholds));
        }

        [Fact]
        public void AFileWithOtherWavelengthsThanTheTemplatesIsReported()
        {
            var template = new XmlDocument();
            template.LoadXml(Template);
            var (data, _) = File(1625e-9, 0.5);

            var results = new OtdrJobCompliance(template).Validate(data, "a.sor", "OTDR", Unit.m);

            var wavelengths = Assert.Single(results.Where(r => r.Parameter == CommonResources.ResourceManager.GetString("Wavelength")));
            Assert.Equal("1310 nm;1550 nm", wavelengths.ExpectedValue);
            Assert.Equal("1625 nm", wavelengths.ActualValue);
        }
    }
}
