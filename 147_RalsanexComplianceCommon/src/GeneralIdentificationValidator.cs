using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Compliance.Common.Properties;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Compliance.Common
{
    /// <summary>
    /// Checks a measure's general identification (job ID, customer, company, operators, comments) against the values a
    /// job validation template expects. Each finding names its field by the resource text that
    /// <see cref="GeneralIdentificationCorrector"/> dispatches on, so every finding can be corrected.
    /// </summary>
    public static class GeneralIdentificationValidator
    {
        public static List<ValidatorResults> Validate(GeneralIdentificationTemplate template, Measure measure, string fileName, string fileType)
        {
            var results = new List<ValidatorResults>();
            if (template == null || measure == null)
            {
                return results;
            }

            Check(results, template.JobId, measure.JobInformation?.Id, Resources.JobID, fileName, fileType);
            Check(results, template.Customer, measure.JobInformation?.CustomerName, Resources.Customer, fileName, fileType);
            Check(results, template.Company, measure.JobInformation?.CompanyName, Resources.Company, fileName, fileType);
            Check(results, template.OperatorA, measure.OperatorA, Resources.OperatorA, fileName, fileType);
            Check(results, template.OperatorB, measure.OperatorB, Resources.OperatorB, fileName, fileType);

            // Comments: an exact match compares the whole comment, otherwise the expected text must be part of it.
            CommentsComplianceInfo comments = template.Comments;
            if (comments != null && comments.ToValidate)
            {
                string expected = (comments.ExpectedValue ?? string.Empty).Trim();
                string actual = (measure.Comment ?? string.Empty).Trim();
                bool matches = comments.IsExactMatch
                    ? string.Equals(actual, expected, StringComparison.OrdinalIgnoreCase)
                    : actual.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
                if (!matches)
                {
                    results.Add(Result(Resources.Comments, actual, expected, fileName, fileType));
                }
            }

            return results;
        }

        private static void Check(List<ValidatorResults> results, ComplianceInfo<string> info, string actualValue, string parameter, string fileName, string fileType)
        {
            if (info == null || !info.ToValidate)
            {
                return;
            }

            string expected = (info.ExpectedValue ?? string.Empty).Trim();
            string actual = (actualValue ?? string.Empty).Trim();
            if (!string.Equals(actual, expected, StringComparison.OrdinalIgnoreCase))
            {
                results.Add(Result(parameter, actual, expected, fileName, fileType));
            }
        }

        private static ValidatorResults Result(string parameter, string actualValue, string expectedValue, string fileName, string fileType)
        {
            return new ValidatorResults
            {
                Problem = Path.GetFileName(fileName),
                Type = fileType == "BDR" ? "OTDR" : fileType?.Trim(),
                FailedTopic = Resources.GeneralIdentification,
                Parameter = parameter,
                ActualValue = actualValue,
                ExpectedValue = expectedValue,
                AutoCorrectStatus = Resources.Correctable,
            };
        }
    }
}
