using System.Collections.Generic;
using System.Resources;
using System.Xml;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// Base of a measurement type's job compliance (probe, OTDR, iOLM): the template sections every type shares
    /// (identification, custom identifiers, file naming, duplicate measurements) read from the job validation template,
    /// the resource texts its results name their topics by, the check of a job's measurement count and paths against the
    /// custom identifier ranges, and the correction of a measure's identification fields.
    /// </summary>
    public class JobCompliance
    {
        private readonly ComplianceTemplate complianceTemplate;

        public JobCompliance(XmlDocument xmlDocument)
        {
            complianceTemplate = new ComplianceTemplate(xmlDocument);
        }

        public ResourceManager ResourceManager => Properties.Resources.ResourceManager;

        /// <summary>
        /// A measure's general identification and custom identifiers against the template's, for the sections the
        /// template validates (<paramref name="measureBa"/>: the B-to-A measure of a bidirectional file).
        /// </summary>
        public List<ValidatorResults> Validate(Measure measure, string fileName, string fileType, Measure measureBa, bool isOlm)
        {
            var results = new List<ValidatorResults>();
            if (complianceTemplate.GeneralIdentification.ToValidate)
            {
                results.AddRange(GeneralIdentificationValidator.Validate(complianceTemplate.GeneralIdentification, measure, fileName, fileType));
            }

            if (complianceTemplate.CustomIdentifiers.ToValidate)
            {
                results.AddRange(CustomIdentifiersValidator.Validate(complianceTemplate.CustomIdentifiers, measure, fileName, fileType, isOlm, measureBa));
            }

            return results;
        }

        /// <summary>
        /// The job's measurement count and the paths its files' identifiers make, against those the custom identifier
        /// ranges of the template expect.
        /// </summary>
        public List<ValidatorResults> ValidateMeasurement(int fileMeasurementCount, List<string> fileMeasurements, string fileType)
        {
            return CustomIdentifiersValidator.ValidateMeasurement(complianceTemplate.CustomIdentifiers, fileMeasurementCount, fileMeasurements, fileType);
        }

        /// <summary>
        /// A measurement found more than once in the job (same identifiers in several files or the same file twice):
        /// the file it is in, the instrument serial number that took it and the identifiers it repeats. Such a finding
        /// cannot be corrected.
        /// </summary>
        public ValidatorResults GetValidateResultForDuplicateMeasurement(Measure measure, string fileName, string serialNumber, string identifier = "")
        {
            string identifiers = string.IsNullOrEmpty(identifier) && measure?.CustomIDList != null
                ? string.Join(" - ", System.Linq.Enumerable.Select(measure.CustomIDList, id => id.Value))
                : identifier;
            return new ValidatorResults
            {
                Problem = fileName,
                Type = measure?.MeasureType.ToString(),
                FailedTopic = Properties.Resources.DuplicateMeasurement,
                Parameter = identifiers,
                ActualValue = serialNumber,
                ExpectedValue = string.Empty,
                AutoCorrectStatus = Properties.Resources.Uncorrectable,
            };
        }

        /// <summary>
        /// Corrects the measure's general identification and custom identifiers to the template's values, for the
        /// results that name them (only the sections the template validates have results).
        /// </summary>
        public void AutoCorrect(List<ValidatorResults> results, int fileIndex, Measure measure)
        {
            if (complianceTemplate.GeneralIdentification.ToValidate)
            {
                GeneralIdentificationCorrector.AutoCorrect(results, measure, complianceTemplate.GeneralIdentification);
            }

            if (complianceTemplate.CustomIdentifiers.ToValidate)
            {
                CustomIdentifierCorrector.AutoCorrect(results, complianceTemplate.CustomIdentifiers, fileIndex, measure);
            }
        }
    }
}
