/*
 * Builds the summary shown for an OLM measurement as three field groups, Results, TestParameters
 * and TestSettings, and writes edits to those fields back onto the measurement. The constructor
 * runs BuildSummaryInformation once, which appends the groups in that fixed order to one
 * GroupCollection that GetSummaryGroups later hands out. The test-setting fields all read the 1550
 * nm fiber characteristics and single-pulse trace chosen by GetOtdrParametersAndSinglePulseTraces,
 * and trace permissions and measurement flags decide which of them are read-only. The static
 * Update methods go the other way: they remember the displayed value, write the new one into the
 * third summary group and into the measurement, start re-analysis where needed, and put the
 * remembered value back when a step throws. The two reset methods replay those updates, with
 * defaults from lookup tables or with values stored in a file.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Olm.SignalProcessing;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Umm;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Optical;
using System.Globalization;

namespace Ralsanex.FastReporter.Otdr.AXS
{
    public sealed class AxsSummaryInformation
    {
        /// <summary>
        /// One instance shared by every summary. Its LossPrecisionValue, ReflectancePrecisionValue
        /// and DistanceAndLengthPrecisionValue give the digit counts of the threshold and range
        /// fields.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();
        /// <summary>
        /// Distance-unit preferences for the length, range and bound fields. It stays null when the
        /// constructor returns early for a non-OLM measure, and every builder that reads it runs
        /// only after that check.
        /// </summary>
        private readonly IReportSettings reportSettings;
        /// <summary>
        /// Groups in the order they were built. Callers read it through GetSummaryGroups.
        /// </summary>
        private readonly GroupCollection summaryGroupCollection = new();

        internal AxsSummaryInformation(IMeasure olmMeasure, IReportSettings reportSettings)
        {
            // Any other kind of measure leaves the summary empty. No group is built and
            // reportSettings is not assigned.
            if (olmMeasure is not OlmMeasurement) { return; }
            this.reportSettings = reportSettings;
            BuildSummaryInformation(olmMeasure);
        }

        private void BuildSummaryInformation(IMeasure olmMeasure)
        {
            // The order matters because groups are appended. TestSettings ends up third, and that
            // is the position the static Update methods read and write as GroupsList[2].
            BuildResultInfo(olmMeasure);
            BuildTestParameterInfo(olmMeasure);
            BuildTestSettingsInfo(olmMeasure);
        }

        private void BuildTestSettingsInfo(IMeasure olmMeasure)
        {
            OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
            // The fiber characteristics and the trace are resolved once, so all ten settings
            // fields describe the same 1550 nm data.
            GetOtdrParametersAndSinglePulseTraces(out PhysicalFiberCharacteristics physicalFiberCharacteristics, olmMeasurement, out SinglePulseTrace singlePulseTrace);

            // Fields appear in the group in this order. A builder that returns null still takes a
            // slot, which happens for the launch or receive fiber length when that length is NaN.
            FieldCollection testSettingsFields = new()
            {
                BuildIor(physicalFiberCharacteristics),
                BuildRbs(physicalFiberCharacteristics),
                BuildHelixFactor(physicalFiberCharacteristics, singlePulseTrace),
                BuildSpliceLossDetectionThreshold(singlePulseTrace),
                BuildReflectanceDetectionThreshold(singlePulseTrace),
                BuildEndOfFiberThreshold(singlePulseTrace),
                BuildLaunchFiberLength(olmMeasurement),
                BuildReceiveFiberLength(olmMeasurement),
                BuildFiberSize(olmMeasurement, singlePulseTrace),
                BuildMacrobendDetectionThreshold(olmMeasurement)
            };
            summaryGroupCollection.Add(new Group("TestSettings", testSettingsFields));
        }

        internal static void GetOtdrParametersAndSinglePulseTraces(out PhysicalFiberCharacteristics physicalFiberCharacteristics, OlmMeasurement olmMeasurement, out SinglePulseTrace singlePulseTrace)
        {
            // Starts from the first trace so that a trace is still returned when none matches 1550
            // nm. GetSinglePulseTrace replaces it only on a match.
            singlePulseTrace = olmMeasurement?.SinglePulseTraces[0];
            physicalFiberCharacteristics = GetPhysicalFiberCharacteristics(olmMeasurement);
            GetSinglePulseTrace(olmMeasurement, ref singlePulseTrace);
        }

        public static PhysicalFiberCharacteristics GetPhysicalFiberCharacteristics(OlmMeasurement olmMeasurement)
        {
            PhysicalFiberCharacteristics physicalFiberCharacteristics = null;
            OtdrParametersCollection otdrParameters = GetOtdrParameters(olmMeasurement);

            // Wavelength is stored in metres, so 1.55e-06 × 1e9 gives 1550. Rounding to four
            // decimals absorbs floating error such as 1549.99999999. The loop keeps overwriting,
            // so the last matching parameter set with at least one characteristic wins.
            foreach (OtdrParameters otdrParam in otdrParameters.Where(otdrParam => Math.Round(Math.Pow(10, 9) * otdrParam.Wavelength, 4) == 1550).Where(otdrParam => otdrParam.PhysicalFiberCharacteristics.Count > 0))
            {
                physicalFiberCharacteristics = otdrParam.FirstPhysicalFiberCharacteristics;
            }

            // Fallback when no 1550 nm entry has characteristics: the first parameter set's first
            // characteristics, whatever its wavelength. With an empty collection the result stays
            // null, and BuildIor, BuildRbs and BuildHelixFactor turn that into NaN fields.
            if (physicalFiberCharacteristics == null && otdrParameters.Count > 0)
            {
                physicalFiberCharacteristics = otdrParameters[0].FirstPhysicalFiberCharacteristics;
            }

            return physicalFiberCharacteristics;
        }

        private static void GetSinglePulseTrace(OlmMeasurement olmMeasurement, ref SinglePulseTrace singlePulseTrace)
        {
            // Uses the same rounded 1550 nm test as the parameter search. The last matching trace
            // that has fiber characteristics replaces the default the caller passed in.
            foreach (SinglePulseTrace trace in olmMeasurement?.SinglePulseTraces.Where(pulse => Math.Round(Math.Pow(10, 9) * pulse.Wavelength, 4) == 1550).Where(otdrParam => otdrParam.PhysicalFiberCharacteristics.Count > 0))
            {
                singlePulseTrace = trace;
            }
        }

        private Field BuildMacrobendDetectionThreshold(OlmMeasurement olmMeasurement)
        {
            // 0.5 dB is shown when there is no measurement. It equals the value
            // UpdateTestSettingsToDefaultValues resets the threshold to.
            double macrobendValue = 0.5;
            bool isReadOnly = false;
            ushort significantDigit = OtdrOlm.OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);

            if (olmMeasurement is not null)
            {
                // The parse result is inverted here. A loopback-extracted measurement still shows
                // its stored threshold, but the field becomes read-only.
                isReadOnly = !TryParseMacrobendValue(olmMeasurement, out macrobendValue);
            }
            return GetMacrobendDetectionThresholdRangeField(macrobendValue, significantDigit, isReadOnly);
        }

        private static RangeField GetMacrobendDetectionThresholdRangeField(double actualValue, ushort significantDigit, bool isReadOnly)
        {
            // The digit count is followed by 0, 20 and 0.5. The last value equals the 0.5 dB
            // fallback used by the builder.
            return new RangeField(
                "MacrobendDetectionThreshold",
                Common.Properties.Resources.Macrobend_detetction_threshold,
                actualValue,
                "dB",
                significantDigit,
                0,
                20,
                0.5)
            {
                IsReadOnly = isReadOnly
            };
        }

        private bool TryParseMacrobendValue(OlmMeasurement measurement, out double macrobendValue)
        {
            // Fallback for a null measurement. Otherwise the stored threshold replaces it below.
            macrobendValue = 0.5;

            if (measurement is not null)
            {
                macrobendValue = measurement.MacrobendDetectionThreshold;
            }

            // Returns false only for loopback extraction. Every other case, including a null
            // measurement, returns true.
            if (measurement is not null && measurement.LoopbackExtract)
            {
                return false;
            }
            return true;
        }

        private static OptionField BuildFiberSize(OlmMeasurement olmMeasurement, SinglePulseTrace singlePulseTrace)
        {
            List<string> fiberSizeList = new();
            FillFiberSize(fiberSizeList);
            // The option list offers only the two multimode sizes. The value comes from the shared
            // OLM helper and becomes empty when the helper returns null. Single-mode fiber, judged
            // from the trace's first characteristics, makes the field read-only.
            OptionField fiberSizeField =
                new(fiberSizeList, "FiberSize", Resource.FiberSize)
                {
                    Value = OtdrOlm.OtdrOlmSummaryInformation.GetFiberSizeValue(olmMeasurement) ?? string.Empty,
                    IsReadOnly = singlePulseTrace.FirstPhysicalFiberCharacteristics.IsMonoMode
                };
            return fiberSizeField;
        }

        private static void FillFiberSize(List<string> fiberSizeList)
        {
            fiberSizeList.Add("50 µm");
            fiberSizeList.Add("62.5 µm");
        }

        private static Field BuildIor(PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            ushort iorSignificantDigit = OtdrOlm.OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Ior);
            // The caption's wavelength is 1550 nm converted to metres. It therefore goes through
            // the same wavelength formatter as measured values.
            string iorCaption = string.Format(CultureInfo.CurrentCulture, Resource.IOR + " ({0} nm)", OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(1550, Unit.nm, Unit.m)));

            double iorParsedValue = physicalFiberCharacteristics?.Ior ?? double.NaN;
            // A missing characteristics object and a stored NaN both give an empty field. In that
            // case the digit count is fixed at 2 instead of the formatter's IOR precision.
            return !double.IsNaN(iorParsedValue) ? GetIorRangeField(iorCaption, iorParsedValue, iorSignificantDigit) : GetIorRangeField(iorCaption, double.NaN, 2);

        }

        private Field BuildReceiveFiberLength(OlmMeasurement olmMeasurement)
        {
            RangeField receiveFiberLengthField;
            // Stays NaN unless a link-start element exists. A NaN bound also passes the clamp
            // below unchanged, because any comparison with NaN is false.
            double maxValue = double.NaN;
            ushort receiveFiberLengthSignificantDigit = OtdrOlm.OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
            string receiveFiberLengthUnit = OtdrOlm.OtdrOlmConversionHelper.GetLinkLengthUnit(reportSettings.DistanceUnit);
            if (olmMeasurement is not null)
            {
                string formattedLinkLengthValue = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LinkLength, false);
                string formattedReceiveFiberValue = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.ReceiveFiberLength, false);
                maxValue = GetMaxLinkLengthValue(olmMeasurement, maxValue, formattedReceiveFiberValue, formattedLinkLengthValue);

                // Caps the bound at 500 km, expressed in the report's unit. For example, a 480 km
                // link plus a 30 km receive fiber gives 510, which is cut to 500.
                double maximumThreshold = Kernos.Convert.ToUnit(500, Unit.km, reportSettings.DistanceUnit);
                if (maxValue > maximumThreshold)
                {
                    maxValue = maximumThreshold;
                }
                ushort receiveFiberSignificantDigit = OtdrOlm.OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
                // The digit count for the bound comes from the formatted link length. The value's
                // own digit count comes from the distance formatter.
                ushort maxLinkLengthSignificantDigit = OtdrOlm.OtdrOlmSummaryInformation.GetSignificantDigitForMaxLinkLength(formattedLinkLengthValue);
                receiveFiberLengthField = GetReceiveFiberLengthRangeField(olmMeasurement, receiveFiberLengthUnit, receiveFiberLengthSignificantDigit, maxValue, maxLinkLengthSignificantDigit, receiveFiberSignificantDigit);
                // A null field, which happens when ReceiveFiberLength is NaN, is returned as null.
                // IsTwoByNSplitter can only add read-only; it never clears a lock set by
                // GetReceiveFiberLengthRangeField.
                if (receiveFiberLengthField is not null && !receiveFiberLengthField.IsReadOnly)
                {
                    receiveFiberLengthField.IsReadOnly = olmMeasurement.IsTwoByNSplitter;
                }
            }
            else
            {
                // Without a measurement the field is empty and its bound is NaN.
                receiveFiberLengthField = new RangeField("ReceiveFiberLength",
                    Common.Properties.Resources.ReceiveFiber,
                    double.NaN,
                    receiveFiberLengthUnit,
                    receiveFiberLengthSignificantDigit,
                    0,
                    maxValue,
                    0);
            }

            return receiveFiberLengthField;
        }

        /// <summary>
        /// Builds the receive-fiber field from the formatted receive length. It passes the caller's
        /// bound and both digit counts through unchanged.
        /// </summary>
        private static RangeField GetReceiveFiberLengthRangeField(OlmMeasurement olmMeasurement, string unit, ushort receiveFiberLengthSignificantDigit, double maxValue, ushort maxLinkLengthSignificantDigit, ushort minLinkLengthSignificantDigit)
        {
            RangeField receiveFiberLengthField = null;
            // A NaN receive length produces no field at all, and the caller then returns null.
            if (!double.IsNaN(olmMeasurement.ReceiveFiberLength))
            {
                string formattedRecLengthValue = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.ReceiveFiberLength, false);
                receiveFiberLengthField = new RangeField("ReceiveFiberLength",
                    Common.Properties.Resources.ReceiveFiber,
                    formattedRecLengthValue,
                    unit,
                    receiveFiberLengthSignificantDigit,
                    0,
                    maxValue,
                    0,
                    maxLinkLengthSignificantDigit,
                    minLinkLengthSignificantDigit);
                // Only splice elements are collected. A single one is enough to lock the field.
                List<LinkElement> blindSpots = olmMeasurement.LinkElements.Where(element => element.Type == LinkElementType.Splice).ToList();
                // The field is read-only when the link length is unknown, when the measurement is
                // loopback-extracted or MPO, or when any splice exists.
                if (double.IsNaN(olmMeasurement.LinkLength) || olmMeasurement.LoopbackExtract || olmMeasurement.IsMPO || blindSpots.Count > 0)
                {
                    receiveFiberLengthField.IsReadOnly = true;
                }
            }
            return receiveFiberLengthField;
        }

        /// <summary>
        /// Gives the upper bound for the receive fiber from display strings. If a link-start
        /// element is present, a NaN link length gives the receive length alone, and a known one
        /// gives link plus receive, for example "12.5" + "2" = 14.5. If no such element exists, the
        /// passed-in value comes back unchanged; from BuildReceiveFiberLength that value is NaN.
        /// </summary>
        private static double GetMaxLinkLengthValue(OlmMeasurement olmMeasurement, double maxValue, string formattedReceiveFiberValue, string formattedLinkLengthValue)
        {
            if (double.IsNaN(olmMeasurement.LinkLength))
            {
                if (olmMeasurement.LinkElements.Any(OtdrOlm.OtdrOlmSummaryInformation.IsLinkStartElement))
                {
                    maxValue = System.Convert.ToDouble(formattedReceiveFiberValue);
                }
            }
            else if (olmMeasurement.LinkElements.Any(OtdrOlm.OtdrOlmSummaryInformation.IsLinkStartElement))
            {
                maxValue = System.Convert.ToDouble(formattedLinkLengthValue) + System.Convert.ToDouble(formattedReceiveFiberValue);
            }

            return maxValue;
        }

        private static Field BuildRbs(PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            ushort backScatterSignificantDigit = OtdrOlm.OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Rbs);
            string backScatterCaption = string.Format(CultureInfo.CurrentCulture, Resource.BackScatter + " ({0} nm)", OtdrFormatter.CurrentFormatter.FormatWavelength(Kernos.Convert.ToUnit(1550, Unit.nm, Unit.m)));

            double rbsParsedValue = physicalFiberCharacteristics?.Rbs ?? double.NaN;
            // Handles NaN the same way as BuildIor: a missing or NaN backscatter value gives an
            // empty field with two digits.
            return !double.IsNaN(rbsParsedValue) ? GetBackScatterField(backScatterCaption, rbsParsedValue, backScatterSignificantDigit) : GetBackScatterField(backScatterCaption, double.NaN, 2);

        }

        /// <summary>
        /// Selects the parameter sets that GetPhysicalFiberCharacteristics searches for a 1550 nm
        /// entry.
        /// </summary>
        private static OtdrParametersCollection GetOtdrParameters(OlmMeasurement olmMeasurement)
        {
            // For a WdmMain trace only the first parameter set counts. It is put into a new
            // collection, so this method does not change the measurement's own collection.
            if (olmMeasurement.OtdrTraceType == OtdrTraceType.WdmMain)
            {
                OtdrParametersCollection otdrParameters = new();
                // Assumes the measurement holds at least one parameter set.
                otdrParameters.Add(olmMeasurement.OtdrParameters[0]);
                return otdrParameters;
            }

            return olmMeasurement.OtdrParameters;
        }

        private static Field BuildSpliceLossDetectionThreshold(SinglePulseTrace singlePulseTrace)
        {
            EventDetectionThresholds eventDetectionThresholds = singlePulseTrace.EventDetectionThresholds;
            // A stored 0 counts as unset and is shown as an empty NaN field.
            double spliceLossThresholdValue = eventDetectionThresholds.SpliceLoss != 0 ? eventDetectionThresholds.SpliceLoss : double.NaN;
            TracePermission permissionFlags = singlePulseTrace.Permissions;

            RangeField field = GetSpliceLossThresholdRangeField(singlePulseTrace, spliceLossThresholdValue);
            // The mask test needs every bit of AnalyzeEvents. Without them the user cannot edit
            // the threshold.
            if ((permissionFlags & TracePermission.AnalyzeEvents) != TracePermission.AnalyzeEvents)
            {
                field.IsReadOnly = true;
            }
            return field;
        }

        private static RangeField GetSpliceLossThresholdRangeField(SinglePulseTrace singlePulseTrace, double spliceLossThresholdValue)
        {
            // The limits are the constants on EventDetectionThresholds. The last argument is the
            // SpliceLoss of a freshly constructed EventDetectionThresholds.
            RangeField spliceLoss = new("Splice loss threshold",
                                Resource.Splice_Loss_Threshold,
                                spliceLossThresholdValue,
                                "dB",
                                (ushort)OtdrProperties.LossPrecisionValue,
                                EventDetectionThresholds.MinimumSpliceLoss,
                                EventDetectionThresholds.MaximumSpliceLoss,
                                new EventDetectionThresholds().SpliceLoss);

            // With splitter detection on, the splitter threshold is attached as this field's
            // minimum-field value and labelled with the splitter-loss caption.
            if (singlePulseTrace.EventDetectionThresholds.SplitterDetection)
            {
                RangeValidation rangeValidation = new RangeValidation()
                {
                    MinimumFieldValue = singlePulseTrace.EventDetectionThresholds.SplitterDetectionThreshold,
                    MinimumFieldName = Resource.SplitterLossDetection
                };
                spliceLoss.RangeValidationWithFields = rangeValidation;

            }

            return spliceLoss;
        }

        private static Field BuildReflectanceDetectionThreshold(SinglePulseTrace singlePulseTrace)
        {
            EventDetectionThresholds eventDetectionThresholds = singlePulseTrace.EventDetectionThresholds;
            // As with splice loss, a stored 0 is shown as an empty NaN field.
            double reflectanceThresholdValue = eventDetectionThresholds.Reflectance != 0 ? eventDetectionThresholds.Reflectance : double.NaN;
            TracePermission permissionFlags = singlePulseTrace.Permissions;

            RangeField field = GetReflectanceThresholdRangeField(reflectanceThresholdValue);
            // The same AnalyzeEvents mask decides read-only for the reflectance threshold.
            if ((permissionFlags & TracePermission.AnalyzeEvents) != TracePermission.AnalyzeEvents)
            {
                field.IsReadOnly = true;
            }
            return field;
        }

        private static RangeField GetReflectanceThresholdRangeField(double reflectanceThresholdValue)
        {
            // The range comes from the reflectance constants on EventDetectionThresholds. The last
            // argument is the Reflectance of a new instance, and digits come from the shared
            // reflectance precision.
            return new RangeField("Reflectance threshold",
                                  Resource.Reflectance_Threshold,
                                  reflectanceThresholdValue,
                                  "dB",
                                  (ushort)OtdrProperties.ReflectancePrecisionValue,
                                  EventDetectionThresholds.MinimumReflectance,
                                  EventDetectionThresholds.MaximumReflectance,
                                  new EventDetectionThresholds().Reflectance);
        }

        private static Field BuildEndOfFiberThreshold(SinglePulseTrace singlePulseTrace)
        {
            // Tunable and WdmMain traces use the WDM end-of-fiber threshold and a different
            // default. UpdateEndOfFiberValue repeats the same test, so reads and writes reach the
            // same property.
            bool isWdmMeasurement = (singlePulseTrace.TraceType == OtdrTraceType.Tunable || singlePulseTrace.TraceType == OtdrTraceType.WdmMain);
            double endOfFiberThreshold = GetEndOfFiberThresholdValue(singlePulseTrace, isWdmMeasurement);
            RangeField field = GetEndOfFiberThresholdRangeField(singlePulseTrace, endOfFiberThreshold, isWdmMeasurement);

            // Without splitter detection the field needs no cross-field validation.
            if (!singlePulseTrace.EventDetectionThresholds.SplitterDetection)
            {
                return field;
            }

            // Here the splitter threshold becomes the maximum-field value, the opposite side from
            // the splice-loss field.
            RangeValidation rangeValidation = new RangeValidation()
            {
                MaximumFieldValue = singlePulseTrace.EventDetectionThresholds.SplitterDetectionThreshold,
                MaximumFieldName = Resource.SplitterLossDetection,
            };
            field.RangeValidationWithFields = rangeValidation;
            return field;
        }

        private static RangeField GetEndOfFiberThresholdRangeField(SinglePulseTrace singlePulseTrace, double endOfFiberThresholdValue, bool isWdmMeasurement)
        {
            // The last argument is 15 for WDM traces, 5 when the first characteristics' fiber code
            // equals I652, and 3 otherwise. The trace must hold at least one fiber characteristics
            // entry.
            return new RangeField("End-of-fiber threshold",
                                  Resource.End_Of_Fiber_Threshold,
                                  endOfFiberThresholdValue,
                                  "dB",
                                  (ushort)OtdrProperties.LossPrecisionValue,
                                  EventDetectionThresholds.MinimumEndOfFiber,
                                  EventDetectionThresholds.MaximumEndOfFiber,
                                  isWdmMeasurement ? 15 : singlePulseTrace.PhysicalFiberCharacteristics[0].FiberCode.Equals(FiberCode.I652) ? 5 : 3

                                  );
        }

        private Field BuildLaunchFiberLength(OlmMeasurement olmMeasurement)
        {
            // Stays NaN unless a link-start element exists. In the no-measurement branch it is
            // passed through as NaN.
            double maxValue = double.NaN;
            RangeField launchFiberLengthField = null;
            string launchFiberLengthUnit = OtdrOlm.OtdrOlmConversionHelper.GetLinkLengthUnit(reportSettings.DistanceUnit);
            ushort launchFiberLengthSignificantDigit = OtdrOlm.OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
            if (olmMeasurement is not null)
            {
                string formattedLinkLengthValue = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LinkLength, false);
                string formattedLaunchFiberValue = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LaunchFiberLength, false);

                if (double.IsNaN(olmMeasurement.LinkLength))
                {
                    // When the link length is unknown, the bound is the launch length plus the
                    // position of the last link element, both formatted first. For example, 0.5 +
                    // 2.0 gives 2.5 in km.
                    if (olmMeasurement.LinkElements.Any(OtdrOlm.OtdrOlmSummaryInformation.IsLinkStartElement))
                    {
                        maxValue = System.Convert.ToDouble(formattedLaunchFiberValue) +
                            System.Convert.ToDouble(OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LinkElements[olmMeasurement.LinkElements.Count - 1].Position, false));
                    }
                }
                else if (olmMeasurement.LinkElements.Any(OtdrOlm.OtdrOlmSummaryInformation.IsLinkStartElement))
                {
                    // With a known link length, the bound is link plus launch, again taken from
                    // the formatted strings.
                    maxValue = System.Convert.ToDouble(formattedLinkLengthValue) + System.Convert.ToDouble(formattedLaunchFiberValue);
                }

                // Capped at 5 km in the report's unit, a hundredth of the receive-fiber cap.
                double maximumThreshold = Kernos.Convert.ToUnit(5, Unit.km, reportSettings.DistanceUnit);
                if (maxValue > maximumThreshold)
                {
                    maxValue = maximumThreshold;
                }
                ushort receiveFiberSignificantDigit = OtdrOlm.OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
                // Here the bound's digit count comes from the formatted launch length, while the
                // receive field takes it from the link length.
                ushort maxLinkLengthSignificantDigit = OtdrOlm.OtdrOlmSummaryInformation.GetSignificantDigitForMaxLinkLength(formattedLaunchFiberValue);
                // A NaN launch length leaves the field null, and null is returned.
                if (!double.IsNaN(olmMeasurement.LaunchFiberLength))
                {
                    string formattedLaunchLengthValue = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LaunchFiberLength, false);
                    launchFiberLengthField = new RangeField("LaunchFiberLength",
                        Common.Properties.Resources.LaunchFiber,
                        formattedLaunchLengthValue,
                        launchFiberLengthUnit,
                        launchFiberLengthSignificantDigit,
                        0,
                        maxValue,
                        0,
                        maxLinkLengthSignificantDigit,
                        receiveFiberSignificantDigit);
                }

                // Loopback extraction or MPO locks an existing field. Unlike the receive field,
                // splices and an unknown link length do not lock it.
                if (olmMeasurement.LoopbackExtract || olmMeasurement.IsMPO)
                {
                    if (launchFiberLengthField != null)
                    {
                        launchFiberLengthField.IsReadOnly = true;
                    }
                }
            }
            else
            {
                // With no measurement, an empty field is built with the shorter constructor and a
                // NaN bound.
                launchFiberLengthField = new RangeField("LaunchFiberLength",
                    Common.Properties.Resources.LaunchFiber,
                    double.NaN,
                    launchFiberLengthUnit,
                    launchFiberLengthSignificantDigit,
                    0,
                    maxValue);
            }
            return launchFiberLengthField;
        }

        /// <summary>
        /// Returns the WDM or the standard end-of-fiber threshold according to the flag. A stored 0
        /// counts as unset and becomes NaN.
        /// </summary>
        private static double GetEndOfFiberThresholdValue(SinglePulseTrace trace, bool isWdmMeasurement)
        {
            double endOfFiberThresholdValue = double.NaN;

            if (isWdmMeasurement)
            {
                if (trace.EventDetectionThresholds.EndOfFiberWDM != 0)
                {
                    endOfFiberThresholdValue = trace.EventDetectionThresholds.EndOfFiberWDM;
                }
            }
            else
            {
                if (trace.EventDetectionThresholds.EndOfFiber != 0)
                {
                    endOfFiberThresholdValue = trace.EventDetectionThresholds.EndOfFiber;
                }
            }
            return endOfFiberThresholdValue;
        }

        /// <summary>
        /// Converts the edited value from the report's distance unit to metres, lets LinkAnalysis
        /// move the launch fiber, and then stamps the analysis version. Any exception, including
        /// one from an unparsable value, is absorbed here, and no earlier value is restored.
        /// </summary>
        internal static void UpdateLaunchFiberLength(Field field, OlmMeasurement olmMeasurement, IReportSettings reportSettings, Ralsanex.FastReporter.ProductManagement.FeatureController featureController)
        {
            try
            {
                LinkAnalysis linkAnalysis = new(olmMeasurement);
                double measuredLaunchLength = OtdrOlm.OtdrOlmConversionHelper.TransformValueToMeters(System.Convert.ToDouble(field.Value), reportSettings.DistanceUnit);
                linkAnalysis.ChangeLaunchFiberLength(measuredLaunchLength);
                // Because an exception skips it, the version is stamped only after the length
                // change went through.
                OtdrOlm.OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasurement, featureController.ProductName, featureController.ApplicationVersionRegPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works like UpdateLaunchFiberLength but moves the receive fiber instead. Exceptions are
        /// absorbed in the same way, with nothing restored.
        /// </summary>
        internal static void UpdateReceiveFiberLength(Field field, OlmMeasurement olmMeasurement, IReportSettings reportSettings, Ralsanex.FastReporter.ProductManagement.FeatureController featureController)
        {
            try
            {
                LinkAnalysis linkAnalysis = new LinkAnalysis(olmMeasurement);
                double measuredValue = OtdrOlm.OtdrOlmConversionHelper.TransformValueToMeters(System.Convert.ToDouble(field.Value), reportSettings.DistanceUnit);
                linkAnalysis.ChangeReceiveFiberLength(measuredValue);
                OtdrOlm.OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasurement, featureController.ProductName, featureController.ApplicationVersionRegPath);
            }
            catch (Exception)
            {
            }
        }

        private static Field BuildHelixFactor(PhysicalFiberCharacteristics physicalFiberCharacteristics, SinglePulseTrace singlePulseTrace)
        {
            // Permissions are read before the null check, so a trace is required even when there
            // are no characteristics.
            TracePermission permissionFlags = singlePulseTrace.Permissions;
            // With no characteristics the field is NaN and the permission check is skipped.
            if (physicalFiberCharacteristics == null)
            {
                return GetHelixFactorField(double.NaN);
            }

            RangeField helixFactorField = GetHelixFactorField(physicalFiberCharacteristics.HelixFactor);
            if ((permissionFlags & TracePermission.Analyse) != TracePermission.Analyse)
            {
                helixFactorField.IsReadOnly = true;
            }
            return helixFactorField;
        }

        /// <summary>
        /// The field is always created read-only. The unit is percent with two digits, and the last
        /// argument is the HelixFactor of a new PhysicalFiberCharacteristics.
        /// </summary>
        private static RangeField GetHelixFactorField(double helixFactorValue)
        {
            return new RangeField("HelixFactor",
                                  Resource.HelixFactor,
                                  helixFactorValue,
                                  "%",
                                  2,
                                  PhysicalFiberCharacteristics.MinimumHelixFactor,
                                  PhysicalFiberCharacteristics.MaximumHelixFactor,
                                  new PhysicalFiberCharacteristics().HelixFactor)
            {
                IsReadOnly = true,
            };
        }

        /// <summary>
        /// Passes -91.87, -71.87 and -81.87 after the digit count. -81.87 is also the 9 µm, 1550 nm
        /// entry in GetDefaultBackScatterValue.
        /// </summary>
        private static RangeField GetBackScatterField(string backScatterCaption, double rbs, ushort backScatterSignificantDigit)
        {
            return new RangeField("Backscatter1550",
                                  backScatterCaption,
                                  rbs,
                                  "dB",
                                  backScatterSignificantDigit,
                                  -91.87,
                                  -71.87,
                                  -81.87);
        }

        /// <summary>
        /// The IOR is unitless and is passed 1, 2 and 1 after the digit count. This is the only
        /// settings field that sets the add-button flags.
        /// </summary>
        private static RangeField GetIorRangeField(string iorCaption, double ior, ushort significantDigit)
        {
            return new RangeField("IOR1550",
                                  iorCaption,
                                  ior,
                                  string.Empty,
                                  significantDigit,
                                  1,
                                  2,
                                  1)
            {
                IsAddButton = true,
                IsAddButtonEnable = true
            };
        }

        private void BuildResultInfo(IMeasure olmMeasure)
        {
            OlmMeasurement olmMeasurement = olmMeasure as OlmMeasurement;
            // An empty Results group still takes the first slot, so the later groups keep their
            // positions.
            if (olmMeasurement is null)
            {
                summaryGroupCollection.Add(new Group("Results", new FieldCollection()));
                return;
            }

            // The shared OLM status helper turns the completion status into display text.
            Field acquisitionStatus = new("Acquisition status", Common.Properties.Resources.AcquisitionStatus, OtdrOlm.OtdrOlmStatusCalculation.GetAcquisitionStatus(olmMeasurement.CompletionStatus))
            {
                IsReadOnly = true
            };

            FieldCollection resultFields = new()
            {
                acquisitionStatus,
                OtdrOlm.OtdrOlmSummaryInformation.GetResultTableAnalysisVersion(olmMeasurement)
            };


            summaryGroupCollection.Add(new Group("Results", resultFields));
        }

        private void BuildTestParameterInfo(IMeasure measure)
        {
            FieldCollection testParamsFields = new();

            // Wavelength fields go first and are added before the OLM type check.
            OtdrOlm.OtdrOlmSummaryInformation.SetWavelengthForTestParameters(measure, ref testParamsFields);

            // For a non-OLM measure the TestParameters group is not added at all. The
            // constructor's own type check means this class never reaches that case.
            if (measure is not OlmMeasurement olmMeasurement)
            {
                return;
            }
            // Each display trace adds five fields in the same order, so two traces add ten fields
            // after the wavelength ones.
            foreach (SinglePulseTrace otdrFxsTrace in olmMeasurement.ConvertToDisplayTraces())
            {
                testParamsFields.Add(BuildRange(otdrFxsTrace));
                testParamsFields.Add(BuildPulse(otdrFxsTrace));
                testParamsFields.Add(BuildDuration(otdrFxsTrace));
                testParamsFields.Add(BuildHighResolution(otdrFxsTrace));
                testParamsFields.Add(BuildResolution(otdrFxsTrace));
            }

            summaryGroupCollection.Add(new Group("TestParameters", testParamsFields));
        }

        private Field BuildRange(SinglePulseTrace singlePulseTrace)
        {
            double range = singlePulseTrace.Range;
            // Range is stored in metres and converted to the report's unit, and the unit label
            // comes from the same setting.
            range = OtdrBaseFileProcessing.TransformValueByMeters(range, reportSettings.DistanceUnit);
            string rangeUnit = Common.Utilities.GetDistanceUnit(reportSettings.DistanceUnit);
            return new Field("Range",
                Resource.Range,
                range,
                rangeUnit,
                (ushort)OtdrProperties.DistanceAndLengthPrecisionValue)
            {
                IsReadOnly = true
            };
        }

        private static Field BuildPulse(SinglePulseTrace singlePulseTrace)
        {
            string timeDivision;
            // Pulse is stored in seconds, and ×1e9 gives nanoseconds. For example, 3e-6 s gives
            // 3000 ns and is shown as "3.0 µs", while 30e-9 s stays "30 ns" with no decimals.
            double pulseWidthValue = singlePulseTrace.Pulse * Math.Pow(10, 9);
            if (pulseWidthValue / 1000.0 >= 1)
            {
                timeDivision = "µs";
                pulseWidthValue /= 1000.0;
            }
            else
            {
                timeDivision = "ns";
            }
            ushort pulseSignificantDigit = 0;
            if (timeDivision == "µs" || timeDivision == "m")
            {
                pulseSignificantDigit = 1;
            }

            // The number and its unit are put into one string, so the field's own unit argument is
            // empty.
            return new Field("Pulse",
                Resource.Pulse,
                pulseWidthValue.ToString("F" + pulseSignificantDigit.ToString()) + " " + timeDivision,
                string.Empty)
            {
                IsReadOnly = true
            };
        }


        private static Field BuildDuration(SinglePulseTrace singlePulseTrace)
        {
            TimeSpan duration = singlePulseTrace.Duration;

            return new Field("Duration",
                Resource.Duration,
                OtdrBaseFileProcessing.GetTimeFormat(duration),
                string.Empty)
            {
                IsReadOnly = true
            };
        }

        private static Field BuildHighResolution(SinglePulseTrace singlePulseTrace)
        {
            return new Field("High Resolution",
                Resource.High_Resolution,
                singlePulseTrace.HighResolution ? Resource.Yes : Resource.No,
                "")
            {
                IsReadOnly = true
            };
        }

        private static Field BuildResolution(SinglePulseTrace singlePulseTrace)
        {
            // The distance between the first two samples, which is the length one sample step
            // covers.
            double precision = singlePulseTrace.ConvertSampleIndexToPosition(1) -
            singlePulseTrace.ConvertSampleIndexToPosition(0);

            string resolutionUnit;
            // Reads the global report settings, not this instance's field. Metric units always
            // show metres, never km, and any other unit shows feet.
            if ((int)ServiceRepository.ReportSettings.DistanceUnit == (int)Unit.m ||
                (int)ServiceRepository.ReportSettings.DistanceUnit == (int)Unit.km)
            {
                precision = OtdrBaseFileProcessing.TransformValueByMeters(precision, Unit.m);
                resolutionUnit = "m";
            }
            else
            {
                precision = OtdrBaseFileProcessing.TransformValueByMeters(precision, Unit.ft);
                resolutionUnit = "ft";
            }

            return new Field("Resolution",
                Resource.Resolution,
                precision,
                resolutionUnit,
                3)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Returns the live collection, not a copy, so callers see the groups in build order.
        /// </summary>
        internal GroupCollection GetSummaryGroups()
        {
            return summaryGroupCollection;
        }

        /// <summary>
        /// Applies an edited IOR: it stores the value in the displayed field and passes it to
        /// LinkAnalysis.ChangeIor. If anything throws, the previous displayed value is written back
        /// to the field and to the shared characteristics object.
        /// </summary>
        internal static void UpdateIor(Field field, GroupsCollection measurementData, OlmMeasurement olmMeasurement, PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            double iorFloatValue = 0;
            try
            {
                // A fresh parameter set at 1.55e-06 m with a single characteristics object, so
                // only the IOR set here reaches ChangeIor.
                OtdrParameters otdrParameters = new() { Wavelength = 1.55e-06 };
                otdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
                // The old value is read before the field is overwritten so the catch block can
                // restore it. Unparsable text leaves it at 0.
                double.TryParse(measurementData[Resource.Summary].GroupsList[2].Fields["IOR1550"].Value.ToString(), out iorFloatValue);
                measurementData[Resource.Summary].GroupsList[2].Fields["IOR1550"].Value = field.Value;
                otdrParameters.PhysicalFiberCharacteristics[0].Ior = System.Convert.ToDouble(field.Value);
                UpdateMeasurementAfterIorChange(olmMeasurement, otdrParameters);
            }
            catch (Exception)
            {
                // Rollback writes the old value to both the displayed field and the
                // characteristics object the caller passed in.
                measurementData[Resource.Summary].GroupsList[2].Fields["IOR1550"].Value = iorFloatValue;
                physicalFiberCharacteristics.Ior = iorFloatValue;
            }
        }

        private static void UpdateMeasurementAfterIorChange(OlmMeasurement olmMeasurement, OtdrParameters otdrParameters)
        {
            new LinkAnalysis(olmMeasurement).ChangeIor(otdrParameters);
            // The analysis version is stamped only after ChangeIor returns, using the globally
            // registered feature controller.
            OtdrOlm.OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasurement, ServiceRepository.FeatureController.ProductName, ServiceRepository.FeatureController.ApplicationVersionRegPath);
        }

        private static void UpdateMeasurementAfterBackScatterChange(OlmMeasurement olmMeasurement, OtdrParameters otdrParameters)
        {
            new LinkAnalysis(olmMeasurement).ChangeRbs(otdrParameters);
            OtdrOlm.OtdrOlmSummaryInformation.SetAnalysisVersion(olmMeasurement, ServiceRepository.FeatureController.ProductName, ServiceRepository.FeatureController.ApplicationVersionRegPath);
        }

        /// <summary>
        /// Same pattern as UpdateIor for backscatter: remember the old value, write the new one,
        /// hand a 1.55e-06 m parameter set to ChangeRbs, and on failure restore the field and the
        /// characteristics object.
        /// </summary>
        internal static void UpdateBackScatter(Field field, GroupsCollection measurementData, OlmMeasurement olmMeasurement, PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            double backscatterFloatValue = 0;
            try
            {
                OtdrParameters otdrParameters = new() { Wavelength = 1.55e-06 };
                otdrParameters.PhysicalFiberCharacteristics.Add(new PhysicalFiberCharacteristics());
                double.TryParse(measurementData[Resource.Summary].GroupsList[2].Fields["Backscatter1550"].Value.ToString(), out backscatterFloatValue);
                measurementData[Resource.Summary].GroupsList[2].Fields["Backscatter1550"].Value = field.Value;
                otdrParameters.PhysicalFiberCharacteristics[0].Rbs = System.Convert.ToDouble(field.Value);
                UpdateMeasurementAfterBackScatterChange(olmMeasurement, otdrParameters);
            }
            catch (Exception)
            {
                measurementData[Resource.Summary].GroupsList[2].Fields["Backscatter1550"].Value = backscatterFloatValue;
                physicalFiberCharacteristics.Rbs = backscatterFloatValue;
            }
        }

        /// <summary>
        /// Stores the helix factor only in the displayed field and on the characteristics object,
        /// with no re-analysis. On failure both get the previously displayed value.
        /// </summary>
        internal static void UpdateHelixFactor(Field field, GroupsCollection measurementData, PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            double helixFactorValue = 0;
            try
            {
                double.TryParse(measurementData[Resource.Summary].GroupsList[2].Fields["HelixFactor"].Value.ToString(), out helixFactorValue);
                measurementData[Resource.Summary].GroupsList[2].Fields["HelixFactor"].Value = field.Value;
                physicalFiberCharacteristics.HelixFactor = System.Convert.ToDouble(field.Value);
            }
            catch (Exception)
            {
                measurementData[Resource.Summary].GroupsList[2].Fields["HelixFactor"].Value = helixFactorValue;
                physicalFiberCharacteristics.HelixFactor = helixFactorValue;
            }
        }

        /// <summary>
        /// Sets the trace's splice-loss threshold and re-analyses the whole measurement. On failure
        /// both the field and the trace get the previous value.
        /// </summary>
        internal static void UpdateSpliceLossThreshold(Field field, GroupsCollection measurementData, OlmMeasurement olmMeasurement, SinglePulseTrace singlePulseTrace)
        {
            double spliceLossFloatValue = 0;
            try
            {
                double.TryParse(measurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"].Value.ToString(), out spliceLossFloatValue);
                measurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"].Value = field.Value;
                singlePulseTrace.EventDetectionThresholds.SpliceLoss = System.Convert.ToDouble(field.Value);
                OtdrBaseFileProcessing.ReanalyzeAxsMeasurement(olmMeasurement);
            }
            catch (Exception)
            {
                measurementData[Resource.Summary].GroupsList[2].Fields["Splice loss threshold"].Value = spliceLossFloatValue;
                singlePulseTrace.EventDetectionThresholds.SpliceLoss = spliceLossFloatValue;
            }
        }

        /// <summary>
        /// Same flow as UpdateSpliceLossThreshold, for the reflectance threshold.
        /// </summary>
        internal static void UpdateReflectanceThreshold(Field field, GroupsCollection measurementData, OlmMeasurement olmMeasurement, SinglePulseTrace singlePulseTrace)
        {
            double reflectanceFloatValue = 0;
            try
            {
                double.TryParse(measurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"].Value.ToString(), out reflectanceFloatValue);
                measurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"].Value = field.Value;
                singlePulseTrace.EventDetectionThresholds.Reflectance = System.Convert.ToDouble(field.Value);
                OtdrBaseFileProcessing.ReanalyzeAxsMeasurement(olmMeasurement);
            }
            catch (Exception)
            {
                measurementData[Resource.Summary].GroupsList[2].Fields["Reflectance threshold"].Value = reflectanceFloatValue;
                singlePulseTrace.EventDetectionThresholds.Reflectance = reflectanceFloatValue;
            }
        }

        /// <summary>
        /// Unlike splice loss and reflectance, this method starts no re-analysis.
        /// </summary>
        internal static void UpdateEndOfFiberThreshold(Field field, GroupsCollection measurementData, SinglePulseTrace singlePulseTrace)
        {
            double endOfFiberFloatValue = 0;
            try
            {
                double.TryParse(measurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value.ToString(), out endOfFiberFloatValue);
                measurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value = field.Value;
                UpdateEndOfFiberValue(System.Convert.ToDouble(field.Value), singlePulseTrace);
            }
            catch (Exception)
            {
                measurementData[Resource.Summary].GroupsList[2].Fields["End-of-fiber threshold"].Value = endOfFiberFloatValue;
                UpdateEndOfFiberValue(endOfFiberFloatValue, singlePulseTrace);
            }
        }

        /// <summary>
        /// Writes EndOfFiberWDM for Tunable and WdmMain traces and EndOfFiber otherwise, the same
        /// split GetEndOfFiberThresholdValue reads.
        /// </summary>
        private static void UpdateEndOfFiberValue(double fieldValue, SinglePulseTrace singlePulseTrace)
        {
            bool isWdmMeasurement = (singlePulseTrace.TraceType == OtdrTraceType.Tunable || singlePulseTrace.TraceType == OtdrTraceType.WdmMain);
            if (isWdmMeasurement)
            {
                singlePulseTrace.EventDetectionThresholds.EndOfFiberWDM = fieldValue;
            }
            else
            {
                singlePulseTrace.EventDetectionThresholds.EndOfFiber = fieldValue;
            }
        }

        /// <summary>
        /// Parses DisplayValue rather than Value and touches no summary field. It puts the previous
        /// threshold back on failure, and does nothing for a null measurement.
        /// </summary>
        internal static void UpdateMacroBendDetectionThreshold(Field field, OlmMeasurement olmMeasurement)
        {
            double previousThreshold = 0.5;
            try
            {
                if (olmMeasurement is not null)
                {
                    previousThreshold = olmMeasurement.MacrobendDetectionThreshold;
                    olmMeasurement.MacrobendDetectionThreshold = System.Convert.ToDouble(field.DisplayValue);
                    OtdrBaseFileProcessing.ReanalyzeAxsMeasurement(olmMeasurement);
                }
            }
            catch
            {
                if (olmMeasurement is not null)
                {
                    olmMeasurement.MacrobendDetectionThreshold = previousThreshold;
                }
            }
        }

        /// <summary>
        /// Resets each setting to its default, gated by trace permissions. IOR and backscatter also
        /// need a wavelength string, because their defaults are looked up by fiber size and
        /// wavelength.
        /// </summary>
        internal static void UpdateTestSettingsToDefaultValues(OlmMeasurement olmMeasurement, GroupsCollection measurementData, (PhysicalFiberCharacteristics physicalFiberCharacteristics, SinglePulseTrace singlePulseTrace) otdrParameterAndSinglePulseTrace)
        {
            EventDetectionThresholds eventDetectionThreshold = new();
            PhysicalFiberCharacteristics physicalFiberCharacteristics = new();
            // The string is empty for a tunable or WDM trace whose nominal wavelength is 0, and
            // that skips the IOR and backscatter resets below.
            string selectedWavelength = GetWavelengthValue(otdrParameterAndSinglePulseTrace.singlePulseTrace);

            if (!string.IsNullOrEmpty(selectedWavelength))
            {

                string fiberSize = OtdrOlm.OtdrOlmSummaryInformation.GetFiberSizeValue(olmMeasurement);

                // Analyse gates IOR and helix factor, EditRbs gates backscatter, and AnalyzeEvents
                // gates the three detection thresholds.
                if ((otdrParameterAndSinglePulseTrace.singlePulseTrace.Permissions & TracePermission.Analyse) == TracePermission.Analyse)
                {
                    UpdateIor(new Field("IOR", GetDefaultIorValue(fiberSize, selectedWavelength)), measurementData, olmMeasurement, otdrParameterAndSinglePulseTrace.physicalFiberCharacteristics);
                }

                if ((otdrParameterAndSinglePulseTrace.singlePulseTrace.Permissions & TracePermission.EditRbs) == TracePermission.EditRbs)
                {
                    UpdateBackScatter(new Field("Backscatter", GetDefaultBackScatterValue(fiberSize, selectedWavelength)), measurementData, olmMeasurement, otdrParameterAndSinglePulseTrace.physicalFiberCharacteristics);
                }
            }

            if ((otdrParameterAndSinglePulseTrace.singlePulseTrace.Permissions & TracePermission.Analyse) == TracePermission.Analyse)
            {
                // The default helix factor is the value held by a freshly constructed
                // characteristics object.
                UpdateHelixFactor(new Field("HelixFactor", physicalFiberCharacteristics.HelixFactor), measurementData, otdrParameterAndSinglePulseTrace.physicalFiberCharacteristics);
            }

            if ((otdrParameterAndSinglePulseTrace.singlePulseTrace.Permissions & TracePermission.AnalyzeEvents) == TracePermission.AnalyzeEvents)
            {
                UpdateSpliceLossThreshold(new Field("Splice loss threshold", eventDetectionThreshold.SpliceLoss), measurementData, olmMeasurement, otdrParameterAndSinglePulseTrace.singlePulseTrace);
                UpdateReflectanceThreshold(new Field("Reflectance threshold", eventDetectionThreshold.Reflectance), measurementData, olmMeasurement, otdrParameterAndSinglePulseTrace.singlePulseTrace);
                // The end-of-fiber default comes from GetDefaultEndOfFiberValue, which gives 15 or
                // 5.
                UpdateEndOfFiberThreshold(new Field("End-of-fiber threshold", GetDefaultEndOfFiberValue(otdrParameterAndSinglePulseTrace.singlePulseTrace)), measurementData, otdrParameterAndSinglePulseTrace.singlePulseTrace);
            }

            // The macrobend threshold is reset to 0.5 dB whatever the permissions.
            UpdateMacroBendDetectionThreshold(new Field("MacrobendDetectionThreshold", 0.5), olmMeasurement);
        }

        /// <summary>
        /// Looks up the default IOR by fiber size, then by wavelength. The strings must match
        /// exactly, including the non-breaking space before nm that GetWavelengthValue adds. "1310
        /// nm" with an ordinary space would fall to the 9 µm default of 1.468325. An unknown fiber
        /// size returns 0.
        /// </summary>
        internal static double GetDefaultIorValue(string fiberSize, string selectedWavelength)
        {
            double fiberTypeDefaultIor = 0;
            switch (fiberSize)
            {
                case "9 µm":
                    switch (selectedWavelength)
                    {
                        case "1310\u00A0nm":
                            fiberTypeDefaultIor = 1.4677;
                            break;
                        case "1625\u00A0nm":
                            fiberTypeDefaultIor = 1.468734;
                            break;
                        default:
                            fiberTypeDefaultIor = 1.468325;
                            break;
                    }
                    break;
                case "50 µm":
                    // For multimode fiber, 850 nm has its own value and every other wavelength
                    // gets the second one.
                    fiberTypeDefaultIor = selectedWavelength.Equals("850\u00A0nm") ? 1.482 : 1.477;
                    break;
                case "62.5 µm":
                    fiberTypeDefaultIor = selectedWavelength.Equals("850\u00A0nm") ? 1.496 : 1.491;
                    break;
            }
            return fiberTypeDefaultIor;
        }

        /// <summary>
        /// Uses the same lookup shape as GetDefaultIorValue. For 9 µm the explicit cases are 1550
        /// and 1625 nm, and every other wavelength gets -79.45. An unknown fiber size returns 0.
        /// </summary>
        internal static double GetDefaultBackScatterValue(string fiberSize, string selectedWavelength)
        {
            double fiberTypeDefaultRBS = 0;
            switch (fiberSize)
            {
                case "9 µm":
                    switch (selectedWavelength)
                    {
                        case "1550\u00A0nm":
                            fiberTypeDefaultRBS = -81.87;
                            break;
                        case "1625\u00A0nm":
                            fiberTypeDefaultRBS = -82.59;
                            break;
                        default:
                            fiberTypeDefaultRBS = -79.45;
                            break;
                    }
                    break;
                case "50 µm":
                    fiberTypeDefaultRBS = selectedWavelength.Equals("850\u00A0nm") ? -66.3 : -63.1;
                    break;
                case "62.5 µm":
                    fiberTypeDefaultRBS = selectedWavelength.Equals("850\u00A0nm") ? -73.1 : -70.3;
                    break;
            }
            return fiberTypeDefaultRBS;
        }

        /// <summary>
        /// Returns 15 for tunable-wavelength, WdmMain or Tunable traces and 5 otherwise. It has no
        /// fiber-code branch.
        /// </summary>
        internal static double GetDefaultEndOfFiberValue(SinglePulseTrace trace)
        {
            bool isTotalTrace = trace.TunableWavelength || trace.TraceType == OtdrTraceType.WdmMain;
            bool isOtdrrunIInTrace = trace.TraceType == OtdrTraceType.Tunable;
            return isTotalTrace || isOtdrrunIInTrace ? 15 : 5;
        }

        /// <summary>
        /// Produces the wavelength text the default lookups compare against. A tunable or WDM trace
        /// with a zero nominal wavelength gives an empty string.
        /// </summary>
        internal static string GetWavelengthValue(SinglePulseTrace singlePulseTrace)
        {
            string wavelengthFieldValue = string.Empty;
            if (singlePulseTrace.TunableWavelength || singlePulseTrace.TraceType == OtdrTraceType.WdmMain)
            {
                BasicThreshold threshold = singlePulseTrace.Thresholds;
                if (threshold.NominalWavelength == 0)
                {
                    return wavelengthFieldValue;
                }

                // As a side effect, the trace's wavelength is copied into its thresholds object
                // before the conversion from metres to nanometres.
                threshold.Wavelength = singlePulseTrace.Wavelength;
                // The number is formatted with the current culture and followed by a non-breaking
                // space and nm, the form the default tables use.
                wavelengthFieldValue = Kernos.Convert.ToUnit(threshold.Wavelength, Unit.m, Unit.nm).ToString() + "\u00A0nm";
            }
            else
            {
                // Other traces use the invariant-culture text of SelectedWavelength.
                wavelengthFieldValue = singlePulseTrace.SelectedWavelength.ToString(CultureInfo.InvariantCulture);
            }
            return wavelengthFieldValue;
        }

        /// <summary>
        /// Uses the same permission gating as the default reset, but the values come from the
        /// settings stored in the file. IOR and helix factor both need Analyse, and no wavelength
        /// check is made.
        /// </summary>
        internal static void UpdateTestSettingsToFactorySettings(OlmMeasurement olmMeasurement, GroupsCollection measurementData, FileTestSettingsInformation fileTestSettingsInformation, (PhysicalFiberCharacteristics physicalFiberCharacteristics, SinglePulseTrace singlePulseTrace) otdrParameterAndSinglePulseTrace)
        {
            if ((otdrParameterAndSinglePulseTrace.singlePulseTrace.Permissions & TracePermission.Analyse) == TracePermission.Analyse)
            {
                UpdateIor(new Field("IOR", fileTestSettingsInformation.Ior), measurementData, olmMeasurement, otdrParameterAndSinglePulseTrace.physicalFiberCharacteristics);
                UpdateHelixFactor(new Field("HelixFactor", fileTestSettingsInformation.HelixFactor), measurementData, otdrParameterAndSinglePulseTrace.physicalFiberCharacteristics);
            }

            if ((otdrParameterAndSinglePulseTrace.singlePulseTrace.Permissions & TracePermission.EditRbs) == TracePermission.EditRbs)
            {
                UpdateBackScatter(new Field("Backscatter", fileTestSettingsInformation.BackScatter), measurementData, olmMeasurement, otdrParameterAndSinglePulseTrace.physicalFiberCharacteristics);
            }

            if ((otdrParameterAndSinglePulseTrace.singlePulseTrace.Permissions & TracePermission.AnalyzeEvents) == TracePermission.AnalyzeEvents)
            {
                UpdateSpliceLossThreshold(new Field("Splice loss threshold", fileTestSettingsInformation.SpliceLossThreshold), measurementData, olmMeasurement, otdrParameterAndSinglePulseTrace.singlePulseTrace);
                UpdateReflectanceThreshold(new Field("Reflectance threshold", fileTestSettingsInformation.ReflectanceThreshold), measurementData, olmMeasurement, otdrParameterAndSinglePulseTrace.singlePulseTrace);
                UpdateEndOfFiberThreshold(new Field("End-of-fiber threshold", fileTestSettingsInformation.EndOfFiberThreshold), measurementData, otdrParameterAndSinglePulseTrace.singlePulseTrace);
            }

            UpdateMacroBendDetectionThreshold(new Field("MacrobendDetectionThreshold", fileTestSettingsInformation.MacrobendDetectionThreshold), olmMeasurement);
        }
    }
}
