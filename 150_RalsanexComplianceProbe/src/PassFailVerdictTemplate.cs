/*
 * Reads the verdict setting from a compliance template and checks a probe's optical measurement
 * for zones that failed their pass/fail verdict. The validator takes the first CmaxV2Measure or
 * CmaxV2MultiMeasures3Images in the data. It walks each zone, fiber by fiber for the multi-fiber
 * kind, and passes the scratch and defect criteria of failed, completed zones to one shared
 * checker. That checker appends one ValidatorResults for each criterion whose imperfection count
 * exceeds its tolerance. Each result is labelled with the zone, the criterion's size range and,
 * for multi-fiber data, the fiber number. The returned list is empty when no tolerance is exceeded
 * or no matching measure exists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;

using Ralsanex.Compliance.Common;
using Ralsanex.Fip.Models;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Compliance.Probe
{
    public class PassFailVerdictTemplate
    {
        #region Constructors
        /// <summary>
        /// With a null node, as when the template has no Verdict section, ToValidate keeps its
        /// default of false.
        /// </summary>
        internal PassFailVerdictTemplate(XmlNode elementsNode)
        {
            if (elementsNode != null)
            {
                ToValidate = System.Convert.ToBoolean(XmlOperations.GetValueFromNode(elementsNode, "Validate", true));
            }
        }

        #endregion
        public bool ToValidate { get; }
    }
    internal static class PassFailVerdictValidator
    {
        /// <summary>
        /// Returns a new list on each call, which is empty when opticalData or its Measures is
        /// null.
        /// </summary>
        internal static List<ValidatorResults> Validate( OpticalData? opticalData, string fileName, string fileType)
        {
            return ValidatePassFailVerdictFields(opticalData, fileName, fileType);
        }
        private static List<ValidatorResults> ValidatePassFailVerdictFields(OpticalData? opticalData, string fileName, string fileType)
        {
            var ResultList = new List<ValidatorResults>();
            if (opticalData != null && opticalData.Measures != null)
            {
                 // Only the first measure of either CMax kind is checked; any later measures in
                 // the data are ignored.
                 Measure? measure = opticalData.Measures.Where(x => x is CmaxV2Measure || x is CmaxV2MultiMeasures3Images).FirstOrDefault();
                if (measure != null)
                {
                    if (measure is CmaxV2MultiMeasures3Images)
                    {
                        var cmaxV2MultiMeasures3Images = measure as CmaxV2MultiMeasures3Images;
                        if (cmaxV2MultiMeasures3Images != null)
                        {
                            var fiberResults = cmaxV2MultiMeasures3Images.FiberResults;
                            if (fiberResults != null && fiberResults.Count > 0)
                            {
                                foreach (var fiber in fiberResults)
                                {
                                    // Fiber Index is 1-based, so the fiber with Index 1 is read
                                    // from list position 0. This 0-based value is what the result
                                    // label later shows as "(1)".
                                    int index = fiber.Index - 1;
                                    if (fiberResults[index].MFAnalysisResults != null)
                                    {
                                        foreach (var zone in fiberResults[index].MFAnalysisResults.FiberZoneAnalysisResults)
                                        {
                                            // As in the single-fiber branch, only failed zones
                                            // whose analysis completed are examined, and null
                                            // zones are skipped.
                                            if (zone != null && !zone.Pass && zone.AnalysisCompleted)
                                            {
                                                ValidateScratchesAndDefects(fileName, ResultList, index, zone.Scratches, zone.IsScratchesAnalysisActive, zone.Defects, zone.IsDefectsAnalysisActive, zone.Name);
                                            }
                                        }
                                    }

                                }
                            }
                        }

                    }
                    else
                    {
                        var cmaxMesaureData = measure as CmaxV2Measure;
                        if (cmaxMesaureData != null)
                        {
                            var analysisSetup = cmaxMesaureData.AnalysisSetup;
                            if (analysisSetup != null)
                            {
                                foreach (var zone in analysisSetup.Zones)
                                {
                                    if (zone != null && zone.Result != null)
                                    {
                                        // Verdict only validates zones that are not passed and that have analysis that has been completed
                                        if (!zone.Result.Pass && zone.Result.AnalysisCompleted)
                                        {
                                            // -1 marks a single-fiber measure, so
                                            // ValidateScratchesAndDefects leaves the fiber number
                                            // off the parameter label.
                                            int index = -1;
                                            ValidateScratchesAndDefects(fileName, ResultList, index, zone.ScratchesCriteria, zone.IsScratchesAnalysisActive, zone.DefectsCriteria, zone.IsDefectsAnalysisActive, zone.Name);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ResultList;
        }


        /// <summary>
        /// Shared by both measure kinds. It appends to validatorResults rather than returning a
        /// list, and checks scratches before defects, so each zone's results keep that order.
        /// </summary>
        private static void ValidateScratchesAndDefects(string fileName, List<ValidatorResults> validatorResults, int mpoIndex, List<Criterion<Scratch>> scratches, bool isScratchesAnalysisActive, List<Criterion<Defect>> defects, bool isDefectsAnalysisActive, string zoneName)
        {
            // Turns the 0-based fiber position into a 1-based label, e.g. mpoIndex 2 gives "(3)".
            // For -1 it gives "(0)", but that label is then not used.
            string index = "(" + (mpoIndex + 1) + ")";

            if (isScratchesAnalysisActive)
            {
                // Scratches
                foreach (var criterion in scratches)
                {
                    if (!criterion.Results.Pass)
                    {
                        string parameter = zoneName + " - " + Ralsanex.Compliance.Probe.Properties.Resources.Scratches + " - " + Ralsanex.Compliance.Probe.Properties.Resources.Crieteria + ": " + ProbeFileProcessing.GetCriteriaName(criterion);
                        // The label joins the zone name, the scratches label, the criteria label
                        // and the size range with " - ". For multi-fiber data it is prefixed with
                        // the fiber number, e.g. "(3) ...".
                        string finalParameter = mpoIndex == -1 ? parameter : index + " " + parameter;

                        // The number of imperfections is higher than the tolerance count (maximum number of allowed imperfections)
                        if (criterion.Results.Imperfections.Count > criterion.ToleranceCount)
                        {
                            // A failed criterion is reported only when its count strictly exceeds
                            // the tolerance. E.g. ToleranceCount 2 with 3 imperfections logs
                            // expected "<= 2" and actual "3", while 2 imperfections logs nothing
                            // even though Pass is false.
                            LogThresholdValidation(validatorResults, criterion.ToleranceCount.ToString(), criterion.Results.Imperfections.Count.ToString(), finalParameter, fileName);
                        }
                    }
                }
            }

            if (isDefectsAnalysisActive)
            {
                // Defects
                foreach (var criterion in defects)
                {
                    if (!criterion.Results.Pass)
                    {
                        string parameter = zoneName + " - " + Ralsanex.Compliance.Probe.Properties.Resources.Defects + " - " + Ralsanex.Compliance.Probe.Properties.Resources.Crieteria + ": " + ProbeFileProcessing.GetCriteriaName(criterion);
                        string finalParameter = mpoIndex == -1 ? parameter : index + " " + parameter;

                        // The number of imperfections is higher than the tolerance count (maximum number of allowed imperfections)
                        if (criterion.Results.Imperfections.Count > criterion.ToleranceCount)
                        {
                            // Same threshold rule as for scratches, reported under the defects
                            // label.
                            LogThresholdValidation(validatorResults, criterion.ToleranceCount.ToString(), criterion.Results.Imperfections.Count.ToString(), finalParameter, fileName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts from Unit.MAm to Unit.m with the Kernos converter, shows an infinite result as
        /// "∞" and adds a " µm" suffix to any other value.
        /// </summary>
        private static string GetFipZoneDisplayData(double data)
        {
            data = Ralsanex.Kernos.Convert.ToUnit(data, Unit.MAm, Unit.m);
            if (double.IsInfinity(data))
            {
                return "∞";
            }

            return data + " µm";
        }

        private static void LogThresholdValidation(List<ValidatorResults> validatorResults, string expectedValue, string actualValue, string parameter, string fileName)
        {
            // Each result records the file name without its directory as Problem and "FIP" as
            // Type. The expected value gets a "<= " prefix to state the tolerance as a maximum.
            var validatorResultItem = new ValidatorResults()
            {
                ActualValue = actualValue,
                ExpectedValue = "<= " + expectedValue,
                FailedTopic = Ralsanex.Compliance.Probe.Properties.Resources.PFThresholdsVerdict,
                Parameter = parameter,
                Type = "FIP",
                Problem = Path.GetFileName(fileName)
            };

            if (validatorResultItem != null)
            {
                validatorResults.Add(validatorResultItem);
            }
        }
    }
}
