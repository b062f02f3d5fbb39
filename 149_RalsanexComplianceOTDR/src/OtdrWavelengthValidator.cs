/*
 * Checks the wavelength list found in an OTDR file against the semicolon-separated list a template
 * expects, and turns a mismatch into a report entry. Validate wraps the single check done by
 * ValidateInformation in a list. Callers therefore get either an empty list or exactly one entry.
 * ValidateInformation returns null when the template turns validation off or when nothing differs.
 */
namespace Ralsanex.Compliance.OTDR
{
    using System.Collections.Generic;
    using System.IO;
    using System.Resources;

    using Ralsanex.Compliance.Common;

    internal class OtdrWavelengthValidator
    {
        public static List<ValidatorResults> Validate(WavelengthsTemplate template, string wavelengths,
            string fileName, string fileType, ResourceManager resourceManager, string realWavelength = null)
        {
            var results = new List<ValidatorResults>();

            var validatorResults = ValidateInformation(OtdrParam.Wavelength, template, wavelengths, fileName,
                fileType, resourceManager, realWavelength);

            if (validatorResults != null)
            {
                results.Add(validatorResults);
            }

            return results;
        }

        /// <summary>
        /// Enum represent all of the OTDR parameter.
        /// </summary>
        private enum OtdrParam
        {
            Wavelength
        }

        #region Privates

        /// <summary>
        /// Validate information
        /// </summary>
        private static ValidatorResults ValidateInformation(OtdrParam parameterenum, WavelengthsTemplate template,
            string wavelengths, string fileName, string fileType, ResourceManager resourceManager, string realWavelength = null)
        {
            ValidatorResults validatorResults = null;

            if (!template.ToValidate)
            {
                return null;
            }

            string actual = null;
            string expected = template.SemiColonSeparatedWavelengthList;

            var parameterToCompare = resourceManager.GetString("Wavelength");


            // An empty wavelength text is never reported. When realWavelength is given, it
            // replaces wavelengths as the reported value and must itself differ from the expected
            // list. For example, expected "1310;1550" with wavelengths "1310" and realWavelength
            // "1310;1550" yields no entry, while the same input with realWavelength null reports
            // "1310".
            if (wavelengths != string.Empty && expected != wavelengths)
            {
                if (realWavelength != null)
                {
                    if (expected != realWavelength)
                    {
                        actual = realWavelength;
                    }
                }
                else
                {
                    actual = wavelengths;
                }
            }

            if (actual != null)
            {
                // The entry names only the file, not its path, and records the localized
                // wavelength label as the failing parameter.
                validatorResults = new ValidatorResults
                {
                    ActualValue = actual,
                    ExpectedValue = expected,
                    FailedTopic = resourceManager.GetString("TEST_PARAMETERS"),
                    Parameter = parameterToCompare,
                    Type = "OTDR",
                    Problem = Path.GetFileName(fileName)
                };
            }

            return validatorResults;
        }


        #endregion
    }
}
