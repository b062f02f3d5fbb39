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

        /// <summary>
        /// The dynamic budget of 10 km at 0.35 dB/km and two splices of 0.1 dB is 3.7 dB: a span loss of 5 dB is past it
        /// and listed, one of 2 dB is within it.
        /// </summary>
        [Fact]
        public void ASpanLossPastTheDynamicBudgetIsListed()
        {
            var template = new XmlDocument();
            template.LoadXml(Template.Replace("</Thresholds>",
                "<DynamicSpanLossThreshold><Validate>True</Validate>" +
                "<WavelengthDependentItems><Wavelength Value=\"1550\"><LinkSectionAttenuation><FailValue>0.35</FailValue></LinkSectionAttenuation></Wavelength></WavelengthDependentItems>" +
                "<WavelengthIndependentItems><SpliceLoss><NoOfEvents>2</NoOfEvents><FailValue>0.1</FailValue></SpliceLoss></WavelengthIndependentItems>" +
                "</DynamicSpanLossThreshold></Thresholds>"));
            var compliance = new OtdrJobCompliance(template);
            var (data, trace) = File(1550e-9, 0.5);
            trace.SpansLength = 10000;
            trace.SpansLoss = 5;

            var listed = Assert.Single(compliance.Validate(data, "a.sor", "OTDR", Unit.m).Where(r => r.Parameter.StartsWith(OtdrResources.DynamicSpanLoss)));
            Assert.Equal("3.700 dB", listed.ExpectedValue);
            Assert.Equal("5.000 dB", listed.ActualValue);

            trace.SpansLoss = 2;
            Assert.DoesNotContain(compliance.Validate(data, "a.sor", "OTDR", Unit.m), r => r.Parameter.StartsWith(OtdrResources.DynamicSpanLoss));
        }

        /// <summary>
        /// The pass/fail verdict of an event merging two connectors judges its loss against the two connector limits summed
        /// (0.5 + 0.5 dB): 1.2 dB fails, with no splice limit in the file.
        /// </summary>
        [Fact]
        public void AMergedConnectorEventPastItsSummedLimitIsListed()
        {
            var template = new XmlDocument();
            template.LoadXml("<JobCompliance><OTDR><Verdict><Validate>True</Validate></Verdict></OTDR></JobCompliance>");
            var trace = new SinglePulseTrace
            {
                Wavelength = 1550e-9,
                SpansLength = double.NaN,
                Thresholds = new BasicThreshold { ConnectorLoss = new ThresholdValue { Applicable = true, Fail = 0.5, Warning = 0.3 } }
            };
            var merged = new PhysicalEvent { Type = EventType.Connector, Position = 1000, Loss = 1.2 };
            merged.SubEvents.Add(new SubEvent { Type = EventType.Connector, Position = 1000, Loss = 0.6 });
            merged.SubEvents.Add(new SubEvent { Type = EventType.Connector, Position = 1001, Loss = 0.6 });
            trace.EventTable.Add(merged);
            var data = new OtdrData();
            data.Measures.Add(trace);

            var failed = Assert.Single(new OtdrJobCompliance(template).Validate(data, "a.sor", "OTDR", Unit.m));
            Assert.Equal(OtdrResources.PF_EventThresholds, failed.FailedTopic);
            Assert.Equal("1.200 dB", failed.ActualValue);
            Assert.Equal("<= 1.000 dB", failed.ExpectedValue);
        }

        /// <summary>
        /// A template that checks the events modified by the user, without an expected event count, reports the file's
        /// modified event instead of stopping the validation.
        /// </summary>
        [Fact]
        public void AModifiedEventIsReportedByATemplateWithoutAnEventCount()
        {
            var template = new XmlDocument();
            template.LoadXml("<JobCompliance><OTDR><WavelengthsList><Validate>False</Validate><Wavelength>1550</Wavelength></WavelengthsList>" +
                             "<Events><Validate>True</Validate><EventsModifiedByUser>True</EventsModifiedByUser></Events></OTDR></JobCompliance>");
            var (data, trace) = File(1550e-9, 0.5);
            trace.EventTable.Add(new PhysicalEvent { Type = EventType.Splice, Position = 500, Changed = true });

            var modified = Assert.Single(new OtdrJobCompliance(template).Validate(data, "a.sor", "OTDR", Unit.m));
            Assert.Equal(OtdrResources.EventModifiedByUser + " (1550 nm)", modified.Parameter);
            Assert.Equal("1", modified.ActualValue);
        }
    }
}
