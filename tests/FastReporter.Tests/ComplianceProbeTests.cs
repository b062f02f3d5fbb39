using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using Ralsanex.Compliance.Probe;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Xunit;
using CommonResources = Ralsanex.Compliance.Common.Properties.Resources;

namespace FastReporter.Tests
{
    /// <summary>
    /// 150 over 147: a FIP file whose job ID differs from the job validation template's is reported, correctable, and
    /// the correction writes the template's job ID into the file's measure.
    /// </summary>
    public class ComplianceProbeTests
    {
        [Fact]
        public void AJobIdOtherThanTheTemplatesIsReportedAndCorrected()
        {
            var template = new XmlDocument();
            template.LoadXml("<JobCompliance><Identification><GeneralInformation><Validate>True</Validate>" +
                             "<JobID><Validate>True</Validate><Value>JOB-1</Value></JobID></GeneralInformation></Identification>" +
                             "<FIP /></JobCompliance>");
            var measure = new CmaxV2Measure(new Bitmap(32, 32), false);
            measure.JobInformation.Id = "JOB-2";
            var data = measure.AsOpticalData();
            var compliance = new ProbeJobCompliance(template);

            var results = compliance.Validate(data, "a.cmax2", "FIP", Unit.m, string.Empty, string.Empty);

            var jobId = Assert.Single(results.Where(r => r.Parameter == CommonResources.JobID));
            Assert.Equal("JOB-1", jobId.ExpectedValue);
            Assert.Equal("JOB-2", jobId.ActualValue);
            Assert.Equal(CommonResources.Correctable, jobId.AutoCorrectStatus);

            compliance.AutoCorrect(results, data, 0);

            Assert.Equal("JOB-1", measure.JobInformation.Id);
        }

        /// <summary>
        /// The duplicate check of the job: one MPO inspection (a measure of twelve fibers) found in two files is listed
        /// once for each file, not once per fiber.
        /// </summary>
        [Fact]
        public void AnMpoInspectionFoundInTwoFilesIsListedOncePerFile()
        {
            var template = new XmlDocument();
            template.LoadXml("<JobCompliance><General><DuplicateMeasurement>True</DuplicateMeasurement></General><FIP /></JobCompliance>");
            Func<OpticalData> inspection = () =>
            {
                var measure = new CmaxV2MultiMeasures3Images
                {
                    DateTime = new DateTime(2024, 5, 6, 7, 8, 9),
                    UnitInformationProbe = new UnitInformationProbe { SerialNumber = "P-1" }
                };
                for (int fiber = 0; fiber < 12; fiber++)
                    measure.FiberResults.Add(new FiberResult());
                return measure.AsOpticalData();
            };
            var files = new Dictionary<string, OpticalData> { { "a.cmax2", inspection() }, { "b.cmax2", inspection() } };

            var results = new ProbeJobCompliance(template).ValidateDuplicateMeasurement(files, new Dictionary<Guid, string>());

            Assert.Equal(new[] { "a.cmax2", "b.cmax2" }, results.Select(r => r.Problem).OrderBy(name => name));
            Assert.All(results, r => Assert.Equal(CommonResources.DuplicateMeasurement, r.FailedTopic));
        }
    }
}
