/*
 * Extension methods that turn probe, connector, tip, polishing, fiber and analysis enums into
 * capability flags or display strings, condense per-fiber continuity and inspection results into
 * one line of text, and move identification and custom ID data between measures. Most methods are
 * stateless switches: unknown enum values fall back to a default string in some methods and throw
 * ArgumentOutOfRangeException in others. The result helpers read AnalysisSetup.Result and split
 * "no result", "analysis error" and "valid result" into separate cases.
 * SynchronizeCustomIDCollections edits a target measure's custom ID lists in place, or rebuilds
 * them, and reports whether anything changed. GetCustomIDValue relies on the id scheme from
 * ToAppSpecificField, where auto-naming fields are offset by 100.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsanex.Fip.Device;
using Ralsanex.Fip.Extensions;
using Ralsanex.Fip.GeometryAnalysis;
using Ralsanex.Fip.Images;
using Ralsanex.Fip.Images.Component;
using Ralsanex.Fip.Images.Overlay;
using Ralsanex.Fip.Models;
using Ralsanex.Fip.Resources.Properties.Base;
using Ralsanex.Fip.Resources.Properties.Fip;
using Ralsanex.Kernos.Optical;
using Base = Ralsanex.Fip.Resources.Properties.Base;
using FiberType = Ralsanex.Fip.Models.FiberType;

namespace Ralsanex.Fip.Extensions
{
    public static class MeasureExtensions
    {
        /// <summary>
        /// Only the five listed probe types report true; any other value, Probe400 included,
        /// reports false.
        /// </summary>
        public static bool SupportAutoCenter(this ProbeType fipType)
        {
            switch (fipType)
            {
                case ProbeType.Probe430A:
                case ProbeType.Probe430B:
                case ProbeType.Probe400D3I:
                case ProbeType.Probe430AHCI:
                case ProbeType.Probe430BHCI:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Every probe here also appears in SupportAutoCenter, while Probe430A and Probe430AHCI
        /// auto-center but don't auto-focus.
        /// </summary>
        public static bool SupportAutoFocus(this ProbeType fipType)
        {
            switch (fipType)
            {
                case ProbeType.Probe430B:
                case ProbeType.Probe400D3I:
                case ProbeType.Probe430BHCI:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Auto capture follows auto focus exactly, so editing the SupportAutoFocus list changes
        /// this result too.
        /// </summary>
        public static bool SupportAutoCapture(this ProbeType fipType)
        {
            return SupportAutoFocus(fipType);
        }

        /// <summary>
        /// This list differs from the focus list: Probe430AHCI has a battery but no auto focus, and
        /// Probe430B has auto focus but no battery.
        /// </summary>
        public static bool HasBattery(this ProbeType type)
        {
            switch (type)
            {
                case ProbeType.Probe430AHCI:
                case ProbeType.Probe400D3I:
                case ProbeType.Probe430BHCI:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only High, Medium and Low map to resource strings; any other value throws
        /// ArgumentOutOfRangeException without a parameter name.
        /// </summary>
        public static string AsString(this Magnification magnification)
        {
            switch (magnification)
            {
                case Magnification.High:
                    return Resources.Properties.Fip.Resources.MagnificationHigh;
                case Magnification.Medium:
                    return Resources.Properties.Fip.Resources.MagnificationMedium;
                case Magnification.Low:
                    return Resources.Properties.Fip.Resources.MagnificationLow;
            }
            throw new ArgumentOutOfRangeException();
        }

        /// <summary>
        /// Null in gives null out; any other argument is expected to be a CmaxV2Measure, whose
        /// Clone result is returned as an IDisposable.
        /// </summary>
        public static IDisposable CloneCmaxV2Measure(this IDisposable measure)
        {
            return measure == null ? null : (IDisposable)(measure as CmaxV2Measure).Clone();
        }

        /// <summary>
        /// Single fiber is the default: only the three multi-fiber kinds return false, so FiberStub
        /// and any other ConnectorType count as single fiber.
        /// </summary>
        public static bool IsSf(this ConnectorType connector)
        {
            switch (connector)
            {
                case ConnectorType.MultipleFiber:
                case ConnectorType.MultiFiberStub:
                case ConnectorType.ThreeCapturesMultipleFibers:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Defined as the exact complement of IsSf, so the two can never disagree.
        /// </summary>
        public static bool IsMf(this ConnectorType connector)
        {
            return !IsSf(connector);
        }

        /// <summary>
        /// Both three-capture kinds are also multi-fiber by IsSf, while plain MultipleFiber is
        /// single-capture.
        /// </summary>
        public static bool IsThreeCapture(this ConnectorType connector)
        {
            return connector == ConnectorType.MultiFiberStub || connector == ConnectorType.ThreeCapturesMultipleFibers;
        }

        /// <summary>
        /// Only ThreeCapturesMultipleFibers is collapsed to MultipleFiber; MultiFiberStub, though
        /// also three-capture, comes back unchanged, as does every other value.
        /// </summary>
        public static ConnectorType AsMfOneType(this ConnectorType fipConnector)
        {
            if (fipConnector == ConnectorType.ThreeCapturesMultipleFibers)
                return ConnectorType.MultipleFiber;
            return fipConnector;
        }

        /// <summary>
        /// NONE gives an empty string and 101 gives the localized user-abort text; every other code
        /// falls back to its enum member name through ToString.
        /// </summary>
        public static string AsString(this CmaxV2Measure.ErrorCode code)
        {
            switch (code)
            {
                case CmaxV2Measure.ErrorCode.FIP_ERROR_CODE_NONE:
                    return string.Empty;
                case CmaxV2Measure.ErrorCode.FIP_ERROR_CODE_101:
                    return Base.Resources.AnalysisAbortedByUser;
            }
            return code.ToString();
        }

        /// <summary>
        /// A missing UnitInformationProbe or a null or empty ProbeName defaults to Probe400;
        /// otherwise the name is parsed by ProbeName.AsProbeType.
        /// </summary>
        public static ProbeType GetProbe(this CmaxV2Measure measure)
        {
            return string.IsNullOrEmpty(measure.UnitInformationProbe?.ProbeName)
                ? ProbeType.Probe400
                : Models.ProbeName.AsProbeType(measure.UnitInformationProbe.ProbeName);
        }

        /// <summary>
        /// True only when both setup and result exist and the result reports NoError; a missing
        /// setup or result gives false.
        /// </summary>
        public static bool HasValidResult(this CmaxV2Measure measure)
        {
            return measure.AnalysisSetup != null &&
                   measure.AnalysisSetup.Result != null &&
                   measure.AnalysisSetup.Result.AnalysisError == AnalysisError.NoError;
        }

        /// <summary>
        /// Not the inverse of HasValidResult: with a missing setup or result both return false, so
        /// "no result" is neither valid nor an analysis error.
        /// </summary>
        public static bool HasAnalysisError(this CmaxV2Measure measure)
        {
            if (measure.AnalysisSetup == null || measure.AnalysisSetup.Result == null) return false;
            return measure.AnalysisSetup.Result.AnalysisError != AnalysisError.NoError;
        }

        /// <summary>
        /// With AnalyseRequested false this is always false; otherwise a missing setup or result
        /// counts as an inspection error, the case the two methods above leave out.
        /// </summary>
        public static bool HasInspectionError(this CmaxV2Measure measure, bool AnalyseRequested)
        {
            if (!AnalyseRequested) return false;
            return measure.AnalysisSetup == null || measure.AnalysisSetup.Result == null;
        }

        /// <summary>
        /// Both multi-fiber kinds share one label; any value not listed throws with the parameter
        /// name.
        /// </summary>
        public static string AsAbbreviatedString(this ConnectorType connectorType)
        {
            switch (connectorType)
            {
                case ConnectorType.SingleFiber:
                    return Base.Resources.ConnectorSingleFiberAbr;
                case ConnectorType.MultipleFiber:
                case ConnectorType.ThreeCapturesMultipleFibers:
                    return Base.Resources.ConnectorMultipleFiberAbr;
                case ConnectorType.FiberStub:
                    return Base.Resources.ConnectorSingleFiberReceptacleAbr;
                case ConnectorType.MultiFiberStub:
                    return Base.Resources.ConnectorMultiFiberReceptacleAbr;
                default:
                    throw new ArgumentOutOfRangeException(nameof(connectorType));
            }
        }

        /// <summary>
        /// Only the three listed sub types have labels; any other value throws.
        /// </summary>
        public static string AsAbbreviatedString(this ConnectorSubType connectorSubType)
        {
            switch (connectorSubType)
            {
                case ConnectorSubType.MpoMtp:
                    return Base.Resources.ConnectorSubTypeMpoMtp;
                case ConnectorSubType.Optitip:
                    return Base.Resources.ConnectorSubTypeOptitip;
                case ConnectorSubType.QOdc:
                    return Base.Resources.ConnectorSubTypeQOdc;
                default:
                    throw new ArgumentOutOfRangeException(nameof(connectorSubType));
            }
        }

        /// <summary>
        /// Both LC tips share the LC APC resource and E2000 returns fixed, non-localized text; any
        /// other tip, DEFAULT_TIP included, gets the unspecified label.
        /// </summary>
        public static string AsString(this Tip tip)
        {
            switch (tip)
            {
                case Tip.FIPT_400_LC:
                case Tip.FIPT_400_LC_APC:
                    return Base.Resources.FipTipLcApc;
                case Tip.FIPT_400_E2000_APC:
                    return "E2000";
            }
            return Base.Resources.FipTipUnspecified;
        }

        /// <summary>
        /// Builds the text in two parts: the measured polarity label, then a suffix for the
        /// expected polarity. Example: polarity B with expected A gives PolarityB followed by
        /// ExpectedPolarityA; an expected value other than A, B or C appends nothing.
        /// </summary>
        public static string AsResultString(this Polarity polarity, Polarity expected)
        {
            // Kept as the result when the measured polarity is none of A, B or C.
            var polarityAsString = Fip.Resources.Properties.Fip.Resources.NonStandardPolarity;

            switch (polarity)
            {
                case Polarity.A:
                    polarityAsString = Fip.Resources.Properties.Fip.Resources.PolarityA;
                    break;
                case Polarity.B:
                    polarityAsString = Fip.Resources.Properties.Fip.Resources.PolarityB;
                    break;
                case Polarity.C:
                    polarityAsString = Fip.Resources.Properties.Fip.Resources.PolarityC;
                    break;
            }

            switch (expected)
            {
                case Polarity.A:
                    polarityAsString += Fip.Resources.Properties.Fip.Resources.ExpectedPolarityA;
                    break;
                case Polarity.B:
                    polarityAsString += Fip.Resources.Properties.Fip.Resources.ExpectedPolarityB;
                    break;
                case Polarity.C:
                    polarityAsString += Fip.Resources.Properties.Fip.Resources.ExpectedPolarityC;
                    break;
            }

            return polarityAsString;
        }

        /// <summary>
        /// Walks the fibers in list order and joins the Index of each one marked NoContinuity.
        /// Example: fibers 3 and 7 discontinuous give "3, 7" formatted into DiscontinuitiesFound;
        /// no such fiber, or an empty list, returns AllFiberContinuous.
        /// </summary>
        public static string GetContinuityResultAsString(this List<FiberResult> fiberResults)
        {
            var hasFound = false;
            var result = Fip.Resources.Properties.Fip.Resources.AllFiberContinuous;
            var fiberIndexes = new StringBuilder();
            foreach (var fiberResult in fiberResults)
            {
                if (fiberResult.Continuity != Continuity.NoContinuity) continue;
                // The first match is appended bare and later ones after ", ", so the list never
                // starts with a separator.
                if (!hasFound)
                {
                    hasFound = true;
                    fiberIndexes.Append(fiberResult.Index);
                }
                else
                {
                    fiberIndexes.Append(", " + fiberResult.Index);
                }
            }

            if (hasFound)
            {
                // The StringBuilder is passed as the format argument and rendered through its
                // ToString.
                result = string.Format(Fip.Resources.Properties.Fip.Resources.DiscontinuitiesFound, fiberIndexes);
            }
            return result;
        }

        /// <summary>
        /// Same joining pattern as the continuity summary, but a fiber is reported only if it has
        /// MFAnalysisResults, that result is not Pass, and it holds at least one zone result.
        /// </summary>
        public static string GetInspectionResultAsString(this List<FiberResult> fiberResults)
        {
            var hasFound = false;
            var result = Fip.Resources.Properties.Fip.Resources.AllFiberInspectionPass;
            var fiberIndexes = new StringBuilder();
            foreach (var fiberResult in fiberResults)
            {
                if (fiberResult.MFAnalysisResults == null || fiberResult.MFAnalysisResults.Pass) continue;
                // A failing fiber with no zone results is skipped, so it isn't listed as an
                // inspection failure.
                if (fiberResult.MFAnalysisResults.FiberZoneAnalysisResults.Count <= 0) continue;
                if (!hasFound)
                {
                    hasFound = true;
                    fiberIndexes.Append(fiberResult.Index);
                }
                else
                {
                    fiberIndexes.Append(", " + fiberResult.Index);
                }
            }

            if (hasFound)
            {
                result = string.Format(Fip.Resources.Properties.Fip.Resources.InspectionFailOnFibers, fiberIndexes);
            }
            return result;
        }

        /// <summary>
        /// Full-length counterpart of the abbreviated connector label, with the same grouping of
        /// the two multi-fiber kinds and the same throw on unknown values.
        /// </summary>
        public static string AsString(this ConnectorType connectorType)
        {
            switch (connectorType)
            {
                case ConnectorType.SingleFiber:
                    return Base.Resources.ConnectorSingleFiber;
                case ConnectorType.MultipleFiber:
                case ConnectorType.ThreeCapturesMultipleFibers:
                    return Base.Resources.ConnectorMultipleFiber;
                case ConnectorType.FiberStub:
                    return Base.Resources.ConnectorSingleFiberReceptacle;
                case ConnectorType.MultiFiberStub:
                    return Base.Resources.ConnectorMultiFiberReceptacle;
                default:
                    throw new ArgumentOutOfRangeException(nameof(connectorType));
            }
        }

        /// <summary>
        /// NotDefined has its own resource text; only values outside the three listed throw.
        /// </summary>
        public static string AsString(this FiberType fiberType)
        {
            switch (fiberType)
            {
                case FiberType.NotDefined:
                    return Base.Resources.FiberTypeNotDefined;
                case FiberType.SingleMode:
                    return Base.Resources.FiberTypeSingleMode;
                case FiberType.MultipleMode:
                    return Base.Resources.FiberTypeMultiMode;
                default:
                    throw new ArgumentOutOfRangeException(nameof(fiberType));
            }
        }

        /// <summary>
        /// Localized names for the four polishing types; any other value throws.
        /// </summary>
        public static string AsString(this PolishingType polishingType)
        {
            switch (polishingType)
            {
                case PolishingType.NotDefined:
                    return Base.Resources.PolishingTypeNotDefined;
                case PolishingType.AnglePhysicalContact:
                    return Base.Resources.PolishingTypeAnglePhysicalContact;
                case PolishingType.PhysicalContact:
                    return Base.Resources.PolishingTypePhysicalContact;
                case PolishingType.UltraPhysicalContact:
                    return Base.Resources.PolishingTypeUltraPhysicalContact;
                default:
                    throw new ArgumentOutOfRangeException(nameof(polishingType));
            }
        }
        /// <summary>
        /// Fixed, non-localized abbreviations, unlike AsString; NotDefined shows as NA.
        /// </summary>
        public static string AsAbbreviatedString(this PolishingType polishingType)
        {
            switch (polishingType)
            {
                case PolishingType.NotDefined:
                    return "NA";
                case PolishingType.AnglePhysicalContact:
                    return "APC";
                case PolishingType.PhysicalContact:
                    return "PC";
                case PolishingType.UltraPhysicalContact:
                    return "UPC";
                default:
                    throw new ArgumentOutOfRangeException(nameof(polishingType));
            }
        }

        /// <summary>
        /// Localized names for the three sensitivity modes; any other value throws.
        /// </summary>
        public static string AsString(this AnalysisSensitivityMode analysisSensitivityMode)
        {
            switch (analysisSensitivityMode)
            {
                case AnalysisSensitivityMode.Manufacturing:
                    return Base.Resources.AnalysisModeManufacturing;
                case AnalysisSensitivityMode.OutsidePlant:
                    return Base.Resources.AnalysisModeOutsidePlant;
                case AnalysisSensitivityMode.Production:
                    return Base.Resources.AnalysisModeProduction;
                default:
                    throw new ArgumentOutOfRangeException(nameof(analysisSensitivityMode));
            }
        }

        /// <summary>
        /// true maps to the Enabled resource and false to Disabled; nothing here depends on coating
        /// data.
        /// </summary>
        public static string AsARCoatedString(this bool isEnabled)
        {
            var arString = Base.Resources.Disabled;
            if (isEnabled)
                arString = Base.Resources.Enabled;

            return arString;
        }

        /// <summary>
        /// Only IecEd3 gets a localized name; every other standard yields the fixed text Other.
        /// </summary>
        public static string AsFipThrestholdStandardString(this FipThresholdStandard fipThresholdStandard)
        {
            var thresholdsStandardString = "Unknown";
            if (fipThresholdStandard == FipThresholdStandard.IecEd3)
            {
                thresholdsStandardString = Fip.Resources.Properties.Fip.Resources.IECEdition3;
            }
            else
            {
                thresholdsStandardString = "Other";
            }
            return thresholdsStandardString;
        }

        /// <summary>
        /// True only for IecEd3, the same case that gets the localized label above.
        /// </summary>
        public static bool IsThresholdStandardEdition3(this FipThresholdStandard fipThresholdStandard)
        {
            return fipThresholdStandard == FipThresholdStandard.IecEd3;
        }

        /// <summary>
        /// The integer is inserted into the CladdingFormat resource string with string.Format.
        /// </summary>
        public static string AsCladdingString(this int cladding)
        {
            return string.Format(Base.Resources.CladdingFormat, cladding);
        }

        /// <summary>
        /// Shifts auto-naming field ids to 100 and up. Example: an enum value of 2 becomes 102;
        /// GetCustomIDValue compares against this result to recognise the Frame field.
        /// </summary>
        public static int ToAppSpecificField(this FipAutoNamingField field)
        {
            return 100 + (int) field;
        }

        /// <summary>
        /// Makes syncMeasure's CustomIDList and CustomIDConfigurationList match refMeasure's. When
        /// a target list exists with the same count, items are compared position by position and
        /// edited in place; otherwise the target list is replaced by a new collection of copies and
        /// a change is always reported.
        /// </summary>
        public static bool SynchronizeCustomIDCollections(this CmaxV2Measure refMeasure, Measure syncMeasure)
        {
            var hasChanged = false;
            if (syncMeasure.CustomIDList != null && syncMeasure.CustomIDList.Count == refMeasure.CustomIDList.Count)
            {
                //Existing customID collection, Updating item one by one.
                var cindex = 0;
                foreach (var refmeasureCustomId in refMeasure.CustomIDList)
                {
                    // Items are paired by position, not by name, so both lists must be in the same
                    // order.
                    var resultCustomId = syncMeasure.CustomIDList[cindex];
                    if (resultCustomId.Name != refmeasureCustomId.Name)
                    {
                        // When the reference name is in Utility.NoneNames and the target name
                        // passes NoneNames.ContainsNonEmpty, the target name is cleared rather
                        // than copied, and this branch leaves hasChanged as it is.
                        if (Utility.NoneNames.Contains(refmeasureCustomId.Name) && Utility.NoneNames.ContainsNonEmpty(resultCustomId.Name)) //If both measure doesn't have standard none, then just make empty it
                        {
                            resultCustomId.Name = string.Empty;
                        }
                        else
                        {
                            resultCustomId.Name = refmeasureCustomId.Name;
                            hasChanged = true;
                        }
                    }
                    // Value and Level are compared and copied together, so a difference in Level
                    // alone still triggers the copy.
                    if (resultCustomId.Value != refmeasureCustomId.Value || resultCustomId.Level != refmeasureCustomId.Level)
                    {
                        resultCustomId.Value = refmeasureCustomId.Value;
                        resultCustomId.Level = refmeasureCustomId.Level; //The value can send an Empty sting if Name is TID, ensure that Level get copied
                        hasChanged = true;
                    }
                    cindex++;
                }
            }
            else
            {
                //Could not update the Items one by one, copying it fully
                syncMeasure.CustomIDList = new CustomIDCollection();
                // Each entry is a new CustomID built from name and value with Level set
                // afterwards, so the target never shares item objects with the reference.
                foreach (var refmeasureCustomId in refMeasure.CustomIDList)
                {
                    var syncCustomID = new CustomID(refmeasureCustomId.Name, refmeasureCustomId.Value)
                    {
                        Level = refmeasureCustomId.Level
                    };
                    syncMeasure.CustomIDList.Add(syncCustomID);
                }
                hasChanged = true;
            }
            // Same in-place-or-rebuild scheme for configuration entries, which also carry the
            // auto-increment settings.
            if (syncMeasure.CustomIDConfigurationList != null && syncMeasure.CustomIDConfigurationList.Count == refMeasure.CustomIDConfigurationList.Count)
            {
                //Existing customID collection, Updating item one by one.
                var cindex = 0;
                foreach (var refmeasureCustomId in refMeasure.CustomIDConfigurationList)
                {
                    var resultCustomId = syncMeasure.CustomIDConfigurationList[cindex];
                    if (resultCustomId.Name != refmeasureCustomId.Name)
                    {
                        if (Utility.NoneNames.Contains(refmeasureCustomId.Name) && Utility.NoneNames.ContainsNonEmpty(resultCustomId.Name)) //If both measure doesn't have standard none, then just make empty it
                            resultCustomId.Name = string.Empty;
                        else
                        {
                            resultCustomId.Name = refmeasureCustomId.Name;
                            hasChanged = true;
                        }
                    }
                    // A difference in any of these six fields copies all six at once.
                    if (resultCustomId.Value != refmeasureCustomId.Value || resultCustomId.Level != refmeasureCustomId.Level ||
                        resultCustomId.AutoIncrement != refmeasureCustomId.AutoIncrement ||
                        resultCustomId.IncrementStart != refmeasureCustomId.IncrementStart ||
                        resultCustomId.IncrementStep != refmeasureCustomId.IncrementStep ||
                        resultCustomId.IncrementStop != refmeasureCustomId.IncrementStop)
                    {
                        resultCustomId.Value = refmeasureCustomId.Value;
                        resultCustomId.Level = refmeasureCustomId.Level; //The value can send an Empty sting if Name is TID, ensure that Level get copied
                        resultCustomId.AutoIncrement = refmeasureCustomId.AutoIncrement;
                        resultCustomId.IncrementStart = refmeasureCustomId.IncrementStart;
                        resultCustomId.IncrementStep = refmeasureCustomId.IncrementStep;
                        resultCustomId.IncrementStop = refmeasureCustomId.IncrementStop;
                        hasChanged = true;
                    }
                    cindex++;
                }
            }
            else
            {
                //Could not update the Items one by one, copying it fully
                syncMeasure.CustomIDConfigurationList = new CustomIDConfigurationCollection();
                // The rebuild copies every configuration field into new objects, and hasChanged is
                // set even when the reference list is empty.
                foreach (var refmeasureCustomId in refMeasure.CustomIDConfigurationList)
                {
                    var syncCustomID = new CustomIDConfiguration
                    {
                        Name = refmeasureCustomId.Name,
                        Value = refmeasureCustomId.Value,
                        Level = refmeasureCustomId.Level,
                        AutoIncrement = refmeasureCustomId.AutoIncrement,
                        IncrementStart = refmeasureCustomId.IncrementStart,
                        IncrementStep = refmeasureCustomId.IncrementStep,
                        IncrementStop = refmeasureCustomId.IncrementStop
                    };
                    syncMeasure.CustomIDConfigurationList.Add(syncCustomID);
                }
                hasChanged = true;
            }

            return hasChanged;
        }


        /// <summary>
        /// Job, cable and fiber information are cloned and cast with as, while operators, connector
        /// id and frame are assigned directly; nothing else on measure changes here.
        /// </summary>
        public static void CopyIdentification(this CmaxV2Measure measure, CmaxV2Measure idMeasure)
        {
            measure.JobInformation = idMeasure.JobInformation.Clone() as JobInformation;
            measure.CableInformation = idMeasure.CableInformation.Clone() as CableInformation;
            measure.FiberInformation = idMeasure.FiberInformation.Clone() as FiberInformation;
            measure.OperatorA = idMeasure.OperatorA;
            measure.OperatorB = idMeasure.OperatorB;
            measure.ConnectorId = idMeasure.ConnectorId;
            measure.Frame = idMeasure.Frame;
        }

        /// <summary>
        /// Returns the OriginalField of each configuration with AutoIncrement set, in list order; a
        /// null configuration list gives an empty list.
        /// </summary>
        public static List<int> GetCustomIDAutoIncrementFields(this CmaxV2Measure measure)
        {
            var result = new List<int>();
            var customIdConfigs = measure.FipCustomIDConfigurationList;
            if (customIdConfigs != null)
            {
                foreach (var config in customIdConfigs)
                {
                    if (config.AutoIncrement)
                        result.Add(config.OriginalField);
                }
            }

            return result;
        }

        /// <summary>
        /// The Frame id built by ToAppSpecificField returns measure.Frame directly; other ids are
        /// matched against OriginalField in FipCustomIDList, first match wins, and no list or no
        /// match gives an empty string.
        /// </summary>
        public static string GetCustomIDValue(this CmaxV2Measure measure, int fieldId)
        {
            if (fieldId == FipAutoNamingField.Frame.ToAppSpecificField())
                return measure.Frame;

            var customIds = measure.FipCustomIDList;
            if (customIds != null)
            {
                var customId = customIds.FirstOrDefault(c => c.OriginalField == fieldId);
                if (customId != null)
                {
                    return customId.Value;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// All returns true on an empty sequence, so a zone with no defect criteria counts as
        /// passing.
        /// </summary>
        public static bool IsDefectPass(this Zone zone)
        {
            return
                zone.DefectsCriteria.All(
                    defectsCriterion => defectsCriterion.Results.Pass);
        }

        /// <summary>
        /// Same rule for scratches: a zone with no scratch criteria counts as passing.
        /// </summary>
        public static bool IsScratchPass(this Zone zone)
        {
            return
                zone.ScratchesCriteria.All(
                    scratchsCriterion => scratchsCriterion.Results.Pass);
        }

        /// <summary>
        /// DEFAULT_TIP is always first; APC adds the LC APC and E2000 tips, and every other
        /// polishing type, NotDefined included, returns only the default tip.
        /// </summary>
        public static Tip[] AsSuggestedTips(this PolishingType polishingType)
        {
            var result = new List<Tip>() { Tip.DEFAULT_TIP }; // All Tip are compatible with default Tip
            switch (polishingType)
            {
                case PolishingType.AnglePhysicalContact:
                    result.Add(Tip.FIPT_400_LC_APC);
                    result.Add(Tip.FIPT_400_E2000_APC);
                    break;
                case PolishingType.PhysicalContact:
                    //Nothing additionnal to the basic tip
                    break;
                case PolishingType.UltraPhysicalContact:
                    //Nothing additionnal to the basic tip
                    break;
            }
            return result.ToArray();
        }

        /// <summary>
        /// Three-state result: null for no result, an analysis error, or no zone results; otherwise
        /// the stored Pass value.
        /// </summary>
        public static bool? GetResult(this FiberAnalysisResult result)
        {
            if (result == null || result.AnalysisError != AnalysisError.NoError ||
                result.FiberZoneAnalysisResults == null || !result.FiberZoneAnalysisResults.Any())
                return null;

            return result.Pass;
        }

        /// <summary>
        /// Copies each zone's defect and scratch flags into a new OverlayOptions. The loop stops at
        /// the shorter of the zone list and the ZoneOptions array. Example: 4 zones and 3 option
        /// slots set slots 0 to 2; the fourth zone is ignored, and extra slots keep whatever
        /// OverlayOptions gave them.
        /// </summary>
        public static OverlayOptions CreateOverlayOptions(this AnalysisSetup analysisSetup)
        {
            var overlayOptions = new OverlayOptions();
            for (int i = 0; i < analysisSetup.Zones.Count && i < overlayOptions.ZoneOptions.Length; i++)
            {
                overlayOptions.ZoneOptions[i].DrawDefects = analysisSetup.Zones[i].IsDefectsAnalysisActive;
                overlayOptions.ZoneOptions[i].DrawStratches = analysisSetup.Zones[i].IsScratchesAnalysisActive;
            }

            return overlayOptions;
        }
    }
}
