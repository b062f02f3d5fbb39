/*
 * Runs the probe-specific compliance checks on inspection files and can repair some of the
 * failures it reports. The constructor builds a ProbeComplianceTemplate from the same XML document
 * given to the base JobCompliance, and the checks below read that template's ToValidate flags to
 * decide whether they run. Validate handles one file and appends results in a fixed order: test
 * equipment, identification fields, file naming, test parameters, thresholds, then pass/fail
 * verdict. ValidateMeasurement and ValidateDuplicateMeasurement work across a batch of files.
 * AutoCorrect takes the results produced for a file and routes them by topic to the matching
 * correctors, which change the OpticalData in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Ralsanex.Compliance.Common;
using Ralsanex.Compliance.Probe.Properties;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Compliance.Probe
{
    public class ProbeJobCompliance : JobCompliance
    {
        /// <summary>
        /// Built once in the constructor and only read afterwards; every validation switch and
        /// expected value used by this class comes from it.
        /// </summary>
        private readonly ProbeComplianceTemplate probeComplianceTemplate;

        public ProbeJobCompliance(XmlDocument xmlDocument) : base(xmlDocument)
        {
            probeComplianceTemplate = new ProbeComplianceTemplate(xmlDocument);
        }

        #region Validator

        /// <summary>
        /// section for File Validation
        /// </summary>
        public List<ValidatorResults> Validate(OpticalData fileData, string fileName, string fileType, Unit distanceUnit, string configurationPath, string configurationExtention)
        {
            // Each check appends to this list in the order the checks run, so test equipment
            // failures come first and verdict failures last; an empty list means nothing failed or
            // no check was enabled.
            List<ValidatorResults> probeValidatorResults = new List<ValidatorResults>();

            // Handle Test Equipment Information
            TestEquipmentInformationValidator.Validate(probeComplianceTemplate.TestEquipmentInformationTemplate, fileData, fileName, fileType, ResourceManager, probeValidatorResults);

            // Identification checks use a chosen probe measure rather than simply Measures[0]; see
            // ValidateIdentificationFields.
            ValidateIdentificationFields(fileData, fileName, fileType, probeValidatorResults);

            if (probeComplianceTemplate.FileNaming.ToValidate)
            {
                // Passed empty, so no file letters are exempted from the naming rules.
                List<string> exemptedFileLetters = new List<string>();
                // File naming is checked only when the file has at least one measure; a file with
                // no measures yields no naming results even when naming validation is on.
                if (fileData.Measures.Count > 0)
                {
                    // Before naming is checked, the first measure's UnitA.ModelName is overwritten
                    // with the probe name so the naming validator sees the probe name; this change
                    // stays on the caller's fileData.
                    if (fileData.Measures[0].UnitA != null)
                    {
                        string unitName = (fileData.Measures[0].UnitA as UnitInformationProbe).ProbeName;
                        fileData.Measures[0].UnitA.ModelName = unitName;
                    }
                    // Only the first measure is checked for naming, with "FIP", an empty string
                    // and false as fixed arguments.
                    List<ValidatorResults> fileNameValidatorResults = FileNamingValidator.Validate(fileData.Measures[0], probeComplianceTemplate.FileNaming, fileName, "FIP", "", false, exemptedFileLetters);

                    if (fileNameValidatorResults.Count > 0)
                    {
                        probeValidatorResults.AddRange(fileNameValidatorResults);
                    }
                }   
            }

            if (probeComplianceTemplate.TestParametersTemplate.ToValidate)
            {
                // Configuration path and extension are passed on so the parameter check can look
                // for the expected configuration file and mark a configuration name mismatch as
                // correctable.
                List<ValidatorResults> testParameterResults = ProbeTestParameterValidator.Validate(this.probeComplianceTemplate.TestParametersTemplate, fileData, fileName, configurationPath, configurationExtention);
                if (testParameterResults.Count > 0)
                {
                    probeValidatorResults.AddRange(testParameterResults);
                }
            }

            // The thresholds and verdict sections are null-checked before their ToValidate flag is
            // read.
            if (this.probeComplianceTemplate.ThresholdsTemplate != null && this.probeComplianceTemplate.ThresholdsTemplate.ToValidate)
            {
                List<ValidatorResults> thresholdResults = ProbeThresholdValidator.Validate(this.probeComplianceTemplate.ThresholdsTemplate, fileData, fileName, fileType);
                if (thresholdResults.Count > 0)
                {
                    probeValidatorResults.AddRange(thresholdResults);
                }
            }
            if (this.probeComplianceTemplate.PassFailVerdictTemplate != null && this.probeComplianceTemplate.PassFailVerdictTemplate.ToValidate)
            {
                // The verdict validator takes no template section; only the flag decides whether
                // it runs.
                List<ValidatorResults> thresholdResults = PassFailVerdictValidator.Validate(fileData, fileName, fileType);
                if (thresholdResults.Count > 0)
                {
                    probeValidatorResults.AddRange(thresholdResults);
                }
            }
            return probeValidatorResults;
        }

        #endregion

        #region MeasurementValidator
        /// <summary>
        /// This method is used to validate the measurement in the folder
        /// </summary>
        public List<ValidatorResults> ValidateMeasurement(List<OpticalData> probeDataList)
        {
            // Distinct across the whole batch: a path produced by several files is kept once.
            List<string> measurementPath = new List<string>();
            List<ValidatorResults> probeValidatorResultsList = new List<ValidatorResults>();

            // Batch measurement checking depends on the custom identifiers section; when it is
            // off, an empty list is returned.
            if (probeComplianceTemplate.CustomIdentifiers.ToValidate)
            {
                // Get all file measurement path
                foreach (OpticalData opticalData in probeDataList)
                {
                    // Each file contributes at most one path per measure, as computed by
                    // GetFileMeasurementLsit.
                    foreach (string path in GetFileMeasurementLsit(opticalData))
                    {
                        if (!measurementPath.Contains(path))
                        {
                            measurementPath.Add(path);
                        }
                    }
                }

                // Validate measurement path
                List<ValidatorResults> validatorResultsList = base.ValidateMeasurement(probeDataList.Count(), measurementPath, "iOLM");
                if (validatorResultsList.Count > 0)
                {
                    probeValidatorResultsList.AddRange(validatorResultsList);
                }
            }

            return probeValidatorResultsList;
        }

        /// <summary>
        /// Builds one path per measure from the custom identifiers template, keeping only the first
        /// entry the helper returns for that measure and skipping measures for which it returns
        /// none. A file whose two measures yield the same path lists it twice here;
        /// ValidateMeasurement removes such repeats.
        /// </summary>
        public List<string> GetFileMeasurementLsit(OpticalData fileData)
        {
            List<string> fileMeasurementPath = new List<string>();
            if (fileData.Measures.Count() > 0)
            {
                foreach (Measure measure in fileData.Measures)
                {
                    string path = CustomIdentifiersValidator.GetOlmFileMeasurementList(measure, probeComplianceTemplate.CustomIdentifiers).FirstOrDefault();
                    if (path != null)
                    {
                        fileMeasurementPath.Add(path);
                    }
                }
            }
            return fileMeasurementPath;
        }
        #endregion

        /// <summary>
        /// Method to invoke different validation
        /// </summary>
        /// <param name="fileData">Type of object OpticalData</param>
        /// <param name="fileName">Name of file</param>
        /// <param name="fileType">Type of file</param>
        /// <param name="probeValidatorResults">Type of List of object ValidatorResults</param>
        private void ValidateIdentificationFields(OpticalData fileData, string fileName, string fileType, List<ValidatorResults> probeValidatorResults)
        {
            // A file without measures gets no identification results at all.
            if (fileData.Measures.Count > 0)
            {
                Measure probeMeasure = null;
                // The first single-measure probe result is preferred; the first multi-fiber one is
                // used only when no single measure exists. If neither type is present,
                // probeMeasure stays null and is passed as null to both validators.
                var firstMeasureSMMF = fileData.Measures.Where(o => o is CmaxV2Measure).FirstOrDefault();
                if (firstMeasureSMMF == null)
                {
                    var firstMeasureMPO = fileData.Measures.Where(o => o is CmaxV2MultiMeasures3Images).FirstOrDefault();
                    if (firstMeasureMPO != null)
                    {
                        probeMeasure = firstMeasureMPO;
                    }
                }
                else
                {
                    probeMeasure = firstMeasureSMMF;
                }

                // Handle General Identification
                if (this.probeComplianceTemplate.GeneralIdentification.ToValidate)
                {
                    List<ValidatorResults> generalIdentificationResults = GeneralIdentificationValidator.Validate(this.probeComplianceTemplate.GeneralIdentification, probeMeasure, fileName, fileType);
                    if (generalIdentificationResults.Count > 0)
                    {
                        probeValidatorResults.AddRange(generalIdentificationResults);
                    }
                }

                // Handle Test Identification
                if (this.probeComplianceTemplate.CustomIdentifiers.ToValidate)
                {
                    List<ValidatorResults> customIdentifierResults = CustomIdentifiersValidator.Validate(this.probeComplianceTemplate.CustomIdentifiers, probeMeasure, fileName, fileType, true);
                    if (customIdentifierResults.Count > 0)
                    {
                        probeValidatorResults.AddRange(customIdentifierResults);
                    }
                }
            }
        }

        #region Validate Duplicate Measurements

        /// <summary>
        /// Finds measures that appear in more than one file of the batch, using Equals below. Every
        /// ordered pair of distinct keys is compared, so when files A and B share a measure, A's
        /// copy is recorded while scanning against B and B's copy while scanning against A, each
        /// reported under its own file. A measure that matches in k other files is listed k times.
        /// Returns an empty list when the template disables the check.
        /// </summary>
        public List<ValidatorResults> ValidateDuplicateMeasurement(Dictionary<string, OpticalData> probeDataDictionary, Dictionary<System.Guid, string> dictinaryBkup)
        {
            List<ValidatorResults> validatorResultList = new List<ValidatorResults>();
            if (probeComplianceTemplate.ToValidateDuplicateMeasurement)
            {
                // Keyed by the batch key of the file that owns the duplicate; a list may hold the
                // same measure several times, once per matching file.
                Dictionary<string, List<Measure>> duplicateMeasurementData = new Dictionary<string, List<Measure>>();
                foreach(string key in probeDataDictionary.Keys)
                {
                    foreach (string key2 in probeDataDictionary.Keys)
                    {
                        if (!key.Equals(key2))
                        {
                            OpticalData currentData = probeDataDictionary[key];
                            OpticalData dataToCompare = probeDataDictionary[key2];
                            // Measures[0] is read only when both files have at least one measure.
                            if (currentData.Measures.Count > 0 && dataToCompare.Measures.Count > 0
                                && currentData.Measures[0] is CmaxV2MultiMeasures3Images && dataToCompare.Measures[0] is CmaxV2MultiMeasures3Images)
                            {
                                // Multi-fiber first measures are compared as a whole; if either
                                // has no fiber results, the minimum is zero and the comparison is
                                // skipped entirely.
                                int minimumCount = Math.Min((currentData.Measures[0] as CmaxV2MultiMeasures3Images).FiberResults.Count, (dataToCompare.Measures[0] as CmaxV2MultiMeasures3Images).FiberResults.Count);
                                for (int i = 0; i < minimumCount; i++)
                                {
                                    // The loop body does not use i and compares the same two
                                    // measures each pass; the break stops after the first match,
                                    // so the measure is added once per compared file.
                                    if (Equals(currentData.Measures[0], dataToCompare.Measures[0]))
                                    {
                                        if (duplicateMeasurementData.ContainsKey(key))
                                        {
                                            duplicateMeasurementData[key].Add(currentData.Measures[0]);
                                        }
                                        else
                                        {
                                            duplicateMeasurementData.Add(key, new List<Measure>() { currentData.Measures[0] });
                                        }
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise every measure of the current file is compared with
                                // every measure of the other; the break after the first match
                                // keeps a measure from being added more than once for the same
                                // other file.
                                foreach (Measure measure in currentData.Measures)
                                {
                                    foreach (Measure measureToCompare in dataToCompare.Measures)
                                    {
                                        if (Equals(measure, measureToCompare))
                                        {
                                            // if there exists a key, other measures to the same key otherwise create new key entry with a new list
                                            if (duplicateMeasurementData.ContainsKey(key))
                                            {               
                                                duplicateMeasurementData[key].Add(measure);
                                                break;
                                            }
                                            else
                                            {
                                                duplicateMeasurementData.Add(key, new List<Measure>(){measure});
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // If there are duplicate measurements, add them to validationList
                if (duplicateMeasurementData.Count > 0)
                {
                    foreach (string dupKey in duplicateMeasurementData.Keys)
                    {
                        string finalFilePath;
                        // Batch keys may be Guid strings. When one parses and is found in
                        // dictinaryBkup, the mapped path is used for the report; otherwise the key
                        // itself is treated as the path. In both cases only the file name part
                        // reaches the result.
                        if (System.Guid.TryParse(dupKey, out System.Guid bkup) && dictinaryBkup.Keys.Contains(bkup))
                        {
                            finalFilePath = dictinaryBkup[bkup];
                        }
                        else
                        {
                            finalFilePath = dupKey;
                        }
                        foreach (Measure duplicateMeasure in duplicateMeasurementData[dupKey])
                        {
                            string serialNumber = GetSerialNumber(duplicateMeasure);
                            validatorResultList.Add(GetValidateResultForDuplicateMeasurement(duplicateMeasure, Path.GetFileName(finalFilePath), serialNumber));
                        }
                    }
                }
            }
            return validatorResultList;
        }

        /// <summary>
        /// Reads ProbeSerialNumber for both probe measure types and returns an empty string for any
        /// other measure type, so a report is still produced.
        /// </summary>
        private string GetSerialNumber(Measure measure)
        {
            if (measure is CmaxV2Measure)
            {
                return (measure as CmaxV2Measure).UnitInformationProbe.ProbeSerialNumber;
            }
            else if (measure is CmaxV2MultiMeasures3Images)
            {
                return (measure as CmaxV2MultiMeasures3Images).UnitInformationProbe.ProbeSerialNumber;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Two measures count as the same only when both are of the same probe type and share both
        /// DateTime and the probe's SerialNumber. A single and a multi-fiber measure, or any other
        /// type, never compare equal.
        /// </summary>
        private bool Equals(Measure measure, Measure measureToCompare)
        {
            if (measure is CmaxV2Measure && measureToCompare is CmaxV2Measure)
            {
                CmaxV2Measure cmaxMeasure = measure as CmaxV2Measure;
                CmaxV2Measure cmaxMeasureToCompare = measureToCompare as CmaxV2Measure;
                return cmaxMeasure.DateTime.Equals(cmaxMeasureToCompare.DateTime)
                && cmaxMeasure != null
                && cmaxMeasureToCompare != null
                && cmaxMeasure.UnitInformationProbe != null
                && cmaxMeasureToCompare.UnitInformationProbe != null
                && cmaxMeasure.UnitInformationProbe.SerialNumber.Equals(cmaxMeasureToCompare.UnitInformationProbe.SerialNumber);
            }
            else if (measure is CmaxV2MultiMeasures3Images && measureToCompare is CmaxV2MultiMeasures3Images)
            {
                CmaxV2MultiMeasures3Images cmaxMeasureMulti = measure as CmaxV2MultiMeasures3Images;
                CmaxV2MultiMeasures3Images cmaxMeasureMultiToCompare = measureToCompare as CmaxV2MultiMeasures3Images;
                return cmaxMeasureMulti.DateTime.Equals(cmaxMeasureMultiToCompare.DateTime)
                && cmaxMeasureMulti != null
                && cmaxMeasureMultiToCompare != null
                && cmaxMeasureMulti.UnitInformationProbe != null
                && cmaxMeasureMultiToCompare.UnitInformationProbe != null
                && cmaxMeasureMulti.UnitInformationProbe.SerialNumber.Equals(cmaxMeasureMultiToCompare.UnitInformationProbe.SerialNumber);
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region AutoCorrection

        /// <summary>
        /// Corrections run in a fixed order over the same result list: identification fields first,
        /// then results whose FailedTopic equals the localized Direction text, then those under the
        /// test parameters topic. Results with other topics are not touched here, and fileIndex
        /// reaches only the base identification correction.
        /// </summary>
        public void AutoCorrect(List<ValidatorResults> results, OpticalData fileData, int fileIndex)
        {
            AutoCorrectIdentificationFields(results, fileData, fileIndex);

            TestEquipmentInformationCorrector.AutoCorrect(results.Where(r => r.FailedTopic.Equals(ResourceManager.GetString("Direction"))).ToList(), fileData, ResourceManager);
            
            ProbeTestParameterCorrector.AutoCorrect(results.Where(r => r.FailedTopic.Equals(Resources.TEST_PARAMETERS)).ToList(), fileData);
        }

        /// <summary>
        /// Both probe measure types go to the same base correction, once per measure, so every
        /// single and multi-fiber measure in the file receives the identification fixes; other
        /// measure types are skipped.
        /// </summary>
        private void AutoCorrectIdentificationFields(List<ValidatorResults> results, OpticalData fileData, int fileIndex)
        {
            if (fileData.Measures.Count > 0)
            {
                foreach (Measure measure in fileData.Measures.Where(m => m is CmaxV2Measure || m is CmaxV2MultiMeasures3Images))
                {
                    if (measure is CmaxV2Measure cMeasure)
                    {
                        base.AutoCorrect(results, fileIndex, measure);
                    }
                    else if (measure is CmaxV2MultiMeasures3Images mMeasure)
                    {
                        base.AutoCorrect(results, fileIndex, measure);
                    }
                }
            }
        }

        #endregion
    }
}
