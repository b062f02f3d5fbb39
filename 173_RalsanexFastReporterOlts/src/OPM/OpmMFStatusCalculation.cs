/*
 * Grades loss readings against whichever threshold family the result's threshold set carries,
 * writing a Verdict onto each reading and fiber length in place. GetGlobalResultStatus picks one
 * of four graders (OPM, dynamic link, cabling, network application) and falls back to OPM grading.
 * Each grader walks the measurements in order and passes over fibers named in fibersEvaluated. It
 * matches a threshold entry by wavelength, classifies each reading through
 * OpmFileProcessing.GetReadingValidity, and parses the loss from the first space-separated token
 * of the formatted log text. The running global verdict is overwritten by each non-Pass status, so
 * it ends as the last non-Pass status seen, not the worst one.
 */
using System;
using System.Globalization;
using System.Linq;
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Opm;
using Kernos = Ralsanex.Kernos;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.Olts;
using Ralsanex.FastReporter.OltsPlug.OPM;

namespace Ralsanex.FastReporter.Olts.OPM
{
    /// <summary>
    /// Holds no state: every member is static and only changes the Status fields of the objects
    /// passed in.
    /// </summary>
    public class OpmMfStatusCalculation
    {
        /// <summary>
        /// Picks the first non-null kind in the order OPM, dynamic link, cabling, network
        /// application, so a set carrying several kinds is graded by only one of them. A null
        /// ThresholdSet, or one with none of the four, goes to OPM grading; there no wavelength
        /// entry can match, so every non-skipped reading becomes Untested.
        /// </summary>
        internal static Verdict GetGlobalResultStatus(OpmResultData opmResultData, IApplicationSetting applicationSetting, string fibersEvaluated, Verdict globalResultStatus)
        {
            if (opmResultData.ThresholdSet?.OpmThresholds != null)
            {
                return GetOpmThresholdsVerdict(
                    opmResultData, applicationSetting, fibersEvaluated, globalResultStatus);
            }
            else if (opmResultData.ThresholdSet?.DynamicLinkThresholds != null)
            {
                return GetDynamicLinkThresholdsVerdict(
                    opmResultData, applicationSetting, fibersEvaluated, globalResultStatus);
            }
            else if (opmResultData.ThresholdSet?.CablingThresholds != null)
            {
                return GetCablingThresholdsVerdict(
                    opmResultData, applicationSetting, fibersEvaluated, globalResultStatus);
            }
            else if (opmResultData.ThresholdSet?.NetworkAppThresholds != null)
            {
                return GetNetworkApplicationThresholdsVerdict(
                    opmResultData, applicationSetting, fibersEvaluated, globalResultStatus);
            }
            else
            {
                return GetOpmThresholdsVerdict(
                    opmResultData, applicationSetting, fibersEvaluated, globalResultStatus);
            }
        }

        /// <summary>
        /// Grades readings only when a stored standard threshold matches this result; otherwise
        /// every non-skipped reading and its fiber length become Untested.
        /// </summary>
        private static Verdict GetNetworkApplicationThresholdsVerdict(OpmResultData opmResultData, IApplicationSetting applicationSetting, string fibersEvaluated, Verdict globalResultStatus)
        {
            var networkApplicationThreshold = opmResultData.ThresholdSet?.NetworkAppThresholds;
            var skippedFiberList = OpmFileProcessing.FibersToSkip(fibersEvaluated);
            var isStandardThresholdMatch = false;

            var count = 0;
            var standardThreshold = OpmFileProcessing.GetStandardThresholds(applicationSetting);
            var fiberType = OpmFileProcessing.GetFiberType(opmResultData);

            // A match needs the same fiber type string, a non-null NetworkAppThresholds and the
            // same threshold-set name. string.Equals is ordinal and case-sensitive, so names
            // differing only in case do not match.
            if (standardThreshold.Any(a => a.FiberType.Equals(fiberType.ToString()) && a.NetworkAppThresholds != null && opmResultData.ThresholdSet?.Name != null && a.Name.Equals(opmResultData.ThresholdSet.Name)))
            {
                isStandardThresholdMatch = true;
            }
            foreach (var opmMeasurement in opmResultData.Measurements)
            {
                if (networkApplicationThreshold != null)
                {
                    // The counter cycles 1 to 12, and the 13th measurement resets it to 1. A
                    // skipped fiber number N therefore drops measurements N, N+12, N+24 and so on;
                    // skipping 3 drops positions 3, 15 and 27.
                    if (count >= 12) { count = 0; }
                    count++;
                    if (skippedFiberList.Contains(count)) { continue; }
                }
                // Wavelengths must be exactly equal; the first matching entry wins, and null means
                // this wavelength has no limits.
                var networkThresholdWavelength = networkApplicationThreshold?.FirstOrDefault(t => t.Wavelength?.Value != null && t.Wavelength.Value.Value == opmMeasurement.Wavelength.Value);
                foreach (var opmMeasurementReading in opmMeasurement.Readings)
                {
                    OpmFileProcessing.GetReadingValidity(opmMeasurementReading, out bool isReadingBelowNoiseFloorLimit, out bool isSaturationReading, out bool isFaultyReading);

                    // A faulty reading is Untested and forces the global verdict to Untested,
                    // whatever the standard match.
                    if (networkApplicationThreshold != null && isFaultyReading != false)
                    {
                        opmMeasurementReading.Status = globalResultStatus = Verdict.Untested;
                    }
                    else if (isStandardThresholdMatch && networkThresholdWavelength != null)
                    {
                        // Noise-floor and saturated readings fail here even if neither Min nor Max
                        // is applied, unlike the OPM grader.
                        if (isReadingBelowNoiseFloorLimit || isSaturationReading)
                        {
                            opmMeasurementReading.Status = Verdict.Fail;
                        }
                        else
                        {
                            // A log text such as "-3.25 dB" yields -3.25 under the invariant
                            // culture; a non-numeric first token throws FormatException.
                            opmMeasurementReading.Status = SetWavelengthDependentResultStatusForNetworkApplicationThreshold(Convert.ToDouble(opmMeasurementReading.Formatted.Log.Split(' ')[0], CultureInfo.InvariantCulture), networkThresholdWavelength);
                        }
                        if (opmMeasurementReading.Status != Verdict.Pass)
                        {
                            globalResultStatus = opmMeasurementReading.Status;
                        }
                        // This sits inside the reading loop, so the length verdict is recomputed
                        // once per reading; each pass gives the same result.
                        if (opmResultData.ThresholdSet != null && opmMeasurement.FiberLength != null)
                        {
                            opmMeasurement.FiberLength.Status = SetWavelengthIndependentResultStatus(opmMeasurement, opmResultData.ThresholdSet.LengthThresholds, applicationSetting);
                        }
                    }

                    else
                    {
                        // The unmatched path also marks the fiber length Untested, and the check
                        // after the loop then folds it into the global verdict.
                        globalResultStatus = opmMeasurementReading.Status = Verdict.Untested;
                        if (opmMeasurement.FiberLength != null)
                        {
                            opmMeasurement.FiberLength.Status = Verdict.Untested;
                        }
                    }
                }
                // The fiber length verdict is folded in after all readings of the measurement, so
                // a non-Pass length overrides that measurement's reading verdicts.
                if (opmMeasurement.FiberLength != null && opmMeasurement.FiberLength.Status != Verdict.Pass)
                {
                    globalResultStatus = opmMeasurement.FiberLength.Status;
                }
            }
            return globalResultStatus;
        }

        /// <summary>
        /// Budget-based grading: the allowed loss depends on connector and splice counts and on
        /// fiber length rather than on fixed Min/Max values.
        /// </summary>
        private static Verdict GetCablingThresholdsVerdict(OpmResultData opmResultData, IApplicationSetting applicationSetting, string fibersEvaluated, Verdict globalResultStatus)
        {
            var cablingThreshold = opmResultData.ThresholdSet?.CablingThresholds;
            // With no link definition, 2 connectors and 0 splices are assumed.
            var connectorCount = opmResultData.LinkDefinition?.ConnectorCount ?? 2;
            var spliceCount = opmResultData.LinkDefinition?.SpliceCount ?? 0;
            var isStandardThresholdMatch = false;
            var skippedFiberList = OpmFileProcessing.FibersToSkip(fibersEvaluated);
            var count = 0;

            var standardThreshold = OpmFileProcessing.GetStandardThresholds(applicationSetting);
            var fiberType = OpmFileProcessing.GetFiberType(opmResultData);
            // Unlike the network application grader, the threshold-set name is not compared; fiber
            // type and a non-null CablingThreshold are enough.
            if (standardThreshold.Any(a => a.FiberType.Equals(fiberType.ToString()) && a.CablingThreshold != null))
            {
                isStandardThresholdMatch = true;
            }

            foreach (var opmMeasurement in opmResultData.Measurements)
            {
                if (count >= 12) { count = 0; }
                count++;
                if (skippedFiberList.Contains(count)) { continue; } //skip the fibers to skip
                var cablingThresholdWavelength = cablingThreshold?.FirstOrDefault(t => t.Wavelength?.Value != null && t.Wavelength.Value.Value == opmMeasurement.Wavelength.Value);
                foreach (var opmMeasurementReading in opmMeasurement.Readings)
                {
                    OpmFileProcessing.GetReadingValidity(opmMeasurementReading, out bool isReadingBelowNoiseFloorLimit, out bool isSaturationReading, out bool isFaultyReading);
                    // A faulty reading becomes Untested only when a wavelength entry exists.
                    // Otherwise it falls through and is graded by the other two flags.
                    if (cablingThresholdWavelength != null && isFaultyReading != false)
                    {
                        opmMeasurementReading.Status = globalResultStatus = Verdict.Untested;
                    }
                    else
                    {
                        if (isReadingBelowNoiseFloorLimit || isSaturationReading)
                        {
                            opmMeasurementReading.Status = Verdict.Fail;
                        }
                        else if (isStandardThresholdMatch)
                        {
                            // cablingThresholdWavelength may be null here; the budget helper then
                            // decides, and a null budget yields Untested.
                            opmMeasurementReading.Status = SetCablingResultStatus(Convert.ToDouble(opmMeasurementReading.Formatted.Log.Split(' ')[0], CultureInfo.InvariantCulture), cablingThresholdWavelength, opmMeasurement, connectorCount, spliceCount, applicationSetting);
                        }
                        else
                        {
                            opmMeasurementReading.Status = Verdict.Untested;
                        }

                        if (opmMeasurementReading.Status != Verdict.Pass)
                        {
                            globalResultStatus = opmMeasurementReading.Status;
                        }
                    }
                }
                // Cabling grading never evaluates fiber length: it is always Untested and is not
                // folded into the global verdict.
                if (opmMeasurement.FiberLength != null)
                {
                    opmMeasurement.FiberLength.Status = Verdict.Untested;
                }
            }
            return globalResultStatus;
        }

        /// <summary>
        /// Any exception raised while grading is passed on to the caller rather than returning a
        /// partial verdict.
        /// </summary>
        private static Verdict GetOpmThresholdsVerdict(OpmResultData opmResultData, IApplicationSetting applicationSetting, string fibersEvaluated, Verdict globalResultStatus)
        {
            try
            {
                var opmThreshold = opmResultData.ThresholdSet?.OpmThresholds;
                var skippedFiberList = OpmFileProcessing.FibersToSkip(fibersEvaluated);
                var count = 0;
                foreach (var opmMeasurement in opmResultData.Measurements)
                {
                    if (count >= 12) { count = 0; }
                    count++;
                    if (skippedFiberList.Contains(count)) { continue; } //skip the fibers to skip
                    var opmThresholdWavelength =
                        opmThreshold?.FirstOrDefault(t =>
                            t.Wavelength?.Value != null && t.Wavelength.Value.Value == opmMeasurement.Wavelength.Value);
                    foreach (var opmMeasurementReading in opmMeasurement.Readings)
                    {
                        OpmFileProcessing.GetReadingValidity(opmMeasurementReading, out bool isReadingBelowNoiseFloorLimit, out bool isSaturationReading, out bool isFaultyReading);

                        // Readings at a wavelength with no entry become Untested and force the
                        // global verdict to Untested.
                        if (opmThresholdWavelength != null)
                        {
                            if (isFaultyReading)
                            {
                                opmMeasurementReading.Status = globalResultStatus = Verdict.Untested;
                            }
                            else if (isReadingBelowNoiseFloorLimit)
                            {
                                // A reading below the noise floor fails only if a Min limit is
                                // applied, since an unmeasurably low value can only break a lower
                                // bound.
                                opmMeasurementReading.Status = opmThresholdWavelength.Min?.Applied == true ? Verdict.Fail : Verdict.Untested;
                            }
                            else if (isSaturationReading)
                            {
                                // Likewise, a saturated reading fails only if a Max limit is
                                // applied; otherwise it stays Untested.
                                opmMeasurementReading.Status = opmThresholdWavelength.Max?.Applied == true ? Verdict.Fail : Verdict.Untested;
                            }
                            else
                            {
                                opmMeasurementReading.Status = SetWavelengthDependentResultStatus(
                                    Convert.ToDouble(opmMeasurementReading.Formatted.Log.Split(' ')[0],
                                        CultureInfo.InvariantCulture), opmThresholdWavelength);
                            }

                            if (opmMeasurementReading.Status != Verdict.Pass)
                            {
                                globalResultStatus = opmMeasurementReading.Status;
                            }
                        }
                        else
                        {
                            globalResultStatus = opmMeasurementReading.Status = Verdict.Untested;
                        }
                    }

                    // Length is graded once per measurement after its readings, using the set's
                    // LengthThresholds.
                    if (opmResultData.ThresholdSet != null && opmMeasurement.FiberLength != null)
                    {
                        opmMeasurement.FiberLength.Status = SetWavelengthIndependentResultStatus(opmMeasurement,
                            opmResultData.ThresholdSet.LengthThresholds, applicationSetting);
                    }

                    if (opmMeasurement.FiberLength != null && opmMeasurement.FiberLength.Status != Verdict.Pass)
                    {
                        globalResultStatus = opmMeasurement.FiberLength.Status;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return globalResultStatus;
        }

        private static Verdict GetDynamicLinkThresholdsVerdict(OpmResultData opmResultData, IApplicationSetting applicationSetting, string fibersEvaluated, Verdict globalResultStatus)
        {
            // Unlike the other graders, a reading at a wavelength with no entry keeps its previous
            // Status, which is still folded in below.
            var dynamicThreshold = opmResultData.ThresholdSet?.DynamicLinkThresholds;
            var connectorCount = opmResultData.LinkDefinition?.ConnectorCount ?? 2;
            var spliceCount = opmResultData.LinkDefinition?.SpliceCount ?? 0;
            var skippedFiberList = OpmFileProcessing.FibersToSkip(fibersEvaluated);
            var count = 0;
            foreach (var opmMeasurement in opmResultData.Measurements)
            {
                if (count >= 12) { count = 0; }
                count++;
                if (skippedFiberList.Contains(count)) { continue; } //skip the fibers to skip
                var dynamicLinkWavelength = dynamicThreshold?.FirstOrDefault(t => t.Wavelength?.Value != null && t.Wavelength.Value.Value == opmMeasurement.Wavelength.Value);
                foreach (var opmMeasurementReading in opmMeasurement.Readings)
                {
                    OpmFileProcessing.GetReadingValidity(opmMeasurementReading, out bool isReadingBelowNoiseFloorLimit, out bool isSaturationReading, out bool isFaultyReading);
                    if (dynamicLinkWavelength != null)
                    {
                        if (isFaultyReading)
                        {
                            opmMeasurementReading.Status = globalResultStatus = Verdict.Untested;
                            // The continue skips the folding step, which is not needed because the
                            // global verdict is already Untested.
                            continue;
                        }
                        // Out-of-range readings fail without consulting the budget.
                        if (isReadingBelowNoiseFloorLimit || isSaturationReading)
                        {
                            opmMeasurementReading.Status = Verdict.Fail;
                        }
                        else
                        {
                            opmMeasurementReading.Status = SetDynamicLinkResultStatus(
                                Convert.ToDouble(opmMeasurementReading.Formatted.Log.Split(' ')[0],
                                    CultureInfo.InvariantCulture), dynamicLinkWavelength, opmMeasurement, connectorCount,
                                spliceCount, applicationSetting);
                        }
                    }
                    if (opmMeasurementReading.Status != Verdict.Pass)
                    {
                        globalResultStatus = opmMeasurementReading.Status;
                    }
                }
                if (opmResultData.ThresholdSet != null && opmMeasurement.FiberLength != null)
                {
                    opmMeasurement.FiberLength.Status = SetWavelengthIndependentResultStatus(opmMeasurement,
                        opmResultData.ThresholdSet.LengthThresholds, applicationSetting);
                }

                if (opmMeasurement.FiberLength != null && opmMeasurement.FiberLength.Status != Verdict.Pass)
                {
                    globalResultStatus = opmMeasurement.FiberLength.Status;
                }
            }
            return globalResultStatus;
        }

        /// <summary>
        /// Returns Untested when neither limit is applied. Bounds are inclusive: with Max 3.0
        /// applied and no Min, a loss of 3.0 passes and 3.01 fails.
        /// </summary>
        internal static Verdict SetWavelengthDependentResultStatus(double lossValue, OpmThresholds opmThresholds)
        {
            if (opmThresholds?.Max?.Applied != true && opmThresholds?.Min?.Applied != true)
            {
                return Verdict.Untested;
            }

            if ((opmThresholds?.Max?.Applied == true && lossValue > opmThresholds.Max.Value) ||
                (opmThresholds?.Min?.Applied == true && lossValue < opmThresholds.Min.Value))
            {
                return Verdict.Fail;
            }
            return Verdict.Pass;
        }

        /// <summary>
        /// Same rule as SetWavelengthDependentResultStatus, applied to a network application
        /// standard entry.
        /// </summary>
        public static Verdict SetWavelengthDependentResultStatusForNetworkApplicationThreshold(double lossValue, NetAppStd networkApplicationThresholds)
        {
            if (networkApplicationThresholds?.Max?.Applied != true && networkApplicationThresholds?.Min?.Applied != true)
            {
                return Verdict.Untested;
            }

            if ((networkApplicationThresholds?.Max?.Applied == true && lossValue > networkApplicationThresholds.Max.Value) ||
                (networkApplicationThresholds?.Min?.Applied == true && lossValue < networkApplicationThresholds.Min.Value))
            {
                return Verdict.Fail;
            }
            return Verdict.Pass;
        }

        public static Verdict SetWavelengthIndependentResultStatus(OpmMeasurement opmMeasurement, LengthThresholds lengthThresholds, IApplicationSetting applicationSetting)
        {
            // If TryParse fails, fiberActualLength is left at 0, so an empty or unparseable length
            // passes any Max and fails any Min above zero. It parses with the current culture,
            // unlike the invariant-culture loss parsing.
            double.TryParse(OpmFileProcessing.GetFiberLengthValue(opmMeasurement, applicationSetting).Split(' ')[0], out double fiberActualLength);
            // Parsing runs before this check, but its result is not used when neither limit is
            // set.
            if (lengthThresholds?.Max == null && lengthThresholds?.Min == null)
            {
                return Verdict.Untested;
            }

            // Limits are stored in km and passed through Kernos.Convert.ToUnit into the
            // application's DistanceUnit before comparing. Max is checked before Min, and equal
            // values pass.
            if (lengthThresholds.Max != null &&
                     fiberActualLength > Kernos.Convert.ToUnit(lengthThresholds.Max.Length, Kernos.Unit.km,
                         applicationSetting.DistanceUnit))
            {
                return Verdict.Fail;
            }

            if (lengthThresholds.Min != null &&
                fiberActualLength < Kernos.Convert.ToUnit(lengthThresholds.Min.Length, Kernos.Unit.km,
                    applicationSetting.DistanceUnit))
            {
                return Verdict.Fail;
            }

            return Verdict.Pass;
        }

        internal static Verdict SetDynamicLinkResultStatus(double lossValue, DynamicLinkThreshold dynamicLinkThreshold, OpmMeasurement opmMeasurement, int noOfConnections, int noOfSplice, IApplicationSetting applicationSetting)
        {
            var referenceMethod = opmMeasurement.Reference.Method;
            // An empty length string counts as 0. Any other value is parsed from its first token
            // with the current culture and throws if that token is not numeric.
            var fiberActualLength = OpmFileProcessing.GetFiberLengthValue(opmMeasurement, applicationSetting).Equals(string.Empty) ? 0 : double.Parse(OpmFileProcessing.GetFiberLengthValue(opmMeasurement, applicationSetting).Split(' ')[0]);

            double? dynamicLinkLossBudget = null;
            // Only the listed reference methods produce a budget; any other method leaves it null
            // and yields Untested.
            switch (referenceMethod)
            {
                case ReferenceMethod.OneCord:
                case ReferenceMethod.AdapterCord:
                case ReferenceMethod.EquipmentCord:
                    dynamicLinkLossBudget = OpmFileProcessing.GetDynamicLinkLossBudgetForOneCord_AdapterCord_EquipmentCord(dynamicLinkThreshold, noOfConnections, noOfSplice, fiberActualLength);
                    break;
                case ReferenceMethod.TwoCord:
                    dynamicLinkLossBudget = OpmFileProcessing.GetDynamicLinkLossBudgetForTwoCord(dynamicLinkThreshold, noOfConnections, noOfSplice, fiberActualLength);
                    break;
                case ReferenceMethod.ThreeCord:
                    dynamicLinkLossBudget = OpmFileProcessing.GetDynamicLinkLossBudgetForThreeCord(dynamicLinkThreshold, noOfConnections, noOfSplice, fiberActualLength);
                    break;
            }

            if (dynamicLinkLossBudget == null)
            {
                return Verdict.Untested;
            }

            // The budget is converted to text and parsed back under the current culture before
            // comparing. A loss equal to the budget fails: with a budget of 2.5, a loss of 2.5
            // fails and 2.49 passes.
            if (double.Parse(dynamicLinkLossBudget.ToString()) <= lossValue)
            {
                return Verdict.Fail;
            }

            return Verdict.Pass;
        }

        /// <summary>
        /// Same pass/fail rule as SetDynamicLinkResultStatus, but the budget comes from a single
        /// helper that also takes the reference method and reference cord type.
        /// </summary>
        internal static Verdict SetCablingResultStatus(double lossValue, CablingThreshold cablingThreshold, OpmMeasurement opmMeasurement, int noOfConnections, int noOfSplice, IApplicationSetting applicationSetting)
        {
            var referenceCordType = opmMeasurement.Reference.ReferenceCordType;
            var fiberActualLength = OpmFileProcessing.GetFiberLengthValue(opmMeasurement, applicationSetting).Equals(string.Empty) ? 0 : double.Parse(OpmFileProcessing.GetFiberLengthValue(opmMeasurement, applicationSetting).Split(' ')[0]);
            var referenceMethod = opmMeasurement.Reference.Method;
            var dynamicLinkLossBudget = OpmFileProcessing.GetDynamicLinkLossBudgetForLowAttenuationGrade(cablingThreshold,
                noOfConnections, noOfSplice, fiberActualLength, referenceMethod, referenceCordType);

            if (dynamicLinkLossBudget == null)
            {
                return Verdict.Untested;
            }

            // Loss at or above the budget fails.
            if (double.Parse(dynamicLinkLossBudget.ToString()) <= lossValue)
            {
                return Verdict.Fail;
            }

            return Verdict.Pass;
        }
    }
}
