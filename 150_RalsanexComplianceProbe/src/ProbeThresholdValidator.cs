using Ralsanex.Fip;
using Ralsanex.Fip.Models;
using System;
using System.Collections.Generic;
using Ralsanex.Compliance.Common;
using Ralsanex.Kernos.Optical;
using System.IO;
using System.Linq;
using Defect = Ralsanex.Compliance.Probe.DefectCriteria;
using Scratch = Ralsanex.Compliance.Probe.ScratchCriteria;

namespace Ralsanex.Compliance.Probe
{
    /// <summary>
    /// Probe Threshold validator
    /// </summary>
    internal class ProbeThresholdValidator
    {




        #region Internal Functions




        /// <summary>
        /// Validation Function
        /// </summary>
        /// <param name="thresholdsTemplate">Probe thresholds information from template</param>
        /// <param name="opticalData">FIP file information</param>
        /// <param name="fileName">File Tested Name</param>
        /// <param name="fileType">File Tested Type</param>
        /// <returns>The result of validation of threshold</returns>
        internal static List<ValidatorResults> Validate(ThresholdsTemplate thresholdsTemplate, OpticalData opticalData, string fileName, string fileType)
        {
            // Findings are collected here and returned even when the file has no measures, so an
            // empty list means either nothing to compare or everything matched.
            List<ValidatorResults> validatorResults = new List<ValidatorResults>();

            if (opticalData != null && opticalData.Measures != null)
            {
                // Only the first CmaxV2 measure is checked; other measures in the file are ignored
                // by this validator.
                Ralsanex.Kernos.Optical.Measure cmaxMeasure = opticalData.Measures.Where(x => x is Ralsanex.Fip.Models.CmaxV2Measure || x is Ralsanex.Fip.Models.CmaxV2MultiMeasures3Images).FirstOrDefault();

                if (cmaxMeasure != null)
                {
                    AnalysisSetup analysisSetup = ProbeFileProcessing.GetAnalysisSetup(cmaxMeasure);

                    if (analysisSetup != null && analysisSetup.Zones != null)
                    {

                        // File zones are matched to template zones by position, since GetZoneName
                        // maps an index to the name the template uses.
                        for (var index = 0; index < analysisSetup.Zones.Count; index++)
                        {
                            var zoneName = ProbeFileProcessing.GetZoneName(index);
                            var zone = thresholdsTemplate.Zones.FirstOrDefault(x => x.Name == zoneName);

                            // A file zone with no template counterpart is reported with the
                            // template side shown as not defined, for the diameter and for each
                            // active criterion.
                            if (zone != null)
                            {
                                var validationResult = ValidateThresholdFile(zone, analysisSetup.Zones[index], fileName, fileType, zoneName);
                                if (validationResult != null)
                                {
                                    validatorResults.AddRange(validationResult);
                                }
                            }
                            else //If threeshold don`t have a zone on FIP
                            {
                                ValidateEmptyDiameter(fileName, validatorResults, zoneName, analysisSetup.Zones[index].InternalDiameter, analysisSetup.Zones[index].ExternalDiameter, false);

                                if (analysisSetup.Zones[index].IsScratchesAnalysisActive && analysisSetup.Zones[index].ScratchesCriteria != null)
                                {
                                    foreach (Criterion<Ralsanex.Fip.Models.Scratch> scratchesCriteria in analysisSetup.Zones[index].ScratchesCriteria)
                                    {
                                        string parameter = $"{zoneName} - {Properties.Resources.Scratches} - {Properties.Resources.Crieteria}";
                                        string actualValue = ProbeFileProcessing.GetCriteriaName(scratchesCriteria);

                                        LogThresholdValidation(validatorResults, Properties.Resources.NotDefinedWithThreeStars, actualValue, parameter, fileName);
                                    }
                                }

                                if (analysisSetup.Zones[index].IsDefectsAnalysisActive && analysisSetup.Zones[index].DefectsCriteria != null)
                                {
                                    foreach (Criterion<Ralsanex.Fip.Models.Defect> defectsCriteria in analysisSetup.Zones[index].DefectsCriteria)
                                    {
                                        string parameter = $"{zoneName} - {Properties.Resources.Defects} - {Properties.Resources.Crieteria}";
                                        string actualValue = ProbeFileProcessing.GetCriteriaName(defectsCriteria);

                                        LogThresholdValidation(validatorResults, Properties.Resources.NotDefinedWithThreeStars, actualValue, parameter, fileName);
                                    }
                                }
                            }
                        }

                        //Loop to Threshold Zones 
                        foreach (var zone in thresholdsTemplate.Zones)
                        {
                            // IndexOf gives the position of the first equal zone, so the name
                            // derived here matches the loop above only while zones in the file are
                            // distinct.
                            Zone OpticalDataZone = analysisSetup.Zones.FirstOrDefault(x => ProbeFileProcessing.GetZoneName(analysisSetup.Zones.IndexOf(x)) == zone.Name);

                            // A zone found on both sides was already compared from the file side
                            // above; this pass adds only what the template requires and the file
                            // lacks.
                            if (OpticalDataZone != null)
                            {
                                var validationResult = ValidateThresholdTemplate(OpticalDataZone, zone, fileName, fileType);
                                if (validationResult != null)
                                {
                                    validatorResults.AddRange(validationResult);
                                }
                            }
                            else //Validation of Thresholds not activated for the corresponding zone
                            {
                                // A template zone missing from the file is reported with the file
                                // side shown as not defined.
                                ValidateEmptyDiameter(fileName, validatorResults, zone.Name, zone.Diameter.InternalDiameter, zone.Diameter.ExternalDiameter, true);

                                //Scratches
                                if (zone.IsScratchesAnalysisActive && zone.ScratchesCriteria != null)
                                {
                                    foreach (Scratch scratchCriteria in zone.ScratchesCriteria)
                                    {
                                        string parameter = $"{zone.Name} - {Properties.Resources.Scratches} - {Properties.Resources.Crieteria}";
                                        string expectedValue = ProbeFileProcessing.GetBaseCrieteriaName(scratchCriteria);

                                        LogThresholdValidation(validatorResults, expectedValue, Properties.Resources.NotDefinedWithThreeStars, parameter, fileName);
                                    }
                                }

                                //Defects
                                if (zone.IsDefectsAnalysisActive && zone.DefectsCriteria != null)
                                {
                                    foreach (Defect DefectsCriteria in zone.DefectsCriteria)
                                    {
                                        string parameter = $"{zone.Name} - {Properties.Resources.Defects} - {Properties.Resources.Crieteria}";
                                        string expectedValue = ProbeFileProcessing.GetBaseCrieteriaName(DefectsCriteria);

                                        LogThresholdValidation(validatorResults, expectedValue, Properties.Resources.NotDefinedWithThreeStars, parameter, fileName);
                                    }
                                }
                            }
                        }
                    }
                    else if (analysisSetup == null || analysisSetup.Zones == null)
                    {
                        // With no analysis setup in the file, every template zone is reported as
                        // missing: its diameter always, and its criteria only when that analysis
                        // is active.
                        string parameter = string.Empty;

                        foreach (var zone in thresholdsTemplate.Zones)
                        {
                            ValidateEmptyDiameter(fileName, validatorResults, zone.Name, zone.Diameter.InternalDiameter, zone.Diameter.ExternalDiameter, true);

                            if (zone.DefectsCriteria != null && zone.DefectsCriteria.Count > 0)
                            {
                                // The same parameter text serves every criterion of this zone and
                                // kind, so it is built once before the loop.
                                parameter = $"{zone.Name} - {Properties.Resources.Defects} - {Properties.Resources.Crieteria}";

                                //Defects
                                foreach (Defect defectCriteria in zone.DefectsCriteria)
                                {
                                    if (zone.IsDefectsAnalysisActive)
                                    {
                                        LogEmptyThresholdValidation(validatorResults, defectCriteria, parameter, fileName);
                                    }
                                }
                            }


                            if (zone.ScratchesCriteria != null && zone.ScratchesCriteria.Count > 0)
                            {
                                parameter = $"{zone.Name} - {Properties.Resources.Scratches} - {Properties.Resources.Crieteria}";

                                //Scratches
                                foreach (Scratch scratchCriteria in zone.ScratchesCriteria)
                                {
                                    if (zone.IsScratchesAnalysisActive)
                                    {
                                        LogEmptyThresholdValidation(validatorResults, scratchCriteria, parameter, fileName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return validatorResults;
        }



        #endregion

        #region Privates

        /// <summary>
        /// This function gets the zone data via a name
        /// </summary>
        /// <param name="zones">zone collection</param>
        /// <param name="name">zone name</param>
        /// <returns></returns>
        private static Zone GetZone(List<Zone> zones, string name)
        {
            // Returns null when no index maps to the name, including when the list is empty.
            Zone outPutZone = null;

            for (int i = 0; i < zones.Count; i++)
            {
                if (ProbeFileProcessing.GetZoneName(i) == name)
                {
                    return zones[i];
                }
            }

            return outPutZone;
        }

        /// <summary>
        /// Function to validate empty diameter
        /// </summary>
        /// <param name="fileName">FileName</param>
        /// <param name="validatorResults">ValidatorResult list</param>
        /// <param name="name">zone name</param>
        /// <param name="internalDiameter">Internal diameter</param>
        /// <param name="externalDiameter">External diameter</param>
        /// <param name="isTemplateSource">Diameter value used in template source po prod</param>
        private static void ValidateEmptyDiameter(string fileName, List<ValidatorResults> validatorResults, string name, double internalDiameter, double externalDiameter, bool isTemplateSource)
        {
            // Both diameters are joined into one string, so a difference in either one is reported
            // as a single finding.
            var diameterValue = ProbeFileProcessing.GetDiameterString(internalDiameter, externalDiameter);
            var parameter = $"{name} - {Properties.Resources.Diameter}";
            string expectedValue = string.Empty;
            string actualValue = string.Empty;

            // The flag picks which side gets the diameter: true means the template defines the
            // zone and the file does not; false means the reverse.
            if (isTemplateSource)
            {
                expectedValue = diameterValue;
                actualValue = Properties.Resources.NotDefinedWithThreeStars;
            }
            else
            {
                expectedValue = Properties.Resources.NotDefinedWithThreeStars;
                actualValue = diameterValue;
            }

            LogThresholdValidation(validatorResults, expectedValue, actualValue, parameter, fileName);
        }

        /// <summary>
        /// Function responsible for validating data between threshold zone and zone threshold file
        /// </summary>
        /// <param name="zone">FIP information</param>
        /// <param name="zoneTemplate">Threshold information</param>
        /// <param name="fileName">File tested path</param>
        /// <param name="fileType">File tested type</param>
        /// <returns>The result os comparission</returns>
        private static List<ValidatorResults> ValidateThresholdTemplate(Zone zone, ZoneTemplate zoneTemplate, string fileName, string fileType)
        {
            List<ValidatorResults> validatorResults = new List<ValidatorResults>();

            //Validation defects
            if (zoneTemplate.IsDefectsAnalysisActive)
            {
                string parameter = zoneTemplate.Name + " - " + Properties.Resources.Defects;

                var validationResult = ValidateDefectCriteriaTemplate(zone.DefectsCriteria, zoneTemplate.DefectsCriteria, fileName, fileType, parameter, zone.IsDefectsAnalysisActive);
                if (validationResult != null)
                {
                    validatorResults.AddRange(validationResult);
                }
            }

            //Validatin scratches
            if (zoneTemplate.IsScratchesAnalysisActive)
            {
                string parameter = zoneTemplate.Name + " - " + Properties.Resources.Scratches;

                var validationResult = ValidateScratchCriteriaTemplate(zone.ScratchesCriteria, zoneTemplate.ScratchesCriteria, fileName, fileType, parameter, zone.IsScratchesAnalysisActive);
                if (validationResult != null)
                {
                    validatorResults.AddRange(validationResult);
                }
            }

            return validatorResults;
        }

        /// <summary>
        /// Function that validates that the threshold scratch crieteria is defined within the file
        /// </summary>
        /// <param name="scratchesCriteriaFile">Scratch criteria in the file.</param>
        /// <param name="scratchesCriteriaTemplate">Scratch criteria in the template.</param>
        /// <param name="fileName">The name of the file being validated.</param>
        /// <param name="fileType">The type of the file being validated.</param>
        /// <param name="parameter">The parameter being validated.</param>
        /// <param name="isValidData">Indicates whether the data is valid or not.</param>
        /// <returns>A list of validation results.</returns>
        private static List<ValidatorResults> ValidateScratchCriteriaTemplate(List<Criterion<Ralsanex.Fip.Models.Scratch>> scratchesCriteriaFile, List<Scratch> scratchesCriteriaTemplate, string fileName, string fileType, string parameter, bool isValidData)
        {
            List<ValidatorResults> validatorResults = new List<ValidatorResults>();

            // When the file analysis is on, only file criteria that the template lacks are
            // reported; tolerance counts are compared in ValidateScratchCriteria.
            if (isValidData)
            {
                foreach (var scratch in scratchesCriteriaFile)
                {
                    var expectedValue = ProbeFileProcessing.GetCriteriaName(scratch);
                    if (GetScratchCrieteriaTemplate(scratchesCriteriaTemplate, expectedValue) == null)
                    {
                        var groupedParameter = parameter + " - " + Properties.Resources.Crieteria;

                        // Despite its name, expectedValue holds the file's criterion name and goes
                        // in the actual slot, with the template shown as not defined.
                        LogThresholdValidation(validatorResults, Properties.Resources.NotDefinedWithThreeStars, expectedValue, groupedParameter, fileName);
                    }
                }
            }
            else
            {
                foreach (var scratch in scratchesCriteriaTemplate)
                {
                    string actualValue = ProbeFileProcessing.GetBaseCrieteriaName(scratch);
                    var groupedParameter = parameter + " - " + Properties.Resources.Crieteria;

                    LogThresholdValidation(validatorResults, actualValue, Properties.Resources.NotDefinedWithThreeStars, groupedParameter, fileName);
                }
            }

            return validatorResults;
        }

        /// <summary>
        /// This function gets the criteria for scratches via a zone and a name.
        /// </summary>
        /// <param name="scratchesCriteriaTemplate">Scratch criteria</param>
        /// <param name="scratchCriteriaFile">Crieteria Name</param>
        /// <returns>Baseclass for crieterias</returns>
        private static Scratch GetScratchCrieteriaTemplate(List<Scratch> scratchesCriteriaTemplate, string scratchCriteriaFile)
        {
            if (scratchesCriteriaTemplate != null)
            {
                // A file criterion name is compared with the template's base criterion name, so
                // both helpers must format the same criterion identically for a match.
                return scratchesCriteriaTemplate.FirstOrDefault(x => ProbeFileProcessing.GetBaseCrieteriaName(x) == scratchCriteriaFile);
            }

            return null;
        }

        /// <summary>
        /// This function gets the criteria for defects via a zone and a name.
        /// </summary>
        /// <param name="defectsCriteriaTemplate">Defect crieteria</param>
        /// <param name="defectCriteriaFile">Crieteria name</param>
        /// <returns>Baseclass for crieterias</returns>
        private static Defect GetDefectCriteriaTemplate(List<Defect> defectsCriteriaTemplate, string defectCriteriaFile)
        {
            if (defectsCriteriaTemplate != null)
            {
                return defectsCriteriaTemplate.FirstOrDefault(x => ProbeFileProcessing.GetBaseCrieteriaName(x) == defectCriteriaFile);
            }

            return null;
        }

        /// <summary>
        /// Function to validate crieteria based on files in the folder
        /// </summary>
        /// <param name="defectsCrieteriaFile">Crieteria from file tested</param>
        /// <param name="defectsCriteriaTemplate">Crieteria from threshold file</param>
        /// <param name="fileName">File tested path</param>
        /// <param name="fileType">File tested type</param>
        /// <param name="parameter">Paramter in validation</param>
        /// <param name="isValidData">Is the FIP linked to the corresponding zone</param>
        /// <returns>Validation result</returns>
        private static List<ValidatorResults> ValidateDefectCriteriaTemplate(List<Criterion<Ralsanex.Fip.Models.Defect>> defectsCrieteriaFile, List<Defect> defectsCriteriaTemplate, string fileName, string fileType, string parameter, bool isValidData)
        {
            List<ValidatorResults> validatorResults = new List<ValidatorResults>();

            if (isValidData)
            {
                // Iterating a null file list throws here; only the lookup helpers guard against
                // null lists.
                foreach (Criterion<Ralsanex.Fip.Models.Defect> defect in defectsCrieteriaFile)
                {
                    var expectedValue = ProbeFileProcessing.GetCriteriaName(defect);
                    if (GetDefectCriteriaTemplate(defectsCriteriaTemplate, expectedValue) == null)
                    {
                        var groupedParameter = parameter + " - " + Properties.Resources.Crieteria;

                        LogThresholdValidation(validatorResults, Properties.Resources.NotDefinedWithThreeStars, expectedValue, groupedParameter, fileName);
                    }
                }
            }
            else //Falha de template
            {
                foreach (var defect in defectsCriteriaTemplate)
                {
                    string actualValue = ProbeFileProcessing.GetBaseCrieteriaName(defect);
                    var groupedParameter = parameter + " - " + Properties.Resources.Crieteria;

                    LogThresholdValidation(validatorResults, actualValue, Properties.Resources.NotDefinedWithThreeStars, groupedParameter, fileName);
                }
            }

            return validatorResults;
        }

        /// <summary>
        /// Function that validates that the threshold defect crieteria is defined within the file
        /// </summary>
        /// <param name="validatorResults">Validation results</param>
        /// <param name="criteria">Crieteria from template</param>
        /// <param name="parameter">Affected parameter</param>
        /// <param name="fileName">File tested path</param>
        private static void LogEmptyThresholdValidation(List<ValidatorResults> validatorResults, BaseCriteria criteria, string parameter, string fileName)
        {
            // The range value is used as the expected text, the same string the template-to-file
            // pass uses to look up file criteria.
            var expectedValue = ProbeFileProcessing.GetRangeValueByBaseCriteria(criteria);
            LogThresholdValidation(validatorResults, expectedValue, Properties.Resources.NotDefinedWithThreeStars, parameter, fileName);
        }

        /// <summary>
        /// Function responsible for validating data between threshold zone and zone file
        /// </summary>
        /// <param name="zoneTemplate">Threshold information</param>
        /// <param name="zone">FIP information</param>
        /// <param name="fileName">File tested path</param>
        /// <param name="fileType">File tested type</param>
        /// <param name="zoneName">Zone tested</param>
        /// <returns>The result os comparission</returns>
        private static List<ValidatorResults> ValidateThresholdFile(ZoneTemplate zoneTemplate, Zone zone, string fileName, string fileType, string zoneName)
        {
            List<ValidatorResults> validatorResults = new List<ValidatorResults>();

            //Validation of diameter
            ValidateDiameter(validatorResults, zoneTemplate.Diameter, zone, fileName, fileType, zoneName);

            //Validation defects
            if (zone.IsDefectsAnalysisActive)
            {
                string parameter = zoneTemplate.Name + " - " + Properties.Resources.Defects;

                var validationResult = ValidateDefectCriteria(zoneTemplate.DefectsCriteria, zone.DefectsCriteria, fileName, fileType, parameter, zoneTemplate.IsDefectsAnalysisActive);
                
                if (validationResult != null)
                {
                    validatorResults.AddRange(validationResult);
                }
            }
            
            //Validatin scratches
            if (zone.IsScratchesAnalysisActive)
            {
                string parameter = zoneTemplate.Name + " - " + Properties.Resources.Scratches;

                var validationResult = ValidateScratchCriteria(zoneTemplate.ScratchesCriteria, zone.ScratchesCriteria, fileName, fileType, parameter, zoneTemplate.IsScratchesAnalysisActive);
                if (validationResult != null)
                {
                    validatorResults.AddRange(validationResult);
                }
            }
      
            return validatorResults;
        }

        /// <summary>
        /// Function to validate diameter in the threshold
        /// </summary>
        /// <param name="validatorResults">Validation results</param>
        /// <param name="diameter">Diameter in FIP</param>
        /// <param name="zone">Zone from file tested</param>
        /// <param name="fileName">File tested path</param>
        /// <param name="fileType">File tested type</param>
        /// <param name="zoneName">Zone name</param>
        private static void ValidateDiameter(List<ValidatorResults> validatorResults, Diameter diameter, Zone zone, string fileName, string fileType, string zoneName)
        {
            // With no template diameter, no diameter finding is raised for this zone.
            if (diameter != null)
            {
                var expectedDiameterValue = ProbeFileProcessing.GetDiameterString(diameter.InternalDiameter, diameter.ExternalDiameter);//Template from thresholds
                var actualDiameterValue = ProbeFileProcessing.GetDiameterString(zone.InternalDiameter, zone.ExternalDiameter); //Template from FIP
                if (expectedDiameterValue != actualDiameterValue)
                {
                    var parameter = $"{zoneName} - {Properties.Resources.Diameter}";
                    LogThresholdValidation(validatorResults, expectedDiameterValue, actualDiameterValue, parameter, fileName);
                }
            }
        }

        /// <summary>
        /// Function to validate crieteria based on files in the folder
        /// </summary>
        /// <param name="defectsCriteriaTemplate">Crieteria from threshold file</param>
        /// <param name="defectCriteriaFile">Crieteria from file tested</param>
        /// <param name="fileName">File tested path</param>
        /// <param name="fileType">File tested type</param>
        /// <param name="parameter">Paramter in validation</param>
        /// <param name="isValidData">Is the FIP linked to the corresponding zone</param>
        /// <returns>Validation result</returns>
        private static List<ValidatorResults> ValidateDefectCriteria(List<Defect> defectsCriteriaTemplate, List<Criterion<Ralsanex.Fip.Models.Defect>> defectCriteriaFile, string fileName, string fileType, string parameter, bool isValidData)
        {
            List<ValidatorResults> validatorResults = new List<ValidatorResults>();

            // Each template criterion is looked up in the file by its range value; if it is
            // missing it is reported, otherwise only the tolerance count is compared.
            if (isValidData)
            {
                foreach (Defect defect in defectsCriteriaTemplate)
                {
                    var expectedValue = ProbeFileProcessing.GetRangeValueByBaseCriteria(defect);
                    var defectCriteria = GetDefectCrieteriaFile(defectCriteriaFile, expectedValue);

                    if (defectCriteria == null)
                    {
                        var groupedParameter = parameter + " - " + Properties.Resources.Crieteria;

                        LogThresholdValidation(validatorResults, expectedValue, Properties.Resources.NotDefinedWithThreeStars, groupedParameter, fileName);
                    }
                    else
                    {
                        // The range value is part of the parameter text, so tolerance mismatches
                        // for different criteria in one zone stay apart.
                        var groupedParameter = parameter + " - " + Properties.Resources.THRESHOLDS + " (" + expectedValue + ")";

                        ValidateThresholdField(validatorResults, defect.ToleranceCount, defectCriteria.ToleranceCount, groupedParameter, fileName);
                    }
                }
            }
            else //Falha de template
            {
                foreach (var defectCriteria in defectCriteriaFile)
                {
                    var actualValue = ProbeFileProcessing.GetCriteriaName(defectCriteria);
                    var groupedParameter = parameter + " - " + Properties.Resources.Crieteria;

                    LogThresholdValidation(validatorResults, Properties.Resources.NotDefinedWithThreeStars, actualValue, groupedParameter, fileName);
                }
            }

            return validatorResults;
        }

        /// <summary>
        /// Function that validates that the threshold field according to the corresponding for the trheshold template
        /// </summary>
        /// <param name="validatorResults">Validation results</param>
        /// <param name="templateValue">Threshold template value</param>
        /// <param name="fileTestedValue">FIP difined value</param>
        /// <param name="parameter">Parameter being validated</param>
        /// <param name="fileName">File name being validated</param>
        private static void ValidateThresholdField(List<ValidatorResults> validatorResults, double templateValue, double fileTestedValue, string parameter, string fileName)
        {
            // The comparison is exact on doubles, so any difference, however small, is reported.
            if(fileTestedValue != templateValue)
            {
                // int.MaxValue is shown as the Any text rather than as a number, on either side.
                string expectedValue = templateValue == int.MaxValue ? Properties.Resources.Any : templateValue.ToString();
                string actualValue = fileTestedValue == int.MaxValue ? Properties.Resources.Any : fileTestedValue.ToString();

                LogThresholdValidation(validatorResults, expectedValue, actualValue, parameter, fileName);
            }
        }

        /// <summary>
        /// Function that assigns a scratch criterion with the file configuration to validators
        /// </summary>
        /// <param name="scratchesCriteriaTemplate">Scrach criteria</param>
        /// <param name="scratchesCriteriaFile">Scratch criteria from file tested</param>
        /// <param name="fileName">File tested path</param>
        /// <param name="fileType">File tested type</param>
        /// <param name="parameter">Parameter/parameters in validation</param>
        /// <param name="isValidData">Is the FIP linked to the corresponding zone</param>
        /// <returns>Validation Item</returns>
        private static List<ValidatorResults> ValidateScratchCriteria(List<Scratch> scratchesCriteriaTemplate, List<Criterion<Ralsanex.Fip.Models.Scratch>> scratchesCriteriaFile, string fileName, string fileType, string parameter, bool isValidData)
        {
            List<ValidatorResults> validatorResults = new List<ValidatorResults>();

            if (isValidData)
            {
                foreach (Scratch scratch in scratchesCriteriaTemplate)
                {
                    var expectedValue = ProbeFileProcessing.GetRangeValueByBaseCriteria(scratch);
                    var scratchCriteria = GetScratchCrieteriaFile(scratchesCriteriaFile, expectedValue);

                    if (scratchCriteria == null)
                    {
                        var groupedParameter = parameter + " - " + Properties.Resources.Crieteria;

                        LogThresholdValidation(validatorResults, expectedValue, Properties.Resources.NotDefinedWithThreeStars, groupedParameter, fileName);
                    }
                    else
                    {
                        var groupedParameter = parameter + " - " + Properties.Resources.THRESHOLDS + " (" + expectedValue + ")";

                        ValidateThresholdField(validatorResults, scratch.ToleranceCount, scratchCriteria.ToleranceCount, groupedParameter, fileName);
                    }
                }
            }
            else //Falha de template
			{
                foreach (var scratchCriteria in scratchesCriteriaFile)
                {
                    var actualValue = ProbeFileProcessing.GetCriteriaName(scratchCriteria);
                    var groupedParameter = parameter + " - " + Properties.Resources.Crieteria;

                    LogThresholdValidation(validatorResults, Properties.Resources.NotDefinedWithThreeStars, actualValue, groupedParameter, fileName);
                }
            }
            
            return validatorResults;
        }

        /// <summary>
        /// This function gets the criteria for defects via a zone and a name.
        /// </summary>
        /// <param name="defectsCriteriaFile">Defect criteria of the file</param>
        /// <param name="crieteriaTemplate">Criteria name in template</param>
        /// <returns>Result</returns>
        private static Criterion<Ralsanex.Fip.Models.Defect> GetDefectCrieteriaFile(List<Criterion<Ralsanex.Fip.Models.Defect>> defectsCriteriaFile, string crieteriaTemplate)
        {
            if (defectsCriteriaFile != null)
            {
                // The first match wins; a duplicate criterion name in the file is never reached.
                return defectsCriteriaFile.FirstOrDefault(x => ProbeFileProcessing.GetCriteriaName(x) == crieteriaTemplate);
            }
            
            return null;
        }

        /// <summary>
        /// This function gets the criteria for scratches via a zone and a name.
        /// </summary>
        /// <param name="scratchesCriteriaFile">Scratch criteria of the file</param>
        /// <param name="crieteriaTemplate">Criteria name in template</param>
        /// <returns>Result</returns>
        private static Criterion<Ralsanex.Fip.Models.Scratch> GetScratchCrieteriaFile(List<Criterion<Ralsanex.Fip.Models.Scratch>> scratchesCriteriaFile, string crieteriaTemplate)
        {
            if (scratchesCriteriaFile != null)
            {
               return scratchesCriteriaFile.FirstOrDefault(x => ProbeFileProcessing.GetCriteriaName(x) == crieteriaTemplate);
            }

            return null;            
        }

        /// <summary>
        /// This function calculates the number of errors for the Threshold`s validation and saves the LOG with the validation results in the Process class
        /// </summary>
        /// <param name="validatorResults">Collection of validation results</param>
        /// <param name="expectedValue">Value expect in Threshold`s validation</param>
        /// <param name="actualValue">Value obtained at validation</param>
        /// <param name="parameter">Parameter or group of parameter being validated</param>
        /// <param name="fileName">file being validated</param>
        private static void LogThresholdValidation(List<ValidatorResults> validatorResults, string expectedValue, string actualValue, string parameter, string fileName)
        {
            // Type is fixed to "FIP" here, whatever file type the caller passed in.
            ValidatorResults validatorResult = new ValidatorResults()
            {
                ActualValue = actualValue,
                ExpectedValue = expectedValue,
                FailedTopic = Properties.Resources.THRESHOLDS,
                Parameter = parameter,
                Type = "FIP",
                Problem = Path.GetFileName(fileName)
            };
            
            if (validatorResult != null)
            {
                validatorResults.Add(validatorResult);
            }
        }
        #endregion
    }
}
