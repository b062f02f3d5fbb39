/*
 * Checks iOLM measurement files against an XML compliance template and can correct the fields that
 * fail. The constructor builds the base compliance state and an OlmComplianceTemplate from one
 * XmlDocument, and each template section carries a ToValidate switch that Validate reads in turn.
 * Validate takes one file's OlmData through identification, equipment, file-naming, wavelength,
 * test-parameter, test-setting, link, threshold, element, macrobend and pass/fail checks,
 * appending every finding to a single list. Most checks after the wavelength step run only when
 * the template and the file share a wavelength. Other entry points compare files with each other
 * for duplicates, and AutoCorrect routes earlier findings back to correctors by their FailedTopic.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.OLM.Properties;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Convert = Ralsanex.Kernos.Convert;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// Most helpers look at the first measure only, taking the first unidirectional measure when
    /// the file has one and otherwise the first bidirectional one; a file with neither yields no
    /// findings from those helpers.
    /// </summary>
    public class OlmJobCompliance : JobCompliance
    {
        /// <summary>
        /// Parsed once in the constructor and only read afterwards; every validator and corrector
        /// below takes its section from this object.
        /// </summary>
        private readonly OlmComplianceTemplate olmComplianceTemplate;

        /// <summary>
        /// The base class receives the same document, so its state and olmComplianceTemplate both
        /// come from one XML source.
        /// </summary>
        public OlmJobCompliance(XmlDocument xmlDocument) : base(xmlDocument)
        {
            olmComplianceTemplate = new OlmComplianceTemplate(xmlDocument);
        }

        /// <summary>
        /// Validates file data value with xml template
        /// </summary>
        public List<ValidatorResults> Validate(OlmData fileData, string fileName, string fileType, Unit distanceUnit,
            bool shouldDateInUtc, List<ImageValidatorResults> imageResults, string measurementType)
        {
            // Results accumulate in call order, so identification findings come first in the
            // returned list and pass/fail verdict findings come last.
            var olmValidatorResults = new List<ValidatorResults>();

            // Validates Identification Fields.
            ValidateIdentificationFields(fileData, fileName, fileType, olmValidatorResults);

            // Validates Equipment fields.
            TestEquipmentInformationValidator.Validate(olmComplianceTemplate.TestEquipmentTemplate, fileData, fileName,
                fileType, ResourceManager, olmValidatorResults, shouldDateInUtc);

            // The file name is checked against the first measure; unidirectional files supply
            // wavelengths read from the file, while bidirectional files supply the template's
            // semicolon-separated list instead.
            if (olmComplianceTemplate.FileNaming.ToValidate)
            {
                // A missing template list becomes an empty string, so the bidirectional naming
                // check never receives null.
                var wavelenghtsAsSemiColonSeperatedStringFromTemplate =
                    olmComplianceTemplate.WavelengthsTemplate.SemiColonSeperatedWavelengthList != null ? olmComplianceTemplate.WavelengthsTemplate.SemiColonSeperatedWavelengthList : string.Empty;

                var wavelengthList = new List<string>();
                if (fileData.OlmMeasures.Count > 0)
                {
                    // Holds only the first wavelength, converted from metres to nanometres and
                    // rounded to a whole number; 1.55e-6 m gives "1550". It stays empty when the
                    // measure reports no wavelengths.
                    var wavelengthInString = string.Empty;
                    if (fileData.OlmMeasures[0].WavelengthsUsed != null &&
                        fileData.OlmMeasures[0].WavelengthsUsed.Length > 0)
                    {
                        var wavelength = Convert.ToUnit(fileData.OlmMeasures[0].WavelengthsUsed[0], Unit.m,
                            Unit.nm);
                        wavelengthInString = wavelength.ToString("F0");
                        // Coherent traces keep three decimals per wavelength, so 1550.12 nm
                        // becomes "1550.120", while other traces are rounded to whole nanometres,
                        // so the same value becomes "1550".
                        if (fileData.OlmMeasures[0].OtdrTraceType == OtdrTraceType.Coherent)
                        {
                            foreach (var wavelengths in fileData.OlmMeasures[0].WavelengthsUsed)
                            {
                                wavelength = Convert.ToUnit(wavelengths, Unit.m, Unit.nm);
                                var stringWavelength = wavelength.ToString("F3");
                                wavelengthList.Add(stringWavelength);
                            }
                        }
                        else
                        {
                            foreach (var wavelengths in fileData.OlmMeasures[0].WavelengthsUsed)
                            {
                                wavelength = Convert.ToUnit(wavelengths, Unit.m, Unit.nm);
                                var stringWavelength = wavelength.ToString("F0");
                                wavelengthList.Add(stringWavelength);
                            }
                        }
                    }

                    // The leading wavelength and the full list are passed separately, with false
                    // here, whereas the bidirectional branch below passes true and a null list.
                    var fileNamingResult = FileNamingValidator.Validate(fileData.OlmMeasures[0],
                        olmComplianceTemplate.FileNaming, fileName, "iOLM", wavelengthInString,
                        false, wavelengthList);
                    if (fileNamingResult.Count > 0)
                    {
                        olmValidatorResults.AddRange(fileNamingResult);
                    }
                }
                else if (fileData.OlmBidirectionalMeasures.Count > 0)
                {
                    // Bidirectional files send the template's wavelength string and no list, so
                    // their name is checked against the configured wavelengths rather than the
                    // measured ones.
                    var fileNamingResult = FileNamingValidator.Validate(fileData.OlmBidirectionalMeasures[0],
                        olmComplianceTemplate.FileNaming, fileName, "iOLM", wavelenghtsAsSemiColonSeperatedStringFromTemplate,
                        true, null);
                    if (fileNamingResult.Count > 0)
                    {
                        olmValidatorResults.AddRange(fileNamingResult);
                    }
                }
            }


            // The wavelength comparison reads the first entry of Measures, and for a bidirectional
            // measure only its A-to-B direction. When Measures is empty or holds another type,
            // this stays null and the file side becomes an empty string.
            OlmMeasurement olmMeasurement = null;

            if (fileData.Measures.Count > 0)
            {
                var measurement = fileData.Measures[0];

                if (measurement is OlmBidirectionalMeasurement)
                {
                    olmMeasurement = (measurement as OlmBidirectionalMeasurement).MeasurementAB;
                }
                else if (measurement is OlmMeasurement)
                {
                    olmMeasurement = measurement as OlmMeasurement;
                }
            }

            // Both sides are rendered in the same "value nm" form joined by semicolons, so the two
            // strings can be compared directly.
            var wavelengthPresentInTemplate =
                GetWavelengthPresentInTemplate(olmComplianceTemplate.WavelengthsTemplate.Wavelenghts);
            var wavelengthPresentInFile = GetWavelengthPresentInFile(olmMeasurement);

            // True when at least one entry appears on both sides, not only when the lists match:
            // template "1310 nm;1550 nm" against file "1550 nm;1625 nm" shares "1550 nm" and gives
            // true. Empty entries are ignored, so an empty template or a null measurement always
            // gives false and skips the gated checks below.
            var isWavelengthEqual = wavelengthPresentInTemplate.Split(';')
                .Intersect(wavelengthPresentInFile.Split(';')).Any(w => !string.IsNullOrEmpty(w));

            if (olmComplianceTemplate.TestParametersTemplate.ToValidate)
            {
                if (olmComplianceTemplate.WavelengthsTemplate.ToValidate)
                {
                    var olmWavelengthValidatorResults = new List<ValidatorResults>();
                    // The exact string comparison inside can report a mismatch even when
                    // isWavelengthEqual is true, for example when the file holds only a subset or
                    // uses a different order.
                    var wavelengthValidatorResults = ValidateWavelengths(wavelengthPresentInTemplate,
                        wavelengthPresentInFile, fileName);
                    if (wavelengthValidatorResults != null)
                    {
                        olmWavelengthValidatorResults.Add(wavelengthValidatorResults);
                    }

                    if (olmWavelengthValidatorResults.Count > 0)
                    {
                        olmValidatorResults.AddRange(olmWavelengthValidatorResults);
                    }
                }

                // Test parameter fields are compared only when a wavelength is shared, so a file
                // measured at entirely different wavelengths reports just the wavelength mismatch
                // under this topic.
                if (isWavelengthEqual)
                {
                    ValidateTestParametersFields(fileData, fileName, fileType, olmValidatorResults, distanceUnit);
                }
            }

            // Test settings, link definition, thresholds, elements and macrobend are all skipped
            // when no wavelength is shared.
            if (isWavelengthEqual)
            {
                if (olmComplianceTemplate.TestSettingsTemplate.ToValidate)
                {
                    // Wavelenghts[0] is the template's first wavelength. It exists here because
                    // isWavelengthEqual can only be true when the template list is non-empty.
                    var testSettingResults = OlmTestSettingValidator.Validate(olmComplianceTemplate.TestSettingsTemplate,
                                    fileData, fileName, fileType,
                                    olmComplianceTemplate.WavelengthsTemplate.Wavelenghts[0], ResourceManager);

                    if (testSettingResults.Count > 0)
                    {
                        olmValidatorResults.AddRange(testSettingResults);
                    }
                }

                if (olmComplianceTemplate.LinkDefinitionTemplate.ToValidate)
                {
                    var linkDefinitionValidatorResults = OlmLinkDefinitionValidator.Validate(
                        olmComplianceTemplate.LinkDefinitionTemplate, fileData, fileName, fileType, ResourceManager,
                        imageResults, measurementType);
                    if (linkDefinitionValidatorResults.Count > 0)
                    {
                        olmValidatorResults.AddRange(linkDefinitionValidatorResults);
                    }
                }

                if (olmComplianceTemplate.ThresholdsTemplate.ToValidate)
                {
                    // The whole template object is passed here rather than only
                    // ThresholdsTemplate.
                    var olmTHresholdsValidatorResults = OlmThresholdValidator.Validate(olmComplianceTemplate, fileData,
                        fileName, fileType, true, distanceUnit);
                    if (olmTHresholdsValidatorResults.Count > 0)
                    {
                        olmValidatorResults.AddRange(olmTHresholdsValidatorResults);
                    }
                }

                if (olmComplianceTemplate.ElementTemplate.ToValidate)
                {
                    ValidateEventFields(fileData, fileName, fileType, olmValidatorResults);
                }

                if (olmComplianceTemplate.MacrobendTemplate.ToValidate)
                {
                    ValidateMacrobend(fileData, fileName, fileType, olmValidatorResults);
                }
            }

            // Pass/fail verdicts are checked whatever the wavelength outcome, because this block
            // sits outside the isWavelengthEqual gate.
            if (olmComplianceTemplate.PassFailVerdictTemplate.ToValidate)
            {
                ValidatePassFailVerdictFields(fileData, fileName, fileType, olmValidatorResults, distanceUnit);
            }

            return olmValidatorResults;
        }

        /// <summary>
        /// Validates Macrobend.
        /// </summary>
        private void ValidateMacrobend(OlmData fileData, string fileName, string fileType,
            List<ValidatorResults> olmValidatorResults)
        {
            // The unidirectional list takes precedence, and a bidirectional measure is checked
            // only when no unidirectional one exists; only the first measure of either list is
            // passed on.
            if (fileData.OlmMeasures.Count > 0)
            {
                var validatorResults =
                    MacrobendValidator.Validate(olmComplianceTemplate, fileData.OlmMeasures[0], fileName, fileType);
                if (validatorResults.Count > 0)
                {
                    olmValidatorResults.AddRange(validatorResults);
                }
            }
            else if (fileData.OlmBidirectionalMeasures.Count > 0)
            {
                var validatorResults =
                    MacrobendValidator.Validate(olmComplianceTemplate, fileData.OlmBidirectionalMeasures[0],
                        fileName, fileType);
                if (validatorResults.Count > 0)
                {
                    olmValidatorResults.AddRange(validatorResults);
                }
            }
        }

        /// <summary>
        /// Validates Table Wavelength.
        /// </summary>
        private ValidatorResults ValidateWavelengths(string wavelengthPresentInTemplate, string wavelengthPresentInFile, string fileName)
        {
            // Returns null when the strings match, which the caller treats as no finding;
            // otherwise the file string is reported as the actual value against the template
            // string.
            ValidatorResults templateValidatorResults = null;

            string actualValue = null;

            // The comparison is ordinal and order-sensitive: "1310 nm;1550 nm" against "1550
            // nm;1310 nm" fails, and so does an empty file string against any non-empty template.
            if (wavelengthPresentInTemplate != wavelengthPresentInFile)
            {
                actualValue = wavelengthPresentInFile;
            }

            if (actualValue != null)
            {
                // Problem carries only the file name, with its directory stripped.
                templateValidatorResults = new ValidatorResults
                {
                    ExpectedValue = wavelengthPresentInTemplate,
                    ActualValue = actualValue,
                    FailedTopic = ResourceManager.GetString("TEST_PARAMETERS"),
                    Parameter = ResourceManager.GetString("Wavelength"),
                    Problem = Path.GetFileName(fileName),
                    Type = "iOLM"
                };
            }

            return templateValidatorResults;
        }

        /// <summary>
        /// Gets wavelengths as seperated string with nm from template.
        /// </summary>
        private string GetWavelengthPresentInTemplate(List<double> wavelengthList)
        {
            // Template values are printed unconverted with the default double formatting and " nm"
            // appended, so [1310, 1550] becomes "1310 nm;1550 nm". A null or empty list yields an
            // empty string.
            var wavelengths = string.Empty;
            if (wavelengthList != null && wavelengthList.Count > 0)
            {
                for (var i = 0; i < wavelengthList.Count; i++)
                {
                    wavelengths = wavelengths + wavelengthList[i] + " nm" + ';';
                }
            }

            // Removes the trailing separator left by the loop.
            wavelengths = wavelengths.Trim(';');

            return wavelengths;
        }

        /// <summary>
        /// Validate the number of wavelenghts from file and template
        /// </summary>
        private ValidatorResults ValidateNumberOfWavelengths(WavelengthsTemplate wavelenghtsTemplate,
            OlmMeasurement measurement, string fileName)
        {
            // The counts are compared as strings. A null measurement leaves the actual count
            // empty, so any template count, even "0", is reported as a mismatch.
            ValidatorResults templateValidatorResults = null;

            string actualValue = null;
            var actualWavelengthCount = string.Empty;
            var expectedWavelengthCount = wavelenghtsTemplate.Wavelenghts.Count.ToString();

            if (measurement != null)
            {
                actualWavelengthCount = measurement.WavelengthsUsed.Length.ToString();
            }

            if (!expectedWavelengthCount.Equals(actualWavelengthCount))
            {
                actualValue = actualWavelengthCount;
            }

            if (actualValue != null)
            {
                templateValidatorResults = new ValidatorResults
                {
                    ExpectedValue = expectedWavelengthCount,
                    ActualValue = actualValue,
                    FailedTopic = ResourceManager.GetString("TEST_PARAMETERS"),
                    Parameter = Resources.NumberOfWavelenghts,
                    Problem = Path.GetFileName(fileName),
                    Type = "iOLM"
                };
            }

            return templateValidatorResults;
        }

        /// <summary>
        /// Validates Test Parameter node.
        /// </summary>
        private void ValidateTestParametersFields(OlmData fileData, string fileName, string fileType,
            List<ValidatorResults> olmValidatorResults, Unit distanceUnit)
        {
            // Unlike the other helpers, this one checks every measure in Measures, so a file with
            // several measures can add several sets of findings.
            if (fileData.Measures.Count > 0)
            {
                foreach (var measurement in fileData.Measures)
                {
                    var testParameterResults = OlmTestParameterValidator.Validate(
                        olmComplianceTemplate.TestParametersTemplate, measurement, fileName, fileType, distanceUnit,
                        ResourceManager);
                    if (testParameterResults.Count > 0)
                    {
                        olmValidatorResults.AddRange(testParameterResults);
                    }
                }
            }
        }

        /// <summary>
        /// Return wavelength available in file.
        /// </summary>
        private string GetWavelengthPresentInFile(OlmMeasurement measurement)
        {
            // Wavelengths stored in metres are scaled by 10^9 and rounded to whole nanometres, so
            // 1.31e-6 becomes "1310 nm".
            var wavelengths = string.Empty;
            if (measurement != null)
            {
                if (measurement.WavelengthsUsed != null && measurement.WavelengthsUsed.Length > 0)
                {
                    // A coherent trace adds a single entry, taken from the first OTDR parameter
                    // set rather than from WavelengthsUsed, and it is rounded to whole nanometres
                    // here even though file naming keeps three decimals for coherent traces.
                    if (measurement.OtdrTraceType == OtdrTraceType.Coherent)
                    {
                        wavelengths = wavelengths +
                                      (measurement.OtdrParameters[0].Wavelength * Math.Pow(10, 9)).ToString("F0") +
                                      " nm" + ';';
                    }
                    else
                    {
                        foreach (var item in measurement.WavelengthsUsed)
                        {
                            wavelengths = wavelengths + (item * Math.Pow(10, 9)).ToString("F0") + " nm" + ';';
                        }
                    }
                }
                else
                {
                    // A measure that reports no wavelengths is given 1310 nm. A null measurement
                    // instead yields an empty string.
                    wavelengths = wavelengths + 1310.ToString() + " nm" + ';';
                }
            }

            wavelengths = wavelengths.Trim(';');
            return wavelengths;
        }

        /// <summary>
        /// Validates Identification Fields.
        /// </summary>
        private void ValidateIdentificationFields(OlmData fileData, string fileName, string fileType,
            List<ValidatorResults> olmValidatorResults)
        {
            // Identification is read from the first measure only, through the inherited Validate
            // overload, and the unidirectional list wins when both lists are populated.
            if (fileData.OlmMeasures.Count > 0)
            {
                var identificationInformationResult =
                    Validate(fileData.OlmMeasures[0], fileName, fileType, null, true);
                if (identificationInformationResult.Count > 0)
                {
                    olmValidatorResults.AddRange(identificationInformationResult);
                }
            }
            else if (fileData.OlmBidirectionalMeasures.Count > 0)
            {
                var identificationInformationResult =
                    Validate(fileData.OlmBidirectionalMeasures[0], fileName, fileType, null, true);
                if (identificationInformationResult.Count > 0)
                {
                    olmValidatorResults.AddRange(identificationInformationResult);
                }
            }
        }

        /// <summary>
        /// Validate duplicate measurement in input files.
        /// </summary>
        public List<ValidatorResults> ValidateMeasurement(List<OlmData> olmDataList)
        {
            // Each identifier is kept once, in first-seen order across all files, before the
            // inherited check receives the list together with the file count.
            var exportedList = new List<string>();
            var validatorResultsList = new List<ValidatorResults>();

            foreach (var olmData in olmDataList)
            {
                var olmListFromFile = GetFileMeasurementList(olmData);
                foreach (var filelistItem in olmListFromFile)
                {
                    if (!exportedList.Contains(filelistItem))
                    {
                        exportedList.Add(filelistItem);
                    }
                }
            }

            var validatorResults = base.ValidateMeasurement(olmDataList.Count, exportedList, "iOLM");
            if (validatorResults.Count > 0)
            {
                validatorResultsList.AddRange(validatorResults);
            }

            return validatorResultsList;
        }

        /// <summary>
        /// Return measurment list from input files
        /// </summary>
        public List<string> GetFileMeasurementList(OlmData fileData)
        {
            // Both blocks run, so in a file with both kinds of measure the bidirectional result
            // replaces the unidirectional one. A file with neither kind returns an empty list.
            var measurementList = new List<string>();
            if (fileData.OlmMeasures.Count > 0)
            {
                measurementList = CustomIdentifiersValidator.GetOlmFileMeasurementList(
                    fileData.OlmMeasures[0],
                    olmComplianceTemplate.CustomIdentifiers, null);
            }

            if (fileData.OlmBidirectionalMeasures.Count > 0)
            {
                measurementList = CustomIdentifiersValidator.GetOlmFileMeasurementList(
                    fileData.OlmBidirectionalMeasures[0],
                    olmComplianceTemplate.CustomIdentifiers, null);
            }

            return measurementList;
        }

        /// <summary>
        /// Validates Element Field.
        /// </summary>
        private void ValidateEventFields(OlmData fileData, string fileName, string fileType,
            List<ValidatorResults> olmValidatorResults)
        {
            // Elements come from the first unidirectional measure, or from the first bidirectional
            // one when there is no unidirectional measure.
            if (fileData.OlmMeasures.Count > 0)
            {
                var validatorResults = OlmElementValidator.Validate(olmComplianceTemplate, fileData.OlmMeasures[0],
                    fileName, fileType);
                if (validatorResults.Count > 0)
                {
                    olmValidatorResults.AddRange(validatorResults);
                }
            }
            else if (fileData.OlmBidirectionalMeasures.Count > 0)
            {
                var validatorResults =
                    OlmElementValidator.Validate(olmComplianceTemplate, fileData.OlmBidirectionalMeasures[0],
                        fileName, fileType);
                if (validatorResults.Count > 0)
                {
                    olmValidatorResults.AddRange(validatorResults);
                }
            }
        }

        /// <summary>
        /// Validates Pass Fail Verdict.
        /// </summary>
        private void ValidatePassFailVerdictFields(OlmData fileData, string fileName, string fileType,
            List<ValidatorResults> olmValidatorResults, Unit distanceUnit)
        {
            // Only the first measure is judged, unidirectional preferred, and distanceUnit is
            // forwarded unchanged.
            if (fileData.OlmMeasures.Count > 0)
            {
                var validatorResults = PassFailVerdictValidator.Validate(olmComplianceTemplate,
                    fileData.OlmMeasures[0], fileName, fileType, distanceUnit);
                if (validatorResults.Count > 0)
                {
                    olmValidatorResults.AddRange(validatorResults);
                }
            }
            else if (fileData.OlmBidirectionalMeasures.Count > 0)
            {
                var validatorResults = PassFailVerdictValidator.Validate(olmComplianceTemplate,
                    fileData.OlmBidirectionalMeasures[0], fileName, fileType, distanceUnit);
                if (validatorResults.Count > 0)
                {
                    olmValidatorResults.AddRange(validatorResults);
                }
            }
        }

        /// <summary>
        /// Validates duplicate measurement in input files.
        /// </summary>
        public List<ValidatorResults> ValidateDuplicateMeasurement(Dictionary<string, OlmData> olmDataDictionary, Dictionary<Guid, string> dictionaryBackup)
        {
            var duplicateMeasurements = new List<ValidatorResults>();
            // Returns an empty list when the template turns duplicate checking off.
            if (olmComplianceTemplate.ToValidateDuplicateMeasurement)
            {
                var duplicateGuidMeasurementDictionary = new Dictionary<string, Measure>();
                // Every ordered pair of distinct keys is visited, so n files need up to n·(n−1)
                // comparisons; three files give six.
                foreach (var outerKey in olmDataDictionary.Keys)
                {
                    foreach (var innerKey in olmDataDictionary.Keys)
                    {
                        if (!outerKey.Equals(innerKey))
                        {
                            var olmData = olmDataDictionary[outerKey];
                            var otherFileData = olmDataDictionary[innerKey];
                            
                            Measure olmFileMeasurement;
                            
                            // Only the first measure of each file is compared, and only between
                            // files of the same kind, so a file with only unidirectional measures
                            // is never matched against one with only bidirectional measures.
                            if (olmData.OlmMeasures.Count > 0 && otherFileData.OlmMeasures.Count > 0)
                            {
                                olmFileMeasurement = olmData.OlmMeasures.FirstOrDefault();
                                if (Equals(olmFileMeasurement, otherFileData.OlmMeasures.FirstOrDefault(), false))
                                {
                                    // The break ends the inner loop at the first partner, so each
                                    // outer key is added at most once and Add never meets an
                                    // existing key. The partner is recorded on its own outer pass,
                                    // so files A and B with matching unidirectional measures both
                                    // appear.
                                    duplicateGuidMeasurementDictionary.Add(outerKey, olmFileMeasurement);
                                    break;
                                }
                            }
                            else if (olmData.OlmBidirectionalMeasures.Count > 0 && otherFileData.OlmBidirectionalMeasures.Count > 0)
                            {
                                olmFileMeasurement = olmData.OlmBidirectionalMeasures.FirstOrDefault();
                                if (Equals(olmFileMeasurement, otherFileData.OlmBidirectionalMeasures.FirstOrDefault(), true))
                                {
                                    duplicateGuidMeasurementDictionary.Add(outerKey, olmFileMeasurement);
                                    break;
                                }
                            }
                        }
                    }
                }

                if (duplicateGuidMeasurementDictionary.Count > 0)
                {
                    foreach (var guidKey in duplicateGuidMeasurementDictionary.Keys)
                    {
                        string key;
                        // Keys may be GUID strings. When one parses and dictionaryBackup holds it,
                        // the mapped path is reported; otherwise the key itself is used as the
                        // path.
                        if (Guid.TryParse(guidKey, out var guid) && dictionaryBackup.Keys.Contains(guid))
                        {
                            key = dictionaryBackup[guid];
                        }
                        else
                        {
                            key = guidKey;
                        }

                        // The serial string and the bare file name go into the report, and the
                        // last argument is passed as an empty string.
                        var unitInformationString = GetSerialNumber(duplicateGuidMeasurementDictionary[guidKey]);
                        duplicateMeasurements.Add(GetValidateResultForDuplicateMeasurement(
                            duplicateGuidMeasurementDictionary[guidKey], Path.GetFileName(key),
                            unitInformationString, ""));
                    }
                }
            }

            return duplicateMeasurements;
        }

        /// <summary>
        /// Gets serial Number from Unit in string
        /// </summary>
        private string GetSerialNumber(Measure measurement)
        {
            // A unidirectional measure yields its A unit's serial number, or an empty string when
            // it has no A unit.
            if (measurement is OlmMeasurement)
            {
                if (measurement.UnitA != null)
                {
                    return measurement.UnitA.SerialNumber;
                }
            }
            else if (measurement is OlmBidirectionalMeasurement)
            {
                // Each direction is resolved by calling this method again, and the results are
                // joined with "; " when both are non-empty, as in "SN1; SN2". A single serial
                // appears alone, and a null direction adds nothing because it matches neither type
                // check.
                var stringBuilder = new StringBuilder();
                var olmMeasurementAb = (measurement as OlmBidirectionalMeasurement).MeasurementAB;
                var olmMeasurementBa = (measurement as OlmBidirectionalMeasurement).MeasurementBA;

                var measurementAbSerialNumber = GetSerialNumber(olmMeasurementAb);
                var measurementBaSerialNumber = GetSerialNumber(olmMeasurementBa);

                if (!string.IsNullOrEmpty(measurementAbSerialNumber))
                {
                    stringBuilder.Append(measurementAbSerialNumber);
                }

                if (!string.IsNullOrEmpty(measurementBaSerialNumber))
                {
                    if (!string.IsNullOrEmpty(measurementAbSerialNumber))
                    {
                        stringBuilder.Append(";");
                        stringBuilder.Append(" ");
                    }

                    stringBuilder.Append(measurementBaSerialNumber);
                }

                return stringBuilder.ToString();
            }

            // Any other measure type yields an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Measurement Equality check based on DateTime and Unit information in string format.
        /// </summary>
        private bool Equals(Measure measurement, Measure measurementToCompare, bool isBdr)
        {
            // Bidirectional measures match when their measurement-level DateTime is equal and the
            // A units of both directions are equal as UnitInformation objects. A first measure
            // whose A-to-B unit is missing or not a UnitInformation never matches.
            if (isBdr)
            {
                var equipmentInformationA =
                    (measurement as OlmBidirectionalMeasurement)?.MeasurementAB.UnitA as UnitInformation;
                var equipmentInformationB =
                    (measurementToCompare as OlmBidirectionalMeasurement)?.MeasurementAB.UnitA as UnitInformation;

                var equipmentInformationC =
                    (measurement as OlmBidirectionalMeasurement)?.MeasurementBA.UnitA as UnitInformation;
                var equipmentInformationD =
                    (measurementToCompare as OlmBidirectionalMeasurement)?.MeasurementBA.UnitA as UnitInformation;
                // Only the first measurement's A-to-B unit is null-checked. The B-to-A units are
                // compared with a null-tolerant equality.
                if (equipmentInformationA != null)
                {
                    return measurement.DateTime.Equals(measurementToCompare.DateTime) &&
                           equipmentInformationA.Equals(equipmentInformationB) && object.Equals(equipmentInformationC, equipmentInformationD);
                }

                return false;
            }
            else
            {
                // When both sides have A units, they must share DateTime and serial number, and
                // both units must be UnitInformation; a unit of any other type makes the pair
                // unequal.
                if (measurement.UnitA != null && measurementToCompare.UnitA != null)
                {
                    var equipmentInformationA = measurement.UnitA as UnitInformation;
                    var equipmentInformationB = measurementToCompare.UnitA as UnitInformation;
                    return measurement.DateTime.Equals(measurementToCompare.DateTime) && equipmentInformationA != null &&
                           equipmentInformationB != null && equipmentInformationA.SerialNumber
                               .Equals(equipmentInformationB.SerialNumber);
                }

                // When neither side has an A unit, DateTime alone decides. When exactly one side
                // has one, the pair is never equal.
                if (measurement.UnitA == null && measurementToCompare.UnitA == null)
                {
                    return measurement.DateTime.Equals(measurementToCompare.DateTime);
                }
            }


            return false;
        }

        /// <summary>
        /// Corrects the failed fields of the file data
        /// </summary>
        public void AutoCorrect(List<ValidatorResults> results, List<ImageValidatorResults> imageResults,
            OlmData olmData, int fileIndex)
        {
            // Identification fields are corrected first; each remaining corrector receives only
            // the results whose FailedTopic matches its section.
            AutoCorrectIdentificationFields(results, olmData, fileIndex);

            // This filter catches only results whose FailedTopic equals the "Direction" resource
            // string looked up through ResourceManager.
            var equipmentResults = results.Where(r => r.FailedTopic == ResourceManager.GetString("Direction")).ToList();
            TestEquipmentInformationCorrector.AutoCorrect(equipmentResults, olmData, ResourceManager);

            var testSettingResults = results.Where(r => r.FailedTopic == ResourceManager.GetString("TEST_SETTINGS")).ToList();
            OlmTestSettingCorrector.AutoCorrect(testSettingResults, olmData);

            var linkDefinitionResult = results.Where(r => r.FailedTopic == Resources.LINK_DEFINITION).ToList();
            OlmLinkDefinitionCorrector.AutoCorrect(linkDefinitionResult, olmData);

            var customElementResults = results.Where(r => r.FailedTopic == Resources.Custom_Element).ToList();
            // Image findings go only to the custom element corrector; no other corrector sees
            // imageResults.
            var imageElementResults = imageResults.Where(r => r.FailedTopic == Resources.Custom_Element).ToList();
            CustomElementCorrector.AutoCorrect(customElementResults, imageElementResults, olmData,
                olmComplianceTemplate);

            // The four threshold-related topics are gathered so that a single corrector handles
            // them, using the template's threshold section.
            var thresholdTopics = new List<string>
            {
                Resources.Thresholds, Resources.LinkThresholds, Resources.Standard, Resources.ElementThresholds
            };
            var thresholdResults = results.Where(r => thresholdTopics.Contains(r.FailedTopic)).ToList();
            OlmThresholdCorrector.AutoCorrect(thresholdResults, olmData, olmComplianceTemplate.ThresholdsTemplate);
        }

        /// <summary>
        /// Corrects measurment level identificationfor fields 
        /// </summary>
        private void AutoCorrectIdentificationFields(List<ValidatorResults> results, OlmData olmData,
            int fileIndex)
        {
            // Unlike validation, correction visits every measure of the chosen list rather than
            // only the first. Bidirectional measures are corrected only when the unidirectional
            // list is empty, and fileIndex is passed unchanged to the inherited AutoCorrect
            // overload.
            if (olmData.OlmMeasures.Count > 0)
            {
                foreach (var olmMeasurement in olmData.OlmMeasures)
                {
                    AutoCorrect(results, fileIndex, olmMeasurement);
                }
            }
            else if (olmData.OlmBidirectionalMeasures.Count > 0)
            {
                foreach (var olmBidirectionalMeasurement in olmData.OlmBidirectionalMeasures)
                {
                    AutoCorrect(results, fileIndex, olmBidirectionalMeasurement);
                }
            }
        }
    }
}
