using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ralsanex.Compliance.OLM;
using Ralsanex.Kernos;
using Ralsanex.Olm;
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
    }
}
