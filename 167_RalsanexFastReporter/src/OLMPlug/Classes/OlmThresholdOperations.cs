/*
 * Reads and rewrites pass/fail thresholds on OLM measurements. It finds the standards that a
 * selection shares or can use, stores the standard keys the user applied, and copies edited grid
 * values (ThresholdItem) into per-wavelength BasicThreshold entries. Most methods resolve each
 * IMeasurement through its reader object: a bidirectional measurement contributes its AB-direction
 * OlmMeasurement, and a unidirectional one contributes itself. The unidirectional (Otdr) and
 * bidirectional (Bidir) collections are then fetched through OlmThresholdProcessing. Grid edits
 * are routed by comparing ThresholdItem.Name with resource strings, and a name with a ";" suffix
 * targets named entries through the part after the semicolon. ApplyStandards and ClearStandards
 * then mark files modified and refresh certification data for every opened measurement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.iOLM;
using Ralsanex.FastReporter.iOLM.Classes;
using Ralsanex.FastReporter.iOLM.Properties;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.FastReporter.OtdrOlm;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Threshold.Standard;
using Ralsanex.Otdr.Value;
using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;
using AXS = Ralsanex.FastReporter.Otdr.AXS;

namespace Ralsanex.FastReporter.OLMPlug.Classes
{
    /// <summary>
    ///     Handles operations required on Thresholds
    /// </summary>
    public sealed class OlmThresholdOperations
    {
        /// <summary>
        ///     The Information in measurements may be different. Get the intersection which is common across all the measurements.
        /// </summary>
        /// <returns></returns>
        public static List<string> GetListOfCommonStandards(List<IMeasurement> measurements)
        {
            // Starts empty so that an empty measurement list returns an empty list rather than
            // null.
            var applicable = new List<string>();
            if (measurements.Count > 0)
            {
                // Seeds the result with the first measurement's threshold names; each later
                // measurement can only narrow this set, never widen it.
                applicable =
                    OlmThresholdProcessing.GetThresholds(measurements[0]).Names.ToList();
                for (var i = 1; i < measurements.Count; i++)
                {
                    // Once the intersection is empty no later measurement can add a name back, so
                    // the loop stops early. Example: {A,B} ∩ {B,C} = {B}, then {B} ∩ {C} = {}, and
                    // any remaining measurements are not read.
                    if (applicable.Count == 0)
                        break;
                    // LINQ Intersect keeps the order of the running list and drops duplicate
                    // names, so a name stored twice in one file appears once in the result.
                    applicable = applicable.Intersect(OlmThresholdProcessing.GetThresholds(measurements[i]).Names.ToList()).ToList();
                }
            }
            return applicable;
        }

        /// <summary>
        /// Unions fiber types across the given measurements and intersects their wavelengths, so a
        /// wavelength is kept only if every measurement that reports wavelengths contains it.
        /// Measurements that resolve to no OlmMeasurement are skipped entirely and neither add
        /// types nor narrow the wavelength set. BuildPredefinedStandardsInfo and
        /// GetApplicableStandards use the two results to test whether standards apply.
        /// </summary>
        private void FetchTypesAndWavelengths(List<IMeasurement> measurements, out Wavelength[] wavelengthArray, out FiberTypes types)
        {
            // Stays None when no measurement resolves to an OlmMeasurement.
            types = FiberTypes.None;
            var wavelengthHash = new HashSet<Wavelength>();
            foreach (var measurement in measurements)
            {
                OlmMeasurement olm = GetOlmMeasurement(measurement);
                if (olm != null)
                {
                    // Together with the |= branch this forms a bitwise OR across measurements.
                    // Example: a first measurement reporting type A and a second reporting B give
                    // A|B.
                    if (types == FiberTypes.None)
                        types = olm.FiberTypes;
                    else
                        types |= olm.FiberTypes;

                    // When every type seen so far is None,
                    // OtdrOlmBaseMeasurement.GetFiberTypeForNone supplies a type from this
                    // measurement. The flag passed to it is true only when the measurement type
                    // equals the iOLM config resource string.
                    if (types == FiberTypes.None)
                        types = OtdrOlmBaseMeasurement.GetFiberTypeForNone(olm, measurement.MeasurementType == Resources.MeasurementTypeIOLM_Config);

                    // A measurement with a null or empty WavelengthsUsed adds no wavelengths and
                    // leaves the running intersection unchanged.
                    if (olm.WavelengthsUsed != null && olm.WavelengthsUsed.Length > 0)
                    {
                        // For Normal trace types the number of entries comes from OtdrParameters
                        // and each value is read from there. Other trace types read
                        // WavelengthsUsed by index.
                        var indexLength = olm.WavelengthsUsed.Length;
                        if (olm.OtdrTraceType == OtdrTraceType.Normal && olm.OtdrParameters != null)
                            indexLength = olm.OtdrParameters.Count;
                        var wavelengths = new Wavelength[indexLength];
                        for (int i = 0; i < wavelengths.Length; i++)
                        {
                            var waveLength = new Wavelength
                            {
                                Value = olm.OtdrTraceType == OtdrTraceType.Normal
                                    ? olm.OtdrParameters[i].Wavelength
                                    : olm.WavelengthsUsed[i]
                            };
                            wavelengths[i] = waveLength;
                        }
                        // An empty set means nothing has been recorded yet, so this measurement's
                        // wavelengths seed it as they are.
                        if (wavelengthHash.Count == 0)
                        {
                            foreach (Wavelength wavelengthParam in wavelengths)
                                wavelengthHash.Add(wavelengthParam);
                        }
                        else
                        {
                            // Depends on Wavelength equality. Example: running set {w1,w2}
                            // intersected with this measurement's {w2,w3} leaves {w2}. The hash
                            // set is cleared and refilled with the result.
                            var intersect = new List<Wavelength>(wavelengthHash).Intersect(wavelengths);
                            wavelengthHash.Clear();
                            foreach (Wavelength wavelengthParam in intersect)
                                wavelengthHash.Add(wavelengthParam);
                        }
                    }
                }
            }
            wavelengthArray = wavelengthHash.ToArray();
        }

        /// <summary>
        ///     Gets wavelengths and fiber types from selected measurements.
        ///     For all committee standards and its standards updates the wavelength and fiber types for all standards present in
        ///     standard file.
        ///     Then filters out unwanted/non-applicable standards and updates the summary links also.
        /// </summary>
        public void BuildPredefinedStandardsInfo(List<IMeasurement> measurements, List<StandardInfo> standards,
            Dictionary<string, Dictionary<string, string>> committeeExampleSummary, Wavelength[] wavelengthLst = null, string fiberType = null)
        {
            // The wavelength array doubles as the on/off switch for the wavelength filter applied
            // to standards further down.
            Wavelength[] wavelengthArray;
            var types = FiberTypes.None;
            // With measurements, types and wavelengths come from them. Otherwise they come from
            // the optional wavelengthLst and fiberType arguments.
            if (measurements != null)
            {
                FetchTypesAndWavelengths(measurements, out wavelengthArray, out types);
            }
            else
            {
                // A null array disables wavelength filtering, so every visible IEC or induced
                // standard is listed. This also happens when measurements is null and no
                // wavelength list is given.
                wavelengthArray = null;
                if (wavelengthLst != null && wavelengthLst.Length > 0)
                {
                    wavelengthArray = wavelengthLst;
                    // fiberType must name a FiberTypes member, because Enum.Parse throws on null
                    // or on an unknown name. It is only parsed when a non-empty wavelength list is
                    // supplied; otherwise types stays None.
                    types = (FiberTypes)Enum.Parse(typeof(FiberTypes), fiberType);
                }
            }
            // Every committee gets an entry in committeeExampleSummary, even one that ends up with
            // no applicable standard.
            foreach (Committee committee in StandardsRepository.Instance.Committees)
            {
                if (!committeeExampleSummary.Keys.Contains(committee.Name))
                {
                    committeeExampleSummary.Add(committee.Name, new Dictionary<string, string>());
                }
                // Keeps standards that are not hidden, whose category is Iec or Induced, and, when
                // wavelengths are known, that have at least one value set applicable to the
                // collected types and wavelengths.
                var standard =
                        committee.Standards.Where(item => !item.Hidden).Where(
                            item => item.Category == StandardCategory.Iec || item.Category == StandardCategory.Induced).Where(
                            item => wavelengthArray == null || item.Values.IsAnyApplicable(types, wavelengthArray, true));

                foreach (var item in standard)
                {
                    // Appends to the caller's list without removing or deduplicating existing
                    // entries. GroupName falls back to the committee name. BelongsToOtherCategory
                    // is true only when the committee defines its own group name.
                    standards.Add(new StandardInfo
                    {
                        StandardName = item.Name,
                        StandardKey = item.Key,
                        CommitteeKey = item.CommitteeKey,
                        CommitteeName = committee.Name,
                        GroupName = string.IsNullOrEmpty(committee.GroupName) ? committee.Name : committee.GroupName,
                        BelongsToOtherCategory = !string.IsNullOrEmpty(committee.GroupName)
                    });
                    // Summaries are keyed by standard name within a committee, so a second
                    // standard with the same name keeps the first one's example summary.
                    if (!committeeExampleSummary[committee.Name].Keys.Contains(item.Name))
                        committeeExampleSummary[committee.Name].Add(item.Name, committee.GetExampleSummary(item.Name));
                }
            }
        }

        /// <summary>
        ///     This method will apply standards selected in standards grid
        /// </summary>
        /// <returns></returns>
        public bool ApplyStandards(List<IMeasurement> measurements, List<StandardInfo> standards)
        {
            // The flag is reassigned rather than accumulated. A measurement with no usable
            // thresholds keeps the previous measurement's result, and the returned value is the
            // result of the last comparison made.
            var isStandardUpdated = false;
            foreach (IMeasurement measurement in measurements)
            {
                List<Thresholds> thresholdsLst = GetThresholds(measurement);
                var newthresholds = new List<string>();
                if (thresholdsLst != null && thresholdsLst.Count > 0 && thresholdsLst[0] != null)
                {
                    // Only the first Thresholds entry is compared. The new set is the StandardKey
                    // of every StandardInfo whose Applied flag is set, in list order.
                    List<string> currentThresholds = thresholdsLst[0].Names.ToList();
                    newthresholds.AddRange(from standard in standards.FindAll(c => c.Applied)
                                           select standard.StandardKey);
                    // A count check plus both set differences. Example: current {A,B} and new
                    // {B,A} count as unchanged, while current {A} and new {A,C} count as changed.
                    // A duplicate key also counts as a change because the counts differ.
                    isStandardUpdated = currentThresholds.Count != newthresholds.Count ||
                                        currentThresholds.Except(newthresholds).Any() ||
                                        newthresholds.Except(currentThresholds).Any();
                }
                if (isStandardUpdated)
                {
                    if (thresholdsLst != null)
                    {
                        foreach (Thresholds thresholds in thresholdsLst)
                        {
                            // Each Thresholds in the list gets its own array produced by ToArray,
                            // so later edits to one do not show up in another.
                            thresholds.Names = newthresholds.ToArray();
                        }
                    }
                    // Marking the test file modified happens before the "threshold" field is
                    // passed to UpdateMeasurements.
                    measurement.TestFile.IsModified = true;
                    var field = new Field("threshold", "threshold");
                    measurement.UpdateMeasurements(field);
                }
            }
            // Runs once after the loop and covers every opened measurement, not only the ones
            // passed in.
            OlmBaseFileProcessing.UpdateCertificationInformation(BaseServiceRepository.MeasurementSelectionService.OpenedMeasurements, true);
            return isStandardUpdated;

        }

        /// <summary>
        /// Returns at most one entry: the AB direction's Thresholds for a bidirectional
        /// measurement, or the measurement's own Thresholds otherwise. The list is empty when the
        /// reader object is not of the expected type, which callers treat as "no thresholds".
        /// </summary>
        private List<Thresholds> GetThresholds(IMeasurement measurement)
        {
            var thresholds = new List<Thresholds>();
            if (measurement is OlmBdrMeasurement)
            {
                var biDirMeasurement = measurement.MeasurementReaderObject as OlmBidirectionalMeasurement;
                if (biDirMeasurement != null)
                    thresholds.Add(biDirMeasurement.MeasurementAB.Thresholds);
            }
            else
            {
                var uniDirMeasurement = measurement.MeasurementReaderObject as OlmMeasurement;
                if (uniDirMeasurement != null)
                    thresholds.Add(uniDirMeasurement.Thresholds);
            }
            return thresholds;
        }

        /// <summary>
        /// The bidirectional branch casts directly and throws InvalidCastException if the reader
        /// object has another type. The unidirectional branch uses "as" and returns null, which
        /// FetchTypesAndWavelengths treats as "skip".
        /// </summary>
        private OlmMeasurement GetOlmMeasurement(IMeasurement measurement)
        {
            OlmMeasurement olm;
            if (measurement is OlmBdrMeasurement)
                olm = ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB;
            else
                olm = measurement.MeasurementReaderObject as OlmMeasurement;
            return olm;
        }

        /// <summary>
        ///     Applies elements thresholds for all thresholds in a measurement.
        /// </summary>
        /// <param name="selectedMeasurements"></param>
        public void ApplyElementsThresholds(List<IMeasurement> selectedMeasurements)
        {
            List<Thresholds> thresholdslist = GetThresholdsList(selectedMeasurements);
            foreach (Thresholds thresholds in thresholdslist)
            {
                // CanApplyLossAndReflectance derives from the Otdr collection's dynamic budget
                // loss status and its apply-on-elements status whether loss and reflectance
                // thresholds are switched on. Its two results are passed to ApplyElementThresholds
                // for that same collection.
                OtdrOlmThresholdInformation.CanApplyLossAndReflectance(thresholds.Otdr.DynamicBudgetLossStatus, thresholds.Otdr.ApplyThresholdsOnElementsStatus,
                                                                       out bool isLossApplied, out bool isReflectanceApplied);
                ApplyElementThresholds(thresholds.Otdr, isLossApplied, isReflectanceApplied);
            }
        }

        /// <summary>
        /// Flattens the thresholds of every selected measurement. Measurements whose reader object
        /// is not recognised contribute nothing.
        /// </summary>
        private List<Thresholds> GetThresholdsList(List<IMeasurement> selectedMeasurements)
        {
            var thresholdslist = new List<Thresholds>();
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                thresholdslist.AddRange(GetThresholds(measurement));
            }
            return thresholdslist;
        }

        /// <summary>
        /// Fetches the unidirectional (Otdr) basic thresholds for one wavelength, fiber type and
        /// selectedType. The bidirectional reader case is tested first. Unrecognised readers yield
        /// an empty list, so callers can AddRange the result without a null check.
        /// </summary>
        private static List<BasicThreshold> GetThresholdsList(IMeasurement measurement, double wavelength, FiberTypes fiberTypes, string selectedType)
        {
            List<BasicThreshold> basicThresholdCollection;
            switch (measurement.MeasurementReaderObject)
            {
                case OlmBidirectionalMeasurement olmBydiRectional:
                    basicThresholdCollection = OlmThresholdProcessing.GetThresholds(olmBydiRectional.MeasurementAB, olmBydiRectional.MeasurementAB.Thresholds.Otdr, fiberTypes, wavelength,
                        selectedType);
                    break;
                case OlmMeasurement olmMeasurement:
                    // The final argument tells OlmThresholdProcessing whether the measurement is
                    // an AXS measurement; the bidirectional branch does not pass it.
                    basicThresholdCollection = OlmThresholdProcessing.GetThresholds(olmMeasurement, olmMeasurement.Thresholds.Otdr, fiberTypes, wavelength, selectedType, measurement is AXS.AxsMeasurement);
                    break;
                default:
                    basicThresholdCollection = new List<BasicThreshold>();
                    break;
            }
            return basicThresholdCollection;
        }

        /// <summary>
        /// Same lookup as GetThresholdsList but against the Bidir collection. Callers combine the
        /// two lists so that one grid edit reaches both directions' thresholds.
        /// </summary>
        private static List<BasicThreshold> GetBidirThresholdsList(IMeasurement measurement, double wavelength, FiberTypes fiberTypes, string selectedType)
        {
            List<BasicThreshold> basicThresholdCollection;
            switch (measurement.MeasurementReaderObject)
            {
                case OlmBidirectionalMeasurement olmBydiRectional:
                    basicThresholdCollection = OlmThresholdProcessing.GetThresholds(olmBydiRectional.MeasurementAB, olmBydiRectional.MeasurementAB.Thresholds.Bidir, fiberTypes, wavelength,
                        selectedType);
                    break;
                case OlmMeasurement olmMeasurement:
                    basicThresholdCollection = OlmThresholdProcessing.GetThresholds(olmMeasurement, olmMeasurement.Thresholds.Bidir, fiberTypes, wavelength, selectedType);
                    break;
                default:
                    basicThresholdCollection = new List<BasicThreshold>();
                    break;
            }
            return basicThresholdCollection;
        }

        /// <summary>
        /// Switches every loss kind with isLossApplied and every reflectance kind with
        /// isReflectanceApplied. ApplyThresholdsOnElementsStatus is read first and written back
        /// last, so it ends up unchanged whatever these ApplyAll calls do to it.
        /// </summary>
        private static void ApplyElementThresholds(BasicThresholdCollection otdrThresholdsCollection, bool isLossApplied, bool isReflectanceApplied)
        {
            var statusThreshold = otdrThresholdsCollection.ApplyThresholdsOnElementsStatus;
            otdrThresholdsCollection.ApplyAllConnectorLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllNamedConnectorLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllNamedCouplerLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllSpliceLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllNamedSpliceLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllSplitterLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllSplitterTwoByNLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllFirstConnectorLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllLastConnectorLoss(isLossApplied);
            otdrThresholdsCollection.ApplyAllReflectance(isReflectanceApplied);
            otdrThresholdsCollection.ApplyAllNamedReflectance(isReflectanceApplied);
            otdrThresholdsCollection.ApplyAllNamedCouplerReflectance(isReflectanceApplied);
            otdrThresholdsCollection.ApplyAllSplitterReflectance(isReflectanceApplied);
            otdrThresholdsCollection.ApplyAllFirstConnectorReflectance(isReflectanceApplied);
            otdrThresholdsCollection.ApplyAllLastConnectorReflectance(isReflectanceApplied);
            otdrThresholdsCollection.ApplyThresholdsOnElementsStatus = statusThreshold;
        }

        /// <summary>
        ///     Updates thresholds which are dependent on wavelength like maximum span loss, maximum attenuation and fibersection
        ///     attenuation.
        /// </summary>
        /// <param name="thresholdItem"></param>
        /// <param name="measurement"></param>
        /// <param name="isApplyChanged"></param>
        /// <param name="fiberTypes"></param>
        /// <param name="selectedType"></param>
        public static void UpdateWavelengthDependentThresholds(ThresholdItem thresholdItem, IMeasurement measurement, bool isApplyChanged, FiberTypes fiberTypes, string selectedType)
        {
            // A missing wavelength means Wavelength.Any. Otherwise the grid value is multiplied by
            // 1E-9 before lookup, e.g. 1550 becomes 1.55E-6.
            var wavelength = !thresholdItem.WaveLength.HasValue ? Wavelength.Any.Value : thresholdItem.WaveLength.Value * 1E-9;
            var unidirectionalbasicthresholds = GetThresholdsList(measurement, wavelength, fiberTypes, selectedType);
            unidirectionalbasicthresholds.AddRange(GetBidirThresholdsList(measurement, wavelength, fiberTypes, selectedType));
            // Null entries are skipped. Only these four names trigger an update, and any other
            // name leaves every basic threshold unchanged.
            foreach (BasicThreshold basicThreshold in unidirectionalbasicthresholds.Where(basicThreshold => basicThreshold != null))
            {
                if (thresholdItem.Name == Resources.MINIMUM_LINK_LOSS)
                {
                    UpdateMinimumLinkLossForBasicThreshold(thresholdItem, isApplyChanged, basicThreshold);
                }
                else if (thresholdItem.Name == Resources.MAXIMUM_LINK_LOSS)
                {
                    UpdateMaximumLinkLossForBasicThreshold(thresholdItem, isApplyChanged, basicThreshold);
                }
                else if (thresholdItem.Name == Resources.MAXIMUM_ATTENUATION)
                {
                    UpdateMaximumAttenuationForBasicThreshold(thresholdItem, measurement, isApplyChanged, basicThreshold);
                }
                else if (thresholdItem.Name == Resources.FiberSectionAttenuation)
                {
                    UpdateFiberSectionAttenuationForBasicThreshold(thresholdItem, isApplyChanged, basicThreshold);
                }
            }
        }

        /// <summary>
        /// For an existing MaximumSpanLoss, Applicable always follows the grid. When isApplyChanged
        /// is false and the value is applicable, Fail takes the grid value. Otherwise Fail is only
        /// raised, and only for a threshold whose nominal wavelength equals the item's. Example:
        /// Fail 3.0 after an apply toggle stays 3.0 for a grid value of 2.5 and becomes 4.0 for
        /// 4.0. A missing MaximumSpanLoss is created from the grid.
        /// </summary>
        private static void UpdateMaximumLinkLossForBasicThreshold(ThresholdItem thresholdItem, bool isApplyChanged, BasicThreshold basicThreshold)
        {
            if (basicThreshold.MaximumSpanLoss != null)
            {
                basicThreshold.MaximumSpanLoss.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                if (!isApplyChanged && basicThreshold.MaximumSpanLoss.Applicable)
                {
                    basicThreshold.MaximumSpanLoss.Fail = (double)thresholdItem.FailValue.Value;
                }
                else if (basicThreshold.MaximumSpanLoss.Fail < (double)thresholdItem.FailValue.Value
                    && basicThreshold.NominalWavelength == thresholdItem.WaveLength)
                {
                    basicThreshold.MaximumSpanLoss.Fail = (double)thresholdItem.FailValue.Value;
                }
            }
            else
            {
                var thresholdValue = new ThresholdValue
                {
                    Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                    Fail = (double)thresholdItem.FailValue.Value
                };
                basicThreshold.MaximumSpanLoss = thresholdValue;
            }
        }

        /// <summary>
        /// Grid values are divided by 1000 before storage, e.g. 0.35 becomes 0.00035. For an
        /// existing value an apply toggle (isApplyChanged true) only changes Applicable, and Fail
        /// changes only when the value stays applicable.
        /// </summary>
        private static void UpdateFiberSectionAttenuationForBasicThreshold(ThresholdItem thresholdItem, bool isApplyChanged, BasicThreshold basicThreshold)
        {
            if (basicThreshold.FiberSectionAttenuation != null)
            {
                basicThreshold.FiberSectionAttenuation.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                if (!isApplyChanged && basicThreshold.FiberSectionAttenuation.Applicable)
                {
                    basicThreshold.FiberSectionAttenuation.Fail = (double)thresholdItem.FailValue.Value / NumericalConstants.OneThousand;
                }
            }
            else
            {
                var thresholdValue = new ThresholdValue
                {
                    Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                    Fail = (double)thresholdItem.FailValue.Value / NumericalConstants.OneThousand
                };
                basicThreshold.FiberSectionAttenuation = thresholdValue;
            }
        }

        /// <summary>
        /// Only iCERT measurements are touched. The direct cast throws if the measurement does not
        /// implement IExtendedMeasurementForCertification.
        /// </summary>
        private static void UpdateMaximumAttenuationForBasicThreshold(ThresholdItem thresholdItem, IMeasurement measurement, bool isApplyChanged, BasicThreshold basicThreshold)
        {
            if (!((IExtendedMeasurementForCertification)measurement).IsIcertMeasurement)
                return;
            // NaN marks "no stored attenuation". In that case the value, divided by 1000, and the
            // include flag are both written unconditionally. Otherwise the value changes only when
            // isApplyChanged is false and the flag ends up true.
            if (!double.IsNaN(basicThreshold.FiberAttenuationDynamicLossBudget))
            {
                basicThreshold.IncludeFiberAttenuationInDynamicLossBudget = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                if (!isApplyChanged && basicThreshold.IncludeFiberAttenuationInDynamicLossBudget)
                {
                    basicThreshold.FiberAttenuationDynamicLossBudget = (double)thresholdItem.FailValue.Value / NumericalConstants.OneThousand;
                }
            }
            else
            {
                basicThreshold.FiberAttenuationDynamicLossBudget = (double)thresholdItem.FailValue.Value / NumericalConstants.OneThousand;
                basicThreshold.IncludeFiberAttenuationInDynamicLossBudget = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
            }
        }

        /// <summary>
        /// An existing MinimumSpanLoss follows the grid in the same way as the maximum. The second
        /// check only lowers Fail, for an applicable threshold at the item's nominal wavelength.
        /// Example: after an apply toggle, Fail 1.0 with a grid value of 0.5 becomes 0.5, while a
        /// grid value of 1.5 leaves it at 1.0. When the first block has run, Fail already equals
        /// the grid value and the second check has no effect.
        /// </summary>
        private static void UpdateMinimumLinkLossForBasicThreshold(ThresholdItem thresholdItem, bool isApplyChanged,
            BasicThreshold basicThreshold)
        {
            if (basicThreshold.MinimumSpanLoss != null)
            {
                basicThreshold.MinimumSpanLoss.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                if (!isApplyChanged && basicThreshold.MinimumSpanLoss.Applicable)
                {
                    basicThreshold.MinimumSpanLoss.Fail = (double)thresholdItem.FailValue.Value;
                }
                if (basicThreshold.MinimumSpanLoss.Fail > (double)thresholdItem.FailValue.Value
                    && basicThreshold.NominalWavelength == thresholdItem.WaveLength
                    && basicThreshold.MinimumSpanLoss.Applicable)
                {
                    basicThreshold.MinimumSpanLoss.Fail = (double)thresholdItem.FailValue.Value;
                }
            }
            else
            {
                var minimumLinkLoss = new ThresholdValue
                {
                    Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                    Fail = (double)thresholdItem.FailValue.Value
                };
                basicThreshold.MinimumSpanLoss = minimumLinkLoss;
            }
        }

        /// <summary>
        ///     Updates thresholds which are independent of wavelength like link length threshold, link ORL.
        /// </summary>
        /// <param name="thresholdItem"></param>
        /// <param name="measurement"></param>
        /// <param name="fiberTypes"></param>
        /// <param name="selectedType"></param>
        public void UpdateWavelengthIndependentThresholds(ThresholdItem thresholdItem, IMeasurement measurement, FiberTypes fiberTypes, string selectedType)
        {
            // AXS measurements use only the Otdr list. Other measurements combine Bidir and Otdr
            // entries, all looked up at Wavelength.Any.
            List<BasicThreshold> basicThresholdCollection = new List<BasicThreshold>();
            if (!(measurement is AXS.AxsMeasurement))
                basicThresholdCollection = GetBidirThresholdsList(measurement, Wavelength.Any.Value, fiberTypes, selectedType);
            basicThresholdCollection.AddRange(GetThresholdsList(measurement, Wavelength.Any.Value, fiberTypes, selectedType));
            // mmOriginalThresholds is the top-level Thresholds whose link length values can be
            // shared with the basic thresholds. mmeasurement is the OlmMeasurement, taken from the
            // AB direction for bidirectional files, that TestConfigurationConverter checks.
            Thresholds mmOriginalThresholds = OlmThresholdProcessing.GetThresholds(measurement);
            // Both casts are direct, so a reader object of an unexpected type throws here.
            var mmeasurement = measurement is OlmMeasurment || measurement is AXS.AxsMeasurement
                ? (OlmMeasurement)measurement.MeasurementReaderObject : ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB;

            // Writes the link length limits onto the top-level Thresholds before the loop, so they
            // are set even when no basic threshold matches.
            UpdateMinimumMaximumLinkLengthThresholds(thresholdItem, measurement);
            foreach (BasicThreshold otdrThreshold in basicThresholdCollection.Where(otdrThreshold => otdrThreshold != null))
            {
                if (thresholdItem.Name == Resources.MAXIMUM_LINK_LENGTH)
                {
                    // Entries stored at Wavelength.Any hold their own length value. Entries at a
                    // specific wavelength are pointed at the top-level MaximumLinkLength object.
                    if (otdrThreshold.Wavelength == Wavelength.Any)
                    {
                        if (otdrThreshold.MaximumSpanLength != null)
                        {
                            otdrThreshold.MaximumSpanLength.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                            // Grid lengths are in the application's distance unit and are
                            // converted to meters before storage.
                            otdrThreshold.MaximumSpanLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                                BaseServiceRepository.ApplicationSetting.DistanceUnit);
                        }
                        else
                        {
                            var mnLinkLength = new ThresholdValue
                            {
                                Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                                Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                                    BaseServiceRepository.ApplicationSetting.DistanceUnit)
                            };
                            otdrThreshold.MaximumSpanLength = mnLinkLength;
                        }
                    }
                    else
                    {
                        // When the top-level value exists and UpdateRequired holds, that object is
                        // edited and assigned to the basic threshold, so both refer to one
                        // instance. Otherwise one new value is assigned to both.
                        if (mmOriginalThresholds.MaximumLinkLength != null && TestConfigurationConverter.UpdateRequired(mmeasurement))
                        {
                            mmOriginalThresholds.MaximumLinkLength.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                            mmOriginalThresholds.MaximumLinkLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                                BaseServiceRepository.ApplicationSetting.DistanceUnit);
                            otdrThreshold.MaximumSpanLength = mmOriginalThresholds.MaximumLinkLength;
                        }
                        else
                        {
                            var mnLinkLength = new ThresholdValue
                            {
                                Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                                Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                                    BaseServiceRepository.ApplicationSetting.DistanceUnit)
                            };
                            otdrThreshold.MaximumSpanLength = mmOriginalThresholds.MaximumLinkLength = mnLinkLength;
                        }
                    }
                }
                else if (thresholdItem.Name == Resources.MINIMUM_LINK_LENGTH)
                {
                    // Minimum link length follows the same rules as the maximum: separate values
                    // at Wavelength.Any, and one shared top-level instance at specific
                    // wavelengths.
                    if (otdrThreshold.Wavelength == Wavelength.Any)
                    {
                        if (otdrThreshold.MinimumSpanLength != null)
                        {
                            otdrThreshold.MinimumSpanLength.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                            otdrThreshold.MinimumSpanLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                                BaseServiceRepository.ApplicationSetting.DistanceUnit);
                        }
                        else
                        {
                            var minLinkLength = new ThresholdValue
                            {
                                Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                                Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                                    BaseServiceRepository.ApplicationSetting.DistanceUnit)
                            };
                            otdrThreshold.MinimumSpanLength = minLinkLength;
                        }
                    }
                    else
                    {
                        if (mmOriginalThresholds.MinimumLinkLength != null && TestConfigurationConverter.UpdateRequired(mmeasurement))
                        {
                            mmOriginalThresholds.MinimumLinkLength.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                            mmOriginalThresholds.MinimumLinkLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                                BaseServiceRepository.ApplicationSetting.DistanceUnit);
                            otdrThreshold.MinimumSpanLength = mmOriginalThresholds.MinimumLinkLength;
                        }
                        else
                        {
                            var minLinkLength = new ThresholdValue
                            {
                                Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                                Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                                    BaseServiceRepository.ApplicationSetting.DistanceUnit)
                            };
                            otdrThreshold.MinimumSpanLength = mmOriginalThresholds.MinimumLinkLength = minLinkLength;
                        }
                    }
                }
                else if (thresholdItem.Name == Resources.LINK_ORL)
                {
                    // ORL is stored as entered, without unit conversion, on every basic threshold
                    // in the list whatever its wavelength.
                    if (otdrThreshold.SpanOrl != null)
                    {
                        otdrThreshold.SpanOrl.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                        otdrThreshold.SpanOrl.Fail = (double)thresholdItem.FailValue.Value;
                    }
                    else
                    {
                        var spanOrl = new ThresholdValue
                        {
                            Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                            Fail = (double)thresholdItem.FailValue.Value
                        };
                        otdrThreshold.SpanOrl = spanOrl;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the link length limits onto the top-level Thresholds, creating them when missing.
        /// For bidirectional files it uses the bidirectional object's own Thresholds. Names other
        /// than the two link length names are ignored.
        /// </summary>
        private static void UpdateMinimumMaximumLinkLengthThresholds(ThresholdItem thresholdItem, IMeasurement measurement)
        {
            Thresholds mmOriginalThresholds;
            mmOriginalThresholds = measurement is OlmMeasurment || measurement is AXS.AxsMeasurement
                ? ((OlmMeasurement)measurement.MeasurementReaderObject).Thresholds
                : ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).Thresholds;

            if (thresholdItem.Name == Resources.MAXIMUM_LINK_LENGTH)
            {
                if (mmOriginalThresholds.MaximumLinkLength == null)
                    mmOriginalThresholds.MaximumLinkLength = new ThresholdValue();
                mmOriginalThresholds.MaximumLinkLength.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                mmOriginalThresholds.MaximumLinkLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                    BaseServiceRepository.ApplicationSetting.DistanceUnit);
            }
            else if (thresholdItem.Name == Resources.MINIMUM_LINK_LENGTH)
            {
                if (mmOriginalThresholds.MinimumLinkLength == null)
                    mmOriginalThresholds.MinimumLinkLength = new ThresholdValue();
                mmOriginalThresholds.MinimumLinkLength.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
                mmOriginalThresholds.MinimumLinkLength.Fail = OtdrOlmConversionHelper.TransformValueToMeters((double)thresholdItem.FailValue.Value,
                    BaseServiceRepository.ApplicationSetting.DistanceUnit);
            }
        }

        /// <summary>
        /// When the input is null, a new value with Applicable and Fail is returned. It reaches the
        /// threshold only where the caller assigns the result. An existing value keeps its
        /// Applicable flag and only Fail changes.
        /// </summary>
        private static ThresholdValue UpdateThresholdValue(ThresholdItem thresholdItem, ThresholdValue thresholdValue)
        {
            if (thresholdValue == null)
            {
                return new ThresholdValue
                {
                    Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                    Fail = (double)thresholdItem.FailValue.Value
                };
            }
            thresholdValue.Fail = (double)thresholdItem.FailValue.Value;
            return thresholdValue;
        }

        /// <summary>
        /// Shared by first and last connector loss and reflectance. Unlike UpdateThresholdValue, it
        /// can change Applicable on an existing value, and it can store NaN as Fail.
        /// </summary>
        private static ThresholdValue UpdateFirstOrLastConnectorThresholdValue(ThresholdItem thresholdItem, ThresholdValue thresholdValue, bool applyThresholdsOnElementsStatus)
        {
            double m_failValue = string.IsNullOrEmpty(thresholdItem.FailValue.Value.ToString()) ? double.NaN : Convert.ToDouble(thresholdItem.FailValue.Value);
            if (thresholdValue == null)
            {
                return new ThresholdValue
                {
                    Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                    Fail = m_failValue
                };
            }
            // Applicable is copied from the grid only when the stored Fail is NaN, the grid has a
            // value, and element thresholds are switched on. A connector that previously had no
            // value takes the grid's apply flag on its first value, while later edits leave the
            // flag alone.
            if (double.IsNaN(thresholdValue.Fail) && !string.IsNullOrEmpty(thresholdItem.FailValue.Value.ToString()) && applyThresholdsOnElementsStatus)
            {
                thresholdValue.Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value);
            }
            thresholdValue.Fail = m_failValue;
            return thresholdValue;
        }

        /// <summary>
        /// Exact names update the general splice or connector loss. Names containing the resource
        /// plus ";" go to named entries, and the connector case also covers first and last
        /// connector.
        /// </summary>
        private static void UpdateUnidirectionalElementThreshold(ThresholdItem thresholdItem, BasicThreshold basicThreshold, bool applyThresholdsOnElementsStatus)
        {
            if (thresholdItem.Name == Resources.MAXIMUM_SPLICE_LOSS || thresholdItem.Name == Resources.MAXIMUM_CONFIG_SPLICE_LOSS)
            {
                basicThreshold.SpliceLoss = UpdateThresholdValue(thresholdItem, basicThreshold.SpliceLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_SPLICE_LOSS + ";") || thresholdItem.Name.Contains(Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedSpliceLoss);
            }
            else if (thresholdItem.Name == Resources.MAXIMUM_CONNECTOR_LOSS || thresholdItem.Name == Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS)
            {
                basicThreshold.ConnectorLoss = UpdateThresholdValue(thresholdItem, basicThreshold.ConnectorLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_CONNECTOR_LOSS + ";") || thresholdItem.Name.Contains(Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";"))
            {
                UpdateFirstLastOrCustomConnectorLossThreshold(thresholdItem, applyThresholdsOnElementsStatus, basicThreshold);
            }
        }

        /// <summary>
        /// Same dispatch as the unidirectional version, keyed on the bidirectional resource names,
        /// for entries from the Bidir collection.
        /// </summary>
        private static void UpdateBidirectionalElementThreshold(ThresholdItem thresholdItem, BasicThreshold basicThreshold, bool applyThresholdsOnElementsStatus)
        {
            if (thresholdItem.Name == Resources.MAXIMUM_BIDIR_SPLICE_LOSS)
            {
                basicThreshold.SpliceLoss = UpdateThresholdValue(thresholdItem, basicThreshold.SpliceLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_SPLICE_LOSS + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedSpliceLoss);
            }
            else if (thresholdItem.Name == Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS)
            {
                basicThreshold.ConnectorLoss = UpdateThresholdValue(thresholdItem, basicThreshold.ConnectorLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";"))
            {
                UpdateFirstLastOrCustomConnectorLossThreshold(thresholdItem, applyThresholdsOnElementsStatus, basicThreshold);
            }
        }

        /// <summary>
        /// Coupler, connector reflectance, splitter and unbalanced splitter edits apply to both
        /// directions, so this is run for both lists. Each helper ignores names it does not
        /// recognise.
        /// </summary>
        private static void UpdateUnidirectionalBidirectionalElementThreshold(ThresholdItem thresholdItem, BasicThreshold basicThreshold, bool applyThresholdsOnElementsStatus)
        {
            UpdateCouplerThresholds(thresholdItem, basicThreshold);
            UpdateConnectorReflectanceThresholds(thresholdItem, applyThresholdsOnElementsStatus, basicThreshold);
            UpdateSplitterThresholds(thresholdItem, basicThreshold);
            UpdateUnbalancedSplitterThresholds(thresholdItem, basicThreshold);
        }

        /// <summary>
        /// Unbalanced loss names match by substring, so plain and ";" forms both reach
        /// GetUnbalancedSplitterThresholds. That method then chooses by PredefinedThresholdName.
        /// </summary>
        private static void UpdateUnbalancedSplitterThresholds(ThresholdItem thresholdItem, BasicThreshold basicThreshold)
        {
            if (thresholdItem.Name.Contains(Resources.UnbalancedLossThreshold))
            {
                GetUnbalancedSplitterThresholds(thresholdItem, basicThreshold);
            }
            else if (thresholdItem.Name == Resources.UnbalancedThresholdReflectance)
            {
                UpdateThresholdValue(thresholdItem, basicThreshold.UnbalancedSplitterReflectance);
            }
            else if (thresholdItem.Name.Contains(Resources.UnbalancedThresholdReflectance + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedSplitterReflectance);
            }
        }

        /// <summary>
        /// The ";" forms are tested before the plain splitter loss substring, because a ";" name
        /// also contains the plain one. Plain splitter loss is handled only when
        /// PredefinedThresholdName carries a ratio.
        /// </summary>
        private static void UpdateSplitterThresholds(ThresholdItem thresholdItem, BasicThreshold basicThreshold)
        {
            if (thresholdItem.Name == Resources.MAXIMUM_SPLITTER_REFLECTANCE)
            {
                UpdateThresholdValue(thresholdItem, basicThreshold.SplitterReflectance);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedSplitterLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedSplitterReflectance);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS) && !string.IsNullOrEmpty(thresholdItem.PredefinedThresholdName))
            {
                GetSplitterThresholds(thresholdItem, basicThreshold);
            }
        }

        /// <summary>
        /// The exact name targets the general connector reflectance. The ";" form goes on to first,
        /// last or named connector reflectance.
        /// </summary>
        private static void UpdateConnectorReflectanceThresholds(ThresholdItem thresholdItem, bool applyThresholdsOnElementsStatus, BasicThreshold basicThreshold)
        {
            if (thresholdItem.Name == Resources.MAXIMUM_CONNECTOR_REFLECTANCE)
            {
                UpdateThresholdValue(thresholdItem, basicThreshold.Reflectance);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";"))
            {
                UpdateFirstLastOrCustomConnectorReflectanceThreshold(thresholdItem, applyThresholdsOnElementsStatus, basicThreshold);
            }
        }

        /// <summary>
        /// Only named coupler entries are updated here. The name must carry a ";" suffix for
        /// anything to change.
        /// </summary>
        private static void UpdateCouplerThresholds(ThresholdItem thresholdItem, BasicThreshold basicThreshold)
        {
            if (thresholdItem.Name.Contains(Resources.MAXIMUM_COUPLER_LOSS + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedCouplerLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedCouplerReflectance);
            }
        }

        /// <summary>
        /// First connector is tested before last, and both before the named fallback. Any other ";"
        /// name is matched against NamedConnectorLoss by its element name.
        /// </summary>
        private static void UpdateFirstLastOrCustomConnectorLossThreshold(ThresholdItem thresholdItem, bool applyThresholdsOnElementsStatus, BasicThreshold basicThreshold)
        {
            if (thresholdItem.Name.Contains(Resources.FIRST_CONNECTOR_LOSS))
            {
                basicThreshold.FirstConnectorLoss = UpdateFirstOrLastConnectorThresholdValue(thresholdItem, basicThreshold.FirstConnectorLoss, applyThresholdsOnElementsStatus);
            }
            else if (thresholdItem.Name.Contains(Resources.LAST_CONNECTOR_LOSS))
            {
                basicThreshold.LastConnectorLoss = UpdateFirstOrLastConnectorThresholdValue(thresholdItem, basicThreshold.LastConnectorLoss, applyThresholdsOnElementsStatus);
            }
            else
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedConnectorLoss);
            }
        }

        /// <summary>
        /// Mirrors the loss routing for reflectance: first, then last, then entries in
        /// NamedReflectance matched by element name.
        /// </summary>
        private static void UpdateFirstLastOrCustomConnectorReflectanceThreshold(ThresholdItem thresholdItem, bool applyThresholdsOnElementsStatus, BasicThreshold basicThreshold)
        {
            if (thresholdItem.Name.Contains(Resources.FIRST_CONNECTOR_REFLECTANCE))
            {
                basicThreshold.FirstConnectorReflectance = UpdateFirstOrLastConnectorThresholdValue(thresholdItem, basicThreshold.FirstConnectorReflectance, applyThresholdsOnElementsStatus);
            }
            else if (thresholdItem.Name.Contains(Resources.LAST_CONNECTOR_REFLECTANCE))
            {
                basicThreshold.LastConnectorReflectance = UpdateFirstOrLastConnectorThresholdValue(thresholdItem, basicThreshold.LastConnectorReflectance, applyThresholdsOnElementsStatus);
            }
            else
            {
                UpdateCustomElementThresholds(thresholdItem, basicThreshold.NamedReflectance);
            }
        }

        /// <summary>
        ///     Updates single element thresholds from thresholds grid
        /// </summary>
        /// <param name="thresholdItem"></param>
        /// <param name="measurement"></param>
        /// <param name="fiberTypes"></param>
        /// <param name="selectedType"></param>
        public static void UpdateElementThresholds(ThresholdItem thresholdItem, IMeasurement measurement, FiberTypes fiberTypes, string selectedType)
        {
            // The top-level Thresholds supply Otdr.ApplyThresholdsOnElementsStatus, which governs
            // first and last connector updates in both lists. For bidirectional files it comes
            // from the AB direction.
            Thresholds mmOriginalThresholds;
            if (measurement is OlmMeasurment || measurement is AXS.AxsMeasurement)
            {
                mmOriginalThresholds = ((OlmMeasurement)measurement.MeasurementReaderObject).Thresholds;
            }
            else
            {
                mmOriginalThresholds = ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).MeasurementAB.Thresholds;
            }
            // Grid items without a wavelength skip the per-wavelength updates.
            if (thresholdItem.WaveLength != null)
            {
                // Lookup uses the grid value times 1E-9, while FilterThresholdsByWavelength
                // compares NominalWavelength with the unscaled grid value.
                var basicThresholdCollection = GetThresholdsList(measurement, (double)thresholdItem.WaveLength * 1E-9, fiberTypes, selectedType);
                var bidirThresholdCollection = GetBidirThresholdsList(measurement, (double)thresholdItem.WaveLength * 1E-9, fiberTypes, selectedType);
                // The Otdr list gets the unidirectional and shared updates, and the Bidir list
                // gets the bidirectional and shared updates, only for entries at the item's
                // nominal wavelength.
                foreach (BasicThreshold basicThreshold in
                    basicThresholdCollection.Where(basicThreshold => FilterThresholdsByWavelength(thresholdItem, basicThreshold)))
                {
                    UpdateUnidirectionalElementThreshold(thresholdItem, basicThreshold, mmOriginalThresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    UpdateUnidirectionalBidirectionalElementThreshold(thresholdItem, basicThreshold, mmOriginalThresholds.Otdr.ApplyThresholdsOnElementsStatus);
                }
                foreach (BasicThreshold basicThreshold in
                    bidirThresholdCollection.Where(basicThreshold => FilterThresholdsByWavelength(thresholdItem, basicThreshold)))
                {
                    UpdateBidirectionalElementThreshold(thresholdItem, basicThreshold, mmOriginalThresholds.Otdr.ApplyThresholdsOnElementsStatus);
                    UpdateUnidirectionalBidirectionalElementThreshold(thresholdItem, basicThreshold, mmOriginalThresholds.Otdr.ApplyThresholdsOnElementsStatus);
                }
            }
            // Also mirrors named element edits into the thresholds originally read from the file.
            UpdateForThresholdsNotPresentInApplicationSetting(thresholdItem, measurement, fiberTypes);
        }

        /// <summary>
        /// Null entries are rejected. Because both sides are nullable, a grid item without a
        /// wavelength matches only entries whose NominalWavelength is also null.
        /// </summary>
        private static bool FilterThresholdsByWavelength(ThresholdItem thresholdItem, BasicThreshold basicThreshold)
        {
            if (basicThreshold != null)
            {
                return basicThreshold.NominalWavelength == thresholdItem.WaveLength;
            }
            return false;
        }

        /// <summary>
        /// Applies only named and unbalanced edits to the thresholds kept from the file, so those
        /// stay consistent with the grid. AXS measurements are left out.
        /// </summary>
        private static void UpdateForThresholdsNotPresentInApplicationSetting(ThresholdItem thresholdItem, IMeasurement measurement,
            FiberTypes fiberTypes)
        {
            if (measurement is AXS.AxsMeasurement)
            {
                return;
            }
            // OlmMeasurment exposes OriginalThresholdsFromFile and OlmBdrMeasurement exposes
            // OriginalThreshodsFromFile. Both casts are direct.
            Thresholds mmOriginalThresholds = measurement is OlmMeasurment
                                                  ? ((OlmMeasurment)measurement).OriginalThresholdsFromFile
                                                  : ((OlmBdrMeasurement)measurement).OriginalThreshodsFromFile;
            if (mmOriginalThresholds == null)
                return;
            Ralsanex.Otdr.Threshold.BasicThresholdCollection thresholdCollection = mmOriginalThresholds.Otdr;
            // The wavelength is cast to int for FindByWavelength. A returned entry whose nominal
            // wavelength differs from the item's is ignored, and nothing changes.
            BasicThreshold t = thresholdCollection.FindByWavelength((int)thresholdItem.WaveLength.Value, fiberTypes);
            if (t == null || t.NominalWavelength != thresholdItem.WaveLength)
                return;
            // Only the first matching branch runs, in this order: splice, connector, coupler loss,
            // coupler reflectance, connector reflectance, splitter loss, splitter reflectance,
            // unbalanced loss, unbalanced reflectance.
            if (thresholdItem.Name.Contains(Resources.MAXIMUM_SPLICE_LOSS + ";") || thresholdItem.Name.Contains(Resources.MAXIMUM_CONFIG_SPLICE_LOSS + ";")
                || thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_SPLICE_LOSS + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, t.NamedSpliceLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_CONNECTOR_LOSS + ";") || thresholdItem.Name.Contains(Resources.MAXIMUM_CONFIG_CONNECTOR_LOSS + ";")
                     || thresholdItem.Name.Contains(Resources.MAXIMUM_BIDIR_CONNECTOR_LOSS + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, t.NamedConnectorLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_COUPLER_LOSS + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, t.NamedCouplerLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_COUPLER_REFLECTANCE + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, t.NamedCouplerReflectance);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_CONNECTOR_REFLECTANCE + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, t.NamedReflectance);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_LOSS + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, t.NamedSplitterLoss);
            }
            else if (thresholdItem.Name.Contains(Resources.MAXIMUM_SPLITTER_REFLECTANCE + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, t.NamedSplitterReflectance);
            }
            else if (thresholdItem.Name.Contains(Resources.UnbalancedLossThreshold))
            {
                GetUnbalancedSplitterThresholds(thresholdItem, t);
            }
            else if (thresholdItem.Name == Resources.UnbalancedThresholdReflectance)
            {
                UpdateThresholdValue(thresholdItem, t.UnbalancedSplitterReflectance);
            }
            else if (thresholdItem.Name.Contains(Resources.UnbalancedThresholdReflectance + ";"))
            {
                UpdateCustomElementThresholds(thresholdItem, t.NamedUnbalancedSplitterReflectance);
            }
        }

        /// <summary>
        /// The second ";"-separated segment is the element name. Every named threshold with exactly
        /// that name gets the new Fail, and Applicable is untouched. Example: "X;Patch A" updates
        /// every entry named "Patch A". A null or empty collection returns without change.
        /// </summary>
        private static void UpdateCustomElementThresholds(ThresholdItem thresholdItem, NamedThresholdCollection namedThresholdCollection)
        {
            string[] arrayThreshold = thresholdItem.Name.Split(";".ToCharArray());
            if (namedThresholdCollection == null || namedThresholdCollection.Count <= 0)
                return;
            foreach (NamedThreshold threshold in namedThresholdCollection.Where(spliceThreshold => spliceThreshold.Name.Equals(arrayThreshold[1])))
                threshold.Value.Fail = (double)thresholdItem.FailValue.Value;
        }

        /// <summary>
        /// A PredefinedThresholdName starting with "1:" targets SplitterTypes, and anything else is
        /// treated as "2:" and targets TwoByNSplitterTypes. An entry matches when prefix plus Ratio
        /// equals the name, e.g. "1:32" matches Ratio 32. Every match gets the new Fail, and if
        /// none matched, a new splitter is appended.
        /// </summary>
        private static void GetSplitterThresholds(ThresholdItem thresholdItem, BasicThreshold basicThreshold)
        {
            var isRatioUpdated = false;
            var ratio = thresholdItem.PredefinedThresholdName.StartsWith("1:", StringComparison.Ordinal) ? "1:" : "2:";
            if (ratio == "1:")
            {
                foreach (SplitterThreshold splitterThreshold in
                    basicThreshold.SplitterTypes.Where(
                        splitterThreshold => ratio + splitterThreshold.Ratio == thresholdItem.PredefinedThresholdName))
                {
                    isRatioUpdated = true;
                    splitterThreshold.Loss.Fail = (double)thresholdItem.FailValue.Value;
                }
                if (isRatioUpdated)
                    return;
                var splitter = new SplitterThreshold
                {
                    Loss = new ThresholdValue
                    {
                        Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                        Fail = (double)thresholdItem.FailValue.Value
                    }
                };
                var ratioToConvert = (string)thresholdItem.PredefinedThresholdName.Clone();
                // Removing the prefix and trimming leaves the ratio text, e.g. "1: 8" becomes "8".
                // Convert.ToInt32 throws on non-numeric text.
                ratioToConvert = ratioToConvert.Replace(ratio, string.Empty).Trim();
                splitter.Ratio = Convert.ToInt32(ratioToConvert);
                basicThreshold.SplitterTypes.Add(splitter);
            }
            else
            {
                foreach (SplitterThreshold splitterThreshold in
                    basicThreshold.TwoByNSplitterTypes.Where(
                        splitterThreshold => ratio + splitterThreshold.Ratio == thresholdItem.PredefinedThresholdName))
                {
                    isRatioUpdated = true;
                    splitterThreshold.Loss.Fail = (double)thresholdItem.FailValue.Value;
                }
                if (isRatioUpdated)
                    return;
                // Same append path as the "1:" branch, for TwoByNSplitterTypes. Example: "2:4"
                // adds a splitter with Ratio 4 whose Loss takes the grid's apply flag and fail
                // value.
                var splitter = new SplitterThreshold
                {
                    Loss = new ThresholdValue
                    {
                        Applicable = System.Convert.ToBoolean(thresholdItem.IsApply.Value),
                        Fail = (double)thresholdItem.FailValue.Value
                    }
                };
                var ratioToConvert = (string)thresholdItem.PredefinedThresholdName.Clone();
                ratioToConvert = ratioToConvert.Replace(ratio, string.Empty).Trim();
                splitter.Ratio = Convert.ToInt32(ratioToConvert);
                basicThreshold.TwoByNSplitterTypes.Add(splitter);
            }
        }

        /// <summary>
        ///     Updates single element thresholds from thresholds grid.
        /// </summary>
        /// <param name="thresholdItem"></param>
        /// <param name="basicThreshold"></param>
        private static void GetUnbalancedSplitterThresholds(ThresholdItem thresholdItem, BasicThreshold basicThreshold)
        {
            // PredefinedThresholdName has the form type|splitterRatio|ratio with an optional |tag.
            // Parsing throws when fewer than three segments are present or the numbers do not
            // parse. float.Parse uses the current culture.
            if (!string.IsNullOrEmpty(thresholdItem.PredefinedThresholdName))
            {
                var editableUnbalanceSplitterName = string.Empty;
                string[] splitterInfo = thresholdItem.PredefinedThresholdName.Split('|');
                string thresholdType = splitterInfo[0];
                int splitterRatio = int.Parse(splitterInfo[1]);
                float ratio = float.Parse(splitterInfo[2]);
                if (splitterInfo.Length > 3)
                {
                    editableUnbalanceSplitterName = splitterInfo[3];
                }
                // An entry matches when SplitterRatio and Ratio are equal to the parsed values
                // (exact float equality) and its Tag is null or equals the fourth segment, or the
                // empty string when there is none. Example: "Port|4|30|A" updates entries with
                // SplitterRatio 4, Ratio 30 and Tag null or "A".
                foreach (var splitterThreshold in basicThreshold.UnbalancedSplitterTypes.Select(splitterThreshold => new { splitterThreshold, isTagValid = splitterThreshold.Tag?.Equals(editableUnbalanceSplitterName) ?? true })
                           .Where(a => splitterRatio == a.splitterThreshold.SplitterRatio && ratio == a.splitterThreshold.Ratio && a.isTagValid)
                           .Select(a => a.splitterThreshold))
                {
                    // "Splitter" updates ThruLoss and "Port" updates TapLoss. Any other type
                    // leaves matched entries unchanged.
                    switch (thresholdType)
                    {
                        case "Splitter":
                            splitterThreshold.ThruLoss.Fail = (double)thresholdItem.FailValue.Value;
                            break;

                        case "Port":
                            splitterThreshold.TapLoss.Fail = (double)thresholdItem.FailValue.Value;
                            break;
                    }
                }
            }
            else
            {
                // Without a predefined name, named unbalanced splitter loss entries are matched by
                // the segment after ";". The length check makes a name without ";" match nothing.
                string[] arrayThreshold = thresholdItem.Name.Split(";".ToCharArray());
                NamedThresholdCollection namedThresholdCollection = basicThreshold.NamedUnbalancedSplitterLoss;
                if (namedThresholdCollection == null || namedThresholdCollection.Count <= 0)
                    return;
                foreach (NamedThreshold threshold in basicThreshold.NamedUnbalancedSplitterLoss.Where(couplerThreshold => arrayThreshold.Length > 1 && couplerThreshold.Name.Equals(arrayThreshold[1])))
                    threshold.Value.Fail = (double)thresholdItem.FailValue.Value;
            }
        }

        /// <summary>
        /// Removes every stored standard key by setting Names to null and marks each file modified.
        /// Certification data is then refreshed once for all opened measurements. The casts are
        /// direct, so an unexpected reader type throws.
        /// </summary>
        public void ClearStandards(List<IMeasurement> selectedMeasurements)
        {
            foreach (IMeasurement measurement in selectedMeasurements)
            {
                measurement.TestFile.IsModified = true;
                if (measurement is OlmBdrMeasurement)
                {
                    ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).Thresholds.Names = null;
                }
                else
                {
                    ((OlmMeasurement)measurement.MeasurementReaderObject).Thresholds.Names = null;
                }
            }
            OlmBaseFileProcessing.UpdateCertificationInformation(BaseServiceRepository.MeasurementSelectionService.OpenedMeasurements, true);
        }

        /// <summary>
        ///     Gets all the applicable standards present in olm file - based on wavelengths and fiber types.
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        public List<string> GetApplicableStandards(IMeasurement measurement)
        {
            // Types and wavelengths come from this one measurement through the same union and
            // intersection as for a selection.
            FiberTypes types;
            Wavelength[] wavelengthArray;
            var param = new List<IMeasurement> { measurement };
            FetchTypesAndWavelengths(param, out wavelengthArray, out types);
            IEnumerable<string> thresholds = measurement is OlmBdrMeasurement
                ? ((OlmBidirectionalMeasurement)measurement.MeasurementReaderObject).Thresholds.Names.ToList()
                : ((OlmMeasurement)measurement.MeasurementReaderObject).Thresholds.Names.ToList();

            // Keeps each non-empty stored key whose standard has at least one value set applicable
            // to those types and wavelengths. Stored order and duplicates are preserved.
            return thresholds
                .Where(item => !string.IsNullOrEmpty(item))
                .Select(item => new { item, value = StandardsRepository.Instance.FindStandardByKey(item).Values.FirstOrDefault(c => c.IsApplicable(types, wavelengthArray, true)) })
                .Where(a => a.value != null)
                .Select(a => a.item).ToList();
        }

        /// <summary>
        ///     Applies unidirectional bidirectional elements thresholds for all thresholds in a measurement.
        /// </summary>
        /// <param name="selectedMeasurements"></param>
        public void ApplyUnidirBidirElementsThresholds(List<IMeasurement> selectedMeasurements)
        {
            // Same flow as ApplyElementsThresholds, but the loss and reflectance switches come
            // from the Bidir collection's statuses and are applied to Bidir.
            List<Thresholds> thresholdslist = GetThresholdsList(selectedMeasurements);
            foreach (Thresholds thresholds in thresholdslist)
            {
                OtdrOlmThresholdInformation.CanApplyLossAndReflectance(thresholds.Bidir.DynamicBudgetLossStatus, thresholds.Bidir.ApplyThresholdsOnElementsStatus,
                                                                       out bool isLossApplied, out bool isReflectanceApplied);
                ApplyElementThresholds(thresholds.Bidir, isLossApplied, isReflectanceApplied);
            }
        }
    }
}
