/*
 * Builds the report field groups that summarize an OTDR measurement: test settings, test
 * parameters, results and additional fields. Input is either a single-pulse trace or a
 * bidirectional trace, and for a bidirectional trace either its A-to-B or its B-to-A direction.
 * Each Build...Group method calls a row of private builders, and each builder reads one value from
 * the trace or measurement. The builder then applies unit and precision settings from
 * OtdrProperties and ServiceRepository.ReportSettings and wraps the value in a Field, RangeField
 * or OptionField. The builders share three static fields: a range list that BuildTestSettingGroup
 * must fill before its range builders index it, a TraceMeasurements instance whose Trace several
 * builders overwrite, and the preferences object. In the result groups builder order matters,
 * because the average-loss builder looks up the span loss and span length fields already added.
 */
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Otdr;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug.Interfaces;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using Ralsanex.Otdr.SignalProcessing;
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OtdrPlug
{
    internal static class MeasurementSummaryInformation
    {
        /// <summary>
        /// Flat list of range bounds that the first region's RangeField builders read in triples:
        /// indices 0-2 for IOR, 3-5 for backscatter, 6-8 for helix factor, 9-11 for the splice loss
        /// threshold, 12-14 for the reflectance threshold and 15-17 for the end-of-fiber threshold.
        /// Each BuildTestSettingGroup call replaces the list. A call with a trace of neither type
        /// keeps the previous call's list. Before any call the list is empty, so indexing it throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static List<double> testSettingsRangeValuesList = new List<double>();

        #region  Measurement summary information Bidirection

        /// <summary>
        /// The shared range list is filled first because every RangeField builder in the collection
        /// below indexes it. The caller must pass one of the two trace types for the list to match
        /// this trace. The splitter-loss field has an empty value and is always read-only. Its
        /// resource string is both its key and its caption, and the range validations on the splice
        /// loss and end-of-fiber fields give that same string as their bound field name.
        /// </summary>
        internal static Group BuildTestSettingGroup(Measure trace, IMeasurement measurement)
        {
            var singlePulseTrace = trace as SinglePulseTrace;
            if (singlePulseTrace != null)
            {
                testSettingsRangeValuesList = OtdrBaseFileProcessing.GetTestSettingsRangeValues(singlePulseTrace);
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                // A bidirectional trace takes its ranges from the A-to-B direction only; the
                // B-to-A trace is not consulted.
                testSettingsRangeValuesList = OtdrBaseFileProcessing.GetTestSettingsRangeValues(bidirectionalTrace.TraceAB);
            }

            var testSettingsFields = new FieldCollection
                                         {
                                             buildIor(trace, measurement),
                                             buildBackScatter(trace, measurement),
                                             buildHelixFactor(trace, measurement),
                                             buildSpliceLossThreshold(trace, measurement),
                                             new Field(Resource.SplitterLossDetection, Resource.SplitterLossDetection, string.Empty)
                                                 {
                                                     IsReadOnly = true,
                                                     AddSpaceToCaption = true
                                                 },
                                             buildReflectanceThreshold(trace, measurement),
                                             buildEndOfFiberThreshold(trace, measurement),
                                             buildFiberSize(trace)
                                         };

            return new Group(Resource.TestSettings, testSettingsFields);
        }

        /// <summary>
        /// Reads the end-of-fiber threshold from a single-pulse trace or from the A-to-B trace of a
        /// bidirectional one. GetEndOfFiberThresholdValue picks the WDM or the plain threshold. A
        /// trace of neither type leaves the value NaN and the permission at its default, all bits
        /// clear. That makes the field read-only unless IsiOlmGeneratedSorFile reports true for the
        /// measurement's test file.
        /// </summary>
        private static Field buildEndOfFiberThreshold(Measure trace, IMeasurement measurement)
        {
            var endOfFiberThreshold = double.NaN;
            var permission = default(TracePermission);
            // The WDM flag is computed once from the measurement, not from the trace, so the same
            // rule applies to both trace types.
            var isWdmMeasurement = IsWdmMeasurement(measurement);

            SinglePulseTrace singlePulseTrace = null;
            if (trace is SinglePulseTrace trace1)
            {
                singlePulseTrace = trace1;
                endOfFiberThreshold = GetEndOfFiberThresholdValue(trace1, isWdmMeasurement);
                permission = trace1.Permissions;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                singlePulseTrace = bidirectionalTrace.TraceAB as SinglePulseTrace;
                endOfFiberThreshold = GetEndOfFiberThresholdValue(singlePulseTrace, isWdmMeasurement);
                permission = singlePulseTrace.Permissions;
            }

            // Range values come from indices 15 to 17 of the list BuildTestSettingGroup filled.
            // The value is shown with the loss precision preference.
            var endOfFiberThresholdField = new RangeField("End-of-fiber threshold",
                Resource.End_Of_Fiber_Threshold,
                endOfFiberThreshold, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue,
                testSettingsRangeValuesList[15],
                testSettingsRangeValuesList[16],
                testSettingsRangeValuesList[17]);

            // When splitter detection is on, the splitter detection threshold becomes this field's
            // maximum, and the splitter field is named as the bound. The null-conditional makes a
            // null trace skip this step, since a null bool? compared with true is false.
            if (singlePulseTrace?.EventDetectionThresholds.SplitterDetection == true)
            {
                endOfFiberThresholdField.RangeValidationWithFields = new RangeValidation
                                                                         {
                                                                             MaximumFieldValue = singlePulseTrace.EventDetectionThresholds.SplitterDetectionThreshold,
                                                                             MaximumFieldName = Resource.SplitterLossDetection
                                                                         };
            }

            // Permissions are flags, and this test needs every bit of Analyse, so a trace holding
            // only other rights is still locked. The field stays editable, whatever the
            // permissions, when IsiOlmGeneratedSorFile is true for the test file.
            if ((permission & TracePermission.Analyse) != TracePermission.Analyse)
            {
                if (!OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile))
                {
                    endOfFiberThresholdField.IsReadOnly = true;
                }
            }

            return endOfFiberThresholdField;
        }

        /// <summary>
        /// True only for a measurement that implements IExtendedMeasurement and is flagged DWDM or
        /// CWDM. Any other measurement, including null, gives false.
        /// </summary>
        private static bool IsWdmMeasurement(IMeasurement measurement)
        {
            var extendedMeasurement = measurement as IExtendedMeasurement;
            return extendedMeasurement != null && (extendedMeasurement.IsDwdmMeasure || extendedMeasurement.IsCwdmMeasure);
        }

        /// <summary>
        /// Returns EndOfFiberWDM for WDM measurements and EndOfFiber otherwise. A stored value of
        /// exactly 0 counts as unset and yields NaN, so the field shows no value rather than 0 dB.
        /// The trace must be a SinglePulseTrace, or the cast throws InvalidCastException. Example:
        /// non-WDM with EndOfFiber 3.0 returns 3.0; with EndOfFiber 0 it returns NaN.
        /// </summary>
        private static double GetEndOfFiberThresholdValue(Measure trace, bool isWdmMeasurement)
        {
            var endOfFiberThresholdValue = double.NaN;

            if (isWdmMeasurement)
            {
                if (((SinglePulseTrace)trace).EventDetectionThresholds.EndOfFiberWDM != default(double))
                {
                    endOfFiberThresholdValue = ((SinglePulseTrace)trace).EventDetectionThresholds.EndOfFiberWDM;
                }
            }
            else
            {
                if (((SinglePulseTrace)trace).EventDetectionThresholds.EndOfFiber != default(double))
                {
                    endOfFiberThresholdValue = ((SinglePulseTrace)trace).EventDetectionThresholds.EndOfFiber;
                }
            }

            return endOfFiberThresholdValue;
        }

        /// <summary>
        /// Reads the reflectance detection threshold, again treating 0 as unset and returning NaN.
        /// Editability is gated on the Analyse right of the same trace the value came from, or its
        /// A-to-B trace for a bidirectional input.
        /// </summary>
        private static Field buildReflectanceThreshold(Measure trace, IMeasurement measurement)
        {
            var reflectance = double.NaN;
            var permission = default(TracePermission);

            if (trace is SinglePulseTrace trace1)
            {
                if (trace1.EventDetectionThresholds.Reflectance != default(double))
                {
                    reflectance = trace1.EventDetectionThresholds.Reflectance;
                }

                permission = trace1.Permissions;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                if (bidirectionalTrace.TraceAB.EventDetectionThresholds.Reflectance != default(double))
                {
                    reflectance = bidirectionalTrace.TraceAB.EventDetectionThresholds.Reflectance;
                }

                permission = bidirectionalTrace.TraceAB.Permissions;
            }

            // The null argument fills the slot where the directional builders pass a threshold
            // item collection, so this field gets no threshold items. Indices 12 to 14 of the
            // shared list give its range, and the reflectance precision preference sets its
            // decimals.
            var reflectanceThresholdField = new RangeField("Reflectance threshold",
                Resource.Reflectance_Threshold,
                reflectance, PreferencesConstants.dB,
                OtdrProperties.ReflectancePrecisionValue,
                null,
                testSettingsRangeValuesList[12],
                testSettingsRangeValuesList[13],
                testSettingsRangeValuesList[14]);

            if ((permission & TracePermission.Analyse) != TracePermission.Analyse)
            {
                if (!OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile))
                {
                    reflectanceThresholdField.IsReadOnly = true;
                }
            }

            return reflectanceThresholdField;
        }

        /// <summary>
        /// Builds the splice loss threshold field with range indices 9 to 11. For a bidirectional
        /// trace the A-to-B trace goes through an as-cast, and the value stays NaN when that cast
        /// gives null or the stored threshold is 0.
        /// </summary>
        private static Field buildSpliceLossThreshold(Measure trace, IMeasurement measurement)
        {
            var spliceLoss = double.NaN;
            var permission = default(TracePermission);
            SinglePulseTrace singlePulseTrace = null;

            if (trace is SinglePulseTrace pulseTrace)
            {
                singlePulseTrace = pulseTrace;
                if (singlePulseTrace.EventDetectionThresholds.SpliceLoss != default(double))
                {
                    spliceLoss = singlePulseTrace.EventDetectionThresholds.SpliceLoss;
                }

                permission = singlePulseTrace.Permissions;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                singlePulseTrace = bidirectionalTrace.TraceAB as SinglePulseTrace;

                if ((singlePulseTrace != null) && singlePulseTrace.EventDetectionThresholds.SpliceLoss != default(double))
                {
                    spliceLoss = singlePulseTrace.EventDetectionThresholds.SpliceLoss;
                }

                permission = singlePulseTrace.Permissions;
            }

            var spliceLossThresholdField = new RangeField("Splice loss threshold",
                Resource.Splice_Loss_Threshold,
                spliceLoss, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue,
                null,
                testSettingsRangeValuesList[9],
                testSettingsRangeValuesList[10],
                testSettingsRangeValuesList[11]);

            // With splitter detection on, the splitter detection threshold becomes this field's
            // minimum. It is the counterpart of the maximum set on the end-of-fiber field, so both
            // fields are checked against the same splitter value from opposite sides.
            if (singlePulseTrace.EventDetectionThresholds.SplitterDetection)
            {
                spliceLossThresholdField.RangeValidationWithFields = new RangeValidation
                                                                         {
                                                                             MinimumFieldValue = singlePulseTrace.EventDetectionThresholds.SplitterDetectionThreshold,
                                                                             MinimumFieldName = Resource.SplitterLossDetection
                                                                         };
            }

            if ((permission & TracePermission.Analyse) != TracePermission.Analyse)
            {
                if (!OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile))
                {
                    spliceLossThresholdField.IsReadOnly = true;
                }
            }

            return spliceLossThresholdField;
        }

        /// <summary>
        /// Takes the helix factor from the first physical fiber characteristics entry, so the trace
        /// needs at least one entry. The value is a percentage with 2 decimals, ranged by indices 6
        /// to 8. Editing is gated on EditIor, the same right that gates IOR, not on Analyse.
        /// </summary>
        private static Field buildHelixFactor(Measure trace, IMeasurement measurement)
        {
            var helixFactorTrace = double.NaN;
            var permission = default(TracePermission);

            if (trace is SinglePulseTrace singlePulseTrace)
            {
                helixFactorTrace = singlePulseTrace.PhysicalFiberCharacteristics[0].HelixFactor;
                permission = singlePulseTrace.Permissions;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                helixFactorTrace = bidirectionalTrace.TraceAB.PhysicalFiberCharacteristics[0].HelixFactor;
                permission = bidirectionalTrace.TraceAB.Permissions;
            }

            var helixFactor = new RangeField("HelixFactor",
                Resource.HelixFactor,
                helixFactorTrace, PreferencesConstants.Percentage,
                2,
                testSettingsRangeValuesList[6],
                testSettingsRangeValuesList[7],
                testSettingsRangeValuesList[8]);

            if ((permission & TracePermission.EditIor) != TracePermission.EditIor)
            {
                if (!OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile))
                {
                    helixFactor.IsReadOnly = true;
                }
            }

            return helixFactor;
        }

        /// <summary>
        /// Backscatter (Rbs) of the first fiber characteristics entry, in dB with 2 decimals and
        /// ranged by indices 3 to 5. Editing is gated on the EditRbs right.
        /// </summary>
        private static Field buildBackScatter(Measure trace, IMeasurement measurement)
        {
            var backScatterTrace = double.NaN;
            var permission = default(TracePermission);

            if (trace is SinglePulseTrace singlePulseTrace)
            {
                backScatterTrace = singlePulseTrace.PhysicalFiberCharacteristics[0].Rbs;
                permission = singlePulseTrace.Permissions;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                backScatterTrace = bidirectionalTrace.TraceAB.PhysicalFiberCharacteristics[0].Rbs;
                permission = bidirectionalTrace.TraceAB.Permissions;
            }

            var backScatter = new RangeField("Backscatter",
                Resource.BackScatter,
                backScatterTrace, PreferencesConstants.dB,
                2,
                testSettingsRangeValuesList[3],
                testSettingsRangeValuesList[4],
                testSettingsRangeValuesList[5]);

            if ((permission & TracePermission.EditRbs) != TracePermission.EditRbs)
            {
                if (!OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile))
                {
                    backScatter.IsReadOnly = true;
                }
            }

            return backScatter;
        }

        /// <summary>
        /// IOR of the first fiber characteristics entry, unitless with 6 decimals, ranged by
        /// indices 0 to 2. The field carries an add button. The button is enabled when the trace
        /// has EditIor, or lacks it while IsiOlmGeneratedSorFile is true for the test file;
        /// otherwise it is disabled together with the value.
        /// </summary>
        private static Field buildIor(Measure trace, IMeasurement measurement)
        {
            var iorTrace = double.NaN;
            var permission = default(TracePermission);

            if (trace is SinglePulseTrace singlePulseTrace)
            {
                iorTrace = singlePulseTrace.PhysicalFiberCharacteristics[0].Ior;
                permission = singlePulseTrace.Permissions;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                iorTrace = bidirectionalTrace.TraceAB.PhysicalFiberCharacteristics[0].Ior;
                permission = bidirectionalTrace.TraceAB.Permissions;
            }

            var ior = new RangeField("IOR", Resource.IOR,
                iorTrace, PreferencesConstants.NoUnits,
                6,
                testSettingsRangeValuesList[0],
                testSettingsRangeValuesList[1],
                testSettingsRangeValuesList[2]) {IsAddButton = true  };

            if ((permission & TracePermission.EditIor) != TracePermission.EditIor)
            {
                if (!OtdrBaseFileProcessing.IsiOlmGeneratedSorFile(measurement.TestFile))
                {
                    ior.IsReadOnly = true;
                    ior.IsAddButtonEnable = false;
                }
                else
                {
                    // In this branch both flags are set explicitly. The outer else leaves
                    // IsReadOnly at whatever the RangeField constructor set.
                    ior.IsReadOnly = false;
                    ior.IsAddButtonEnable = true;
                }
            }
            else
            {
                ior.IsAddButtonEnable = true;
            }

            return ior;
        }

        /// <summary>
        /// The wavelength-with-fiber-code text comes first. DWDM measurements then get frequency,
        /// ITU channel and channel name, and CWDM ones a channel name. Every measurement then gets
        /// range, pulse, duration, high resolution, resolution and numeric wavelength. The
        /// measurement is cast to IExtendedMeasurement without a check, so any other type throws
        /// InvalidCastException. DWDM is tested first, so a measurement flagged both ways is
        /// treated as DWDM.
        /// </summary>
        public static Group BuildTestParameterGroup(Measure trace, IMeasurement measurement)
        {
            var testParameterCollection = new FieldCollection { buildWaveLengthWithFiberCode(trace, measurement) };
            
            var testParameters = testParameterCollection;
            if (((IExtendedMeasurement)measurement).IsDwdmMeasure)
            {
                testParameters.Add(buildFrequencyParameters(measurement));
                testParameters.Add(buildItuChannelNameParameters(measurement));
                testParameters.Add(buildDwdmChannelName(measurement));
            }
            else if (((IExtendedMeasurement)measurement).IsCwdmMeasure)
            {
                testParameters.Add(buildCwdmChannelName(measurement));
            }
            testParameters.Add(buildRange(trace));
            testParameters.Add(buildPulse(trace));
            testParameters.Add(buildDuration(trace));
            testParameters.Add(buildHighResolution(trace));
            testParameters.Add(buildResolution(trace));
            testParameters.Add(buildWaveLength(trace, measurement));
            return new Group(Resource.TestParameter, testParameters);
        }

        /// <summary>
        /// DWDM channel name looked up from the measurement by OtdrBaseFileProcessing. The literal
        /// "ChannelName" is both key and caption. Unlike the frequency and ITU channel fields, no
        /// read-only flag or display index is set.
        /// </summary>
        private static Field buildDwdmChannelName(IMeasurement measurement)
        {
            var channelName = OtdrBaseFileProcessing.GetDwdmChannelName((IExtendedMeasurement)measurement);
            return new Field("ChannelName", "ChannelName",
                channelName);
        }

        /// <summary>
        /// CWDM counterpart of the method above, using GetChannelName instead of
        /// GetDwdmChannelName.
        /// </summary>
        private static Field buildCwdmChannelName(IMeasurement measurement)
        {
            var channelName = OtdrBaseFileProcessing.GetChannelName((IExtendedMeasurement)measurement);
            return new Field("ChannelName", "ChannelName",
                channelName);
        }

        /// <summary>
        /// Overload used by the directional parameter groups; it takes the CWDM channel name from
        /// the bidirectional trace rather than from the measurement.
        /// </summary>
        private static Field buildCwdmChannelName(BidirectionalTrace trace)
        {
            var channelName = OtdrBaseFileProcessing.GetChannelName(trace);
            return new Field("ChannelName", "ChannelName",
                channelName);
        }

        /// <summary>
        /// Overload used by the directional DWDM groups, reading the channel name from one
        /// direction's trace.
        /// </summary>
        private static Field buildDwdmChannelName(Trace trace)
        {
            var channelName = OtdrBaseFileProcessing.GetDwdmChannelName(trace);
            return new Field("ChannelName", "ChannelName",
                channelName);
        }
        /// <summary>
        /// ITU channel of a DWDM measurement, read-only at display index 2 so it is ordered after
        /// the frequency field at index 1.
        /// </summary>
        private static Field buildItuChannelNameParameters(IMeasurement measurement)
        {
            var channelNameParameters = ((IExtendedMeasurement)measurement).ItuChannel;
            return new Field("ITUChannel", Resource.ITUChannel,
                            channelNameParameters) { IsReadOnly = true, DisplayIndex = 2 };
        }

        /// <summary>
        /// Frequency from the measurement. The unit text is the THz enum member's name, and the
        /// field is read-only at display index 1.
        /// </summary>
        private static Field buildFrequencyParameters(IMeasurement measurement)
        {
            var frequency = ((IExtendedMeasurement)measurement).Frequency;
            return new Field("Frequency", Resource.Frequency, frequency)
                       {
                           Unit = Unit.THz.ToString(),
                           IsReadOnly = true,
                           DisplayIndex = 1
                       };
        }

        /// <summary>
        /// Resolution is the distance between the positions of samples 0 and 1, which is the sample
        /// spacing. Example: positions 0 and 0.51 give 0.51 before unit conversion. As a side
        /// effect the shared TraceMeasurement is pointed at this trace. For a single-pulse trace,
        /// when file thresholds are not used, its span start and end flags are also set from
        /// preferences. Later builders that read TraceMeasurement see this trace.
        /// </summary>
        private static Field buildResolution(Measure trace)
        {
            var value = double.NaN;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                TraceMeasurement.Trace = singlePulseTrace;
                if (!OtdrProperties.UseCalculationThresholdsFromFile)
                {
                    TraceMeasurement.IncludeSpanEnd = OtdrProperties.CreateInstance().IncludeSpanEndValues;
                    TraceMeasurement.IncludeSpanStart = OtdrProperties.CreateInstance().IncludeSpanStartValues;
                }

                value = (singlePulseTrace.ConvertSampleIndexToPosition(1) - singlePulseTrace.ConvertSampleIndexToPosition(0));
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                TraceMeasurement.Trace = (SinglePulseTrace)bidirectionalTrace.TraceAB;
                value = (((SinglePulseTrace)TraceMeasurement.Trace).ConvertSampleIndexToPosition(1) - ((SinglePulseTrace)TraceMeasurement.Trace).ConvertSampleIndexToPosition(0));
            }


            string unit;
            // The resolution unit follows the system of the report distance unit, not its scale.
            // Meters and kilometers both give meters and any other unit gives feet, so a report in
            // km still shows resolution in m, with 3 decimals.
            if (ServiceRepository.ReportSettings.DistanceUnit == Unit.m || ServiceRepository.ReportSettings.DistanceUnit == Unit.km)
            {
                value = OtdrBaseFileProcessing.TransformValueByMeters(value, Unit.m);
                unit = PreferencesConstants.Meter;
            }
            else
            {
                value = OtdrBaseFileProcessing.TransformValueByMeters(value, Unit.ft);
                unit = PreferencesConstants.Foot;
            }

            return new Field("Resolution", Resource.Resolution, value, unit, 3) { IsReadOnly = true };
        }

        /// <summary>
        /// Yes or No text from the HighResolution flag of the trace, or of its A-to-B trace. A
        /// trace of neither type gives an empty string.
        /// </summary>
        private static Field buildHighResolution(Measure trace)
        {
            var highResolution = string.Empty;
            if (trace is SinglePulseTrace trace1)
            {
                highResolution = trace1.HighResolution ? Resource.Yes : Resource.No;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                highResolution = ((SinglePulseTrace)bidirectionalTrace.TraceAB).HighResolution ? Resource.Yes : Resource.No;
            }

            return new Field("High Resolution", Resource.High_Resolution, highResolution, string.Empty) { IsReadOnly = true };
        }

        /// <summary>
        /// Duration of the trace or of its A-to-B trace, formatted by GetTimeFormat. A trace of
        /// neither type formats TimeSpan.Zero.
        /// </summary>
        private static Field buildDuration(Measure trace)
        {
            var duration = TimeSpan.Zero;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                duration = singlePulseTrace.Duration;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                duration = bidirectionalTrace.TraceAB.Duration;
            }

            return new Field("Duration", Resource.Duration,
                    OtdrBaseFileProcessing.GetTimeFormat(duration), string.Empty)
                       {
                           IsReadOnly = true
                       };
        }

        /// <summary>
        /// Pulse width is stored in seconds and scaled by 10^9 to nanoseconds, then shown as time
        /// or as distance depending on the PulseBaseLine preference. The number and its unit are
        /// joined into text here, so the Field receives a string and an empty unit. A trace of
        /// neither type gives NaN.
        /// </summary>
        private static Field buildPulse(Measure trace)
        {
            var unit = string.Empty;
            var pulse = (trace is SinglePulseTrace singlePulseTrace) ? singlePulseTrace.Pulse * Math.Pow(10, 9) : (trace is BidirectionalTrace bidirectionalTrace) ? (((SinglePulseTrace)bidirectionalTrace.TraceAB).Pulse * Math.Pow(10, 9)) : double.NaN;

            switch (OtdrProperties.PulseBaseLine)
            {
                case PreferencesConstants.Time:
                    // Pulses of 1000 ns or more switch to microseconds. Example: 1e-6 s gives 1000
                    // ns, and 1000 / 1000 = 1 ≥ 1, so the text is "1.0" plus the microsecond unit.
                    // 5e-7 s gives 500 ns, which stays in nanoseconds and shows as "500".
                    if ((pulse / 1000) >= 1)
                    {
                        unit = PreferencesConstants.Microsecond;
                        pulse = (pulse / 1000);
                    }
                    else
                    {
                        unit = PreferencesConstants.Nanosecond;
                    }

                    break;
                // ConvertPulseToDistance receives the nanosecond value computed above; its result
                // is labelled in meters.
                case PreferencesConstants.Distance:
                    pulse = OtdrBaseFileProcessing.ConvertPulseToDistance(pulse);
                    unit = PreferencesConstants.Meter;
                    break;
            }

            // Microseconds and meters get one decimal and nanoseconds none. When PulseBaseLine
            // matches neither case, the unit stays empty and the nanosecond value shows with no
            // decimals.
            ushort decimals = 0;
            if (unit == PreferencesConstants.Microsecond || unit == PreferencesConstants.Meter)
            {
                decimals = 1;
            }

            return new Field("Pulse", Resource.Pulse,
                pulse.ToString("F" + decimals) + " " + unit, string.Empty, decimals)
                       {
                           IsReadOnly = true
                       };
        }

        /// <summary>
        /// Range of the trace or of its A-to-B trace, converted by TransformValueByMeters to the
        /// report distance unit and shown with the distance precision preference. A trace of
        /// neither type gives NaN.
        /// </summary>
        private static Field buildRange(Measure trace)
        {
            var range = double.NaN;
            string unit;

            if (trace is SinglePulseTrace trace1)
            {
                range = trace1.Range;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                TraceMeasurements traceMeasurements = new TraceMeasurements { Trace = (SinglePulseTrace)bidirectionalTrace.TraceAB };
                if (!OtdrProperties.UseCalculationThresholdsFromFile)
                {
                    traceMeasurements.IncludeSpanEnd = OtdrProperties.CreateInstance().IncludeSpanEndValues;
                    traceMeasurements.IncludeSpanStart = OtdrProperties.CreateInstance().IncludeSpanStartValues;
                }
                range = ((SinglePulseTrace)bidirectionalTrace.TraceAB).Range;
            }

            range = OtdrBaseFileProcessing.TransformValueByMeters(range, ServiceRepository.ReportSettings.DistanceUnit);
            unit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);


            return new Field("Range", Resource.Range, range, unit, (ushort)OtdrProperties.DistanceAndLengthPrecisionValue)
                       {
                           IsReadOnly = true
                       };
        }

        /// <summary>
        /// Chooses the wavelength source. For a matching pair of trace and measurement
        /// (bidirectional trace with BidirectionalMeasurement, or single-pulse trace with
        /// OtdrMeasurement), the measurement's DWDM flag decides. Otherwise the trace's
        /// TunableWavelength flag decides. Tunable wavelengths use ExactWavelength with 2 decimals,
        /// the others Wavelength with none. Both are scaled by 10^9 to the nm unit. Example:
        /// 1.55e-6 gives 1550.
        /// </summary>
        private static Field buildWaveLength(Measure trace, IMeasurement measurement)
        {
            SinglePulseTrace singlePulseTrace;
            if (trace is SinglePulseTrace trace1)
            {
                singlePulseTrace = trace1;
            }
            else
            {
                singlePulseTrace = trace is BidirectionalTrace ? (SinglePulseTrace)((BidirectionalTrace)trace).TraceAB : null;
            }
            var extendedMeasurement = measurement as IExtendedMeasurement;
            // In the matching-pair case, measurement is cast with as, so the DWDM flag is read
            // from an IExtendedMeasurement view of it.
            var isTuneableWaveLength = ((trace is BidirectionalTrace && measurement is BidirectionalMeasurement) || (trace is SinglePulseTrace && measurement is OtdrMeasurement)) ? extendedMeasurement.IsDwdmMeasure : (singlePulseTrace != null && singlePulseTrace.TunableWavelength);
            var decimalNumbers = 0;

            // When singlePulseTrace is null, the null-conditional makes the product null and ??
            // turns it into NaN.
            var wavelength = isTuneableWaveLength
                                 ? singlePulseTrace.ExactWavelength * Math.Pow(10, 9)
                                 : singlePulseTrace?.Wavelength * Math.Pow(10, 9) ?? double.NaN;

            if (isTuneableWaveLength)
            {
                decimalNumbers = 2;
            }

            return new Field("Wavelength", Resource.WaveLength, wavelength, PreferencesConstants.nm, (ushort)decimalNumbers)
                       {
                           IsReadOnly = true
                       };
        }

        #endregion

        #region Measurement summary information

        /// <summary>
        /// Span values are refreshed first so the builders below read figures that follow the
        /// current span start and end settings. Span length and span loss must be added before
        /// buildAvgLoss, which looks both up by key in this same collection.
        /// </summary>
        internal static Group BuildTestResultGroup(
            IMeasurement measurement, Measure trace,
            ThresholdItemCollection spanOrlThresholdItemCollection,
            ThresholdItemCollection spanLossThresholdItemCollection, ThresholdItemCollection spanLengthThresholdItemCollection)
        {
            UpdateSpansValues(measurement, trace);

            var testResultCollection = new FieldCollection();
            testResultCollection.Add(buildSpanLength(trace, spanLengthThresholdItemCollection));
            testResultCollection.Add(buildSpanLoss(trace, spanLossThresholdItemCollection));

            var testResultFields = testResultCollection;
            testResultFields.Add(buildAvgLoss(testResultFields));
            testResultFields.Add(buildAvgSpliceLoss(trace));
            testResultFields.Add(buildMaxSpliceLoss(trace));
            testResultFields.Add(buildSpanOrl(trace, spanOrlThresholdItemCollection));

            return new Group(Resource.Results, testResultFields);
        }

        /// <summary>
        /// Dispatches on trace type; any other Measure is left untouched.
        /// </summary>
        private static void UpdateSpansValues(IMeasurement measurement, Measure trace)
        {
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                UpdateSpansValuesForUnidirMeasurement(measurement, singlePulseTrace);
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                UpdateSpansValuesForBidirMeasurement(measurement, bidirectionalTrace);
            }
        }

        /// <summary>
        /// For a bidirectional trace only the span start and end flags are set on the trace, and no
        /// recalculation is started here. The flags come from the BidirectionalMeasurement when
        /// file thresholds are used, and from preferences otherwise. In the first case the
        /// measurement must be a BidirectionalMeasurement or the cast throws.
        /// </summary>
        private static void UpdateSpansValuesForBidirMeasurement(IMeasurement measurement, BidirectionalTrace bidirectionalTrace)
        {
            if (OtdrProperties.UseCalculationThresholdsFromFile)
            {
                bidirectionalTrace.IncludeSpanStart = ((BidirectionalMeasurement)measurement).MeasurementSpanStart;
                bidirectionalTrace.IncludeSpanEnd = ((BidirectionalMeasurement)measurement).MeasurementSpanEnd;
            }
            else
            {
                bidirectionalTrace.IncludeSpanStart = OtdrProperties.IncludeSpanStartValues;
                bidirectionalTrace.IncludeSpanEnd = OtdrProperties.IncludeSpanEndValues;
            }
        }

        /// <summary>
        /// Sets span flags on a new EventAnalysis: from preferences when file thresholds are off,
        /// otherwise from the OtdrMeasurement's own span settings. For any other measurement type
        /// the analysis keeps its initial flags.
        /// </summary>
        private static void UpdateSpansValuesForUnidirMeasurement(IMeasurement measurement, SinglePulseTrace singlePulseTrace)
        {
            var eventAnalysis = new EventAnalysis(singlePulseTrace);
            if (!OtdrProperties.UseCalculationThresholdsFromFile)
            {
                eventAnalysis.IncludeSpanEnd = OtdrProperties.IncludeSpanEndValues;
                eventAnalysis.IncludeSpanStart = OtdrProperties.IncludeSpanStartValues;
            }
            else if (measurement is OtdrMeasurement otdrMeasurement)
            {
                eventAnalysis.IncludeSpanEnd = otdrMeasurement.MeasurementSpanEnd;
                eventAnalysis.IncludeSpanStart = otdrMeasurement.MeasurementSpanStart;
            }

            // Spans are recomputed only when the trace has some permission bit set. A trace with
            // default permissions keeps the span values it already holds.
            if (singlePulseTrace.Permissions != default(TracePermission))
            {
                eventAnalysis.UpdateSpansValues();
            }
        }

        /// <summary>
        /// Average splice loss comes from the trace, or for a bidirectional trace from a
        /// BidirectionalTraceMeasurements built over it. It is shown in dB with the loss precision
        /// preference.
        /// </summary>
        private static Field buildAvgSpliceLoss(Measure trace)
        {
            var averageSpliceLoss = double.NaN;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                averageSpliceLoss = singlePulseTrace.AverageSpliceLoss;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                averageSpliceLoss = new BidirectionalTraceMeasurements(bidirectionalTrace).AverageSpliceLoss;
            }

            return new Field("Average splice loss", Resource.Average_Splice_Loss,
                averageSpliceLoss, PreferencesConstants.dB, OtdrProperties.LossPrecisionValue)
                       {
                           IsReadOnly = true
                       };
        }

        /// <summary>
        /// ORL is read only for a single-pulse trace with a non-empty event table. Bidirectional
        /// and other traces keep NaN, which fails the &lt; 0 test and is formatted by ToString in
        /// the else branch like any other value.
        /// </summary>
        private static Field buildSpanOrl(Measure trace, ThresholdItemCollection spanOrlThresholdItemCollection)
        {
            var orl = double.NaN;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                var evenTable = singlePulseTrace.EventTable;
                if ((evenTable != null) && (evenTable.Count > 0))
                {
                    orl = singlePulseTrace.SpansOrl;
                }
            }
            else if (trace is BidirectionalTrace)
            {
                orl = double.NaN;
            }

            string orlValue;
            Field spanOrl;
            // A negative ORL is shown as "<" followed by its absolute value, and thresholds are
            // compared by absolute value. Example: -60.0 with ORL precision 1 gives "<60.0". Each
            // caller's item gets IsAbsoluteComparision set on itself before it is cloned, so the
            // passed collection keeps that flag. The clones go into a new collection used with
            // VerdictCalculation.Regular.
            if (orl < 0)
            {
                var newItemCollection = new ThresholdItemCollection();
                foreach (ThresholdItem item in spanOrlThresholdItemCollection)
                {
                    item.IsAbsoluteComparision = true;
                    newItemCollection.Add(item.Clone());
                }

                orlValue = "<" + (-orl).ToString("F" + OtdrProperties.OrlPrecisionValue);

                spanOrl = new Field("Span ORL", Resource.SpanORL,
                    orlValue, PreferencesConstants.dB, OtdrProperties.OrlPrecisionValue, newItemCollection, VerdictCalculation.Regular);
            }
            else
            {
                orlValue = orl.ToString("F" + OtdrProperties.OrlPrecisionValue);
                spanOrl = new Field("Span ORL", Resource.SpanORL,
                    orlValue, PreferencesConstants.dB, OtdrProperties.OrlPrecisionValue, spanOrlThresholdItemCollection);
            }

            spanOrl.IsReadOnly = true;
            return spanOrl;
        }

        /// <summary>
        /// Maximum splice loss, with the same sources and precision as the average splice loss.
        /// </summary>
        private static Field buildMaxSpliceLoss(Measure trace)
        {
            var maxSpliceLoss = double.NaN;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                maxSpliceLoss = singlePulseTrace.MaximumSpliceLoss;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                maxSpliceLoss = new BidirectionalTraceMeasurements(bidirectionalTrace).MaximumSpliceLoss;
            }

            return new Field("Maximum splice loss", Resource.Maximum_Splice_Loss,
                maxSpliceLoss, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue)
                       {
                           IsReadOnly = true
                       };
        }

        /// <summary>
        /// Divides the "Span loss" field value by the "Span length" field value, both found by key,
        /// so both must already be in the collection and hold doubles. Span length is already in
        /// the report distance unit, so the result is dB per that unit and the unit text is built
        /// the same way. Example: 3.5 dB over 10 km gives 0.35 dB/km.
        /// </summary>
        private static Field buildAvgLoss(FieldCollection resultFieldCollection)
        {
            var distanceUnit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);
            var spanSum = (double)resultFieldCollection["Span loss"].Value;
            var lengthSum = (double)resultFieldCollection["Span length"].Value;

            var averageLoss = spanSum / lengthSum;
            // A zero span length makes the quotient infinite, or NaN for 0/0. Infinities are
            // replaced by NaN so no infinite loss is shown.
            if (double.IsInfinity(averageLoss) || double.IsPositiveInfinity(averageLoss) || double.IsNegativeInfinity(averageLoss))
            {
                averageLoss = double.NaN;
            }

            return new Field("Average loss",
                Resource.AverageLoss, averageLoss,
                PreferencesConstants.dB + PreferencesConstants.Slash + distanceUnit,
                OtdrProperties.LossPrecisionValue)
                       {
                           IsReadOnly = true
                       };
        }

        /// <summary>
        /// Span loss comes from the trace or from BidirectionalTraceMeasurements. The caller's span
        /// loss threshold items are attached to the field.
        /// </summary>
        private static Field buildSpanLoss(Measure trace, ThresholdItemCollection spanLossThresholdItemCollection)
        {
            var spanLoss = double.NaN;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                spanLoss = singlePulseTrace.SpansLoss;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                spanLoss = new BidirectionalTraceMeasurements(bidirectionalTrace).SpanLoss;
            }

            return new Field("Span loss", Resource.SpanLoss, spanLoss, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue, spanLossThresholdItemCollection)
                       {
                           IsReadOnly = true
                       };
        }

        /// <summary>
        /// Span length is rounded to the distance precision before TransformValueByMeters converts
        /// it, so the conversion applies to the rounded value. Example: with precision 3,
        /// 12345.6789 becomes 12345.679 first.
        /// </summary>
        private static Field buildSpanLength(Measure trace, ThresholdItemCollection spanLengthThresholdItemCollection)
        {
            var spanLength = double.NaN;
            string unit;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                spanLength = singlePulseTrace.SpansLength;
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                spanLength = new BidirectionalTraceMeasurements(bidirectionalTrace).SpanLength;
            }

            spanLength = Math.Round(spanLength, OtdrProperties.DistanceAndLengthPrecisionValue);

            spanLength = OtdrBaseFileProcessing.TransformValueByMeters(spanLength, ServiceRepository.ReportSettings.DistanceUnit);
            unit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);

            return new Field("Span length", Resource.SpanLength, spanLength, unit,
                OtdrProperties.DistanceAndLengthPrecisionValue, spanLengthThresholdItemCollection)
                       {
                           IsReadOnly = true
                       };
        }
        #endregion

        #region Measurement summary information Unidir
        /// <summary>
        /// Builds test settings for the A-to-B direction of a bidirectional trace. Unlike
        /// BuildTestSettingGroup, these fields do not touch the shared range list. Bounds come from
        /// ValueRange, the third range argument is NaN, and no permission gating is applied. The
        /// splice loss and reflectance fields carry the caller's threshold items, and this group
        /// has no splitter-loss field.
        /// </summary>
        public static Group BuildTestSettingGroupForTraceAToB(BidirectionalTrace trace, ThresholdItemCollection reflectanceThresholdItemCollection, ThresholdItemCollection spliceLossThresholdItemCollection, IMeasurement measurement)
        {
            var testSettingsFields = new FieldCollection
                                         {
                                             buildIorForTraceAToB(trace),
                                             buildBackScatterForTraceAToB(trace),
                                             buildHelixFactorForTraceAToB(trace),
                                             buildSpliceLossThresholdForTraceAToB(trace, spliceLossThresholdItemCollection),
                                             buildReflectanceThresholdForTraceAToB(trace, reflectanceThresholdItemCollection),
                                             buildEndOfFiberThresholdForTraceAToB(trace, measurement),
                                             buildFiberSizeAtoB(trace)
                                         };

            return new Group(Resource.TestSettings, testSettingsFields);
        }

        /// <summary>
        /// End-of-fiber threshold of the A-to-B trace; GetEndOfFiberThresholdValue maps a stored 0
        /// to NaN.
        /// </summary>
        private static Field buildEndOfFiberThresholdForTraceAToB(BidirectionalTrace trace, IMeasurement measurement)
        {
            var isWdmMeasurement = IsWdmMeasurement(measurement);

            var endOfFiberThresholdValue = GetEndOfFiberThresholdValue(trace.TraceAB, isWdmMeasurement);
            
            return new RangeField("End-of-fiber threshold", Resource.End_Of_Fiber_Threshold,
                endOfFiberThresholdValue, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue,
                ValueRange.EndOfFiberThreshold.MinAllowedValue,
                ValueRange.EndOfFiberThreshold.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// The reflectance threshold is passed as stored, so a 0 shows as 0 rather than becoming
        /// NaN as in buildReflectanceThreshold.
        /// </summary>
        private static Field buildReflectanceThresholdForTraceAToB(BidirectionalTrace trace, ThresholdItemCollection reflectanceThresholdItemCollection)

        {
            var reflectanceThresholdValue = ((SinglePulseTrace)trace.TraceAB).EventDetectionThresholds.Reflectance;

            return new RangeField("Reflectance threshold", Resource.Reflectance_Threshold,
                reflectanceThresholdValue, PreferencesConstants.dB,
                OtdrProperties.ReflectancePrecisionValue, reflectanceThresholdItemCollection,
                ValueRange.ReflectanceThreshold.MinAllowedValue,
                ValueRange.ReflectanceThreshold.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Splice loss threshold of the A-to-B trace, passed raw with ValueRange bounds and the
        /// caller's threshold items.
        /// </summary>
        private static Field buildSpliceLossThresholdForTraceAToB(BidirectionalTrace trace, ThresholdItemCollection spliceLossThresholdItemCollection)
        {
            var spliceLossThresholdValue = ((SinglePulseTrace)trace.TraceAB).EventDetectionThresholds.SpliceLoss;

            return new RangeField("Splice loss threshold", Resource.Splice_Loss_Threshold,
                spliceLossThresholdValue, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue, spliceLossThresholdItemCollection,
                ValueRange.SpliceLossThreshold.MinAllowedValue,
                ValueRange.SpliceLossThreshold.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Helix factor from the first fiber characteristics entry of the A-to-B trace, as a
        /// percentage with 2 decimals and ValueRange bounds.
        /// </summary>
        private static Field buildHelixFactorForTraceAToB(BidirectionalTrace trace)
        {
            var helixFactorValue = trace.TraceAB.PhysicalFiberCharacteristics[0].HelixFactor;

            return new RangeField("HelixFactor", Resource.HelixFactor, helixFactorValue, PreferencesConstants.Percentage,
                2,
                ValueRange.HelixFactor.MinAllowedValue,
                ValueRange.HelixFactor.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Backscatter of the A-to-B trace in dB with 2 decimals, bounded by
        /// ValueRange.BackScatter.
        /// </summary>
        private static Field buildBackScatterForTraceAToB(BidirectionalTrace trace)
        {
            var backScatterTrace = trace.TraceAB.PhysicalFiberCharacteristics[0].Rbs;

            return new RangeField("Backscatter", Resource.BackScatter, backScatterTrace, PreferencesConstants.dB,
                2,
                ValueRange.BackScatter.MinAllowedValue,
                ValueRange.BackScatter.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// IOR of the A-to-B trace with 6 decimals. Unlike buildIor, no add button is configured.
        /// </summary>
        private static Field buildIorForTraceAToB(BidirectionalTrace trace)
        {
            var iorTrace = trace.TraceAB.PhysicalFiberCharacteristics[0].Ior;

            return new RangeField("IOR", Resource.IOR, iorTrace, PreferencesConstants.NoUnits,
                6,
                ValueRange.Ior.MinAllowedValue,
                ValueRange.Ior.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Parameter group for the A-to-B direction. The numeric wavelength comes first and the
        /// wavelength-with-fiber-code text last, the reverse of BuildTestParameterGroup. DWDM
        /// frequency and channel fields are read from the A-to-B trace rather than the measurement,
        /// and the CWDM channel name from the bidirectional trace.
        /// </summary>
        public static Group BuildTestParameterGroupForTraceAToB(BidirectionalTrace trace, IMeasurement measurement)
        {
            var testParameterCollection = new FieldCollection {buildWaveLengthForTraceAToB(trace, measurement)};

            var testParameters = testParameterCollection;
            if (((IExtendedMeasurement)measurement).IsDwdmMeasure)
            {
                testParameters.Add(buildFrequencyParameters(trace.TraceAB));
                testParameters.Add(buildChannelNameParameters(trace.TraceAB));
                testParameters.Add(buildDwdmChannelName(trace.TraceAB));
            }
            else if (((IExtendedMeasurement)measurement).IsCwdmMeasure)
            {
                testParameters.Add(buildCwdmChannelName(trace));
            }
            testParameters.Add(buildRangeForTraceAToB(trace));
            testParameters.Add(buildPulseForTraceAToB(trace));
            testParameters.Add(buildDurationForTraceAToB(trace));
            testParameters.Add(buildHighResolutionForTraceAToB(trace));
            testParameters.Add(buildResolutionForTraceAToB(trace));
            testParameters.Add(buildWaveLengthForTraceAToBWithFiberCode(trace, measurement));
            return new Group(Resource.TestParameter, testParameters);
        }

        /// <summary>
        /// Sample spacing of the A-to-B trace, converted as in buildResolution: meters for m or km
        /// reports, feet otherwise. The shared TraceMeasurement is not touched.
        /// </summary>
        private static Field buildResolutionForTraceAToB(BidirectionalTrace trace)
        {
            var resolutionValue = (((SinglePulseTrace)trace.TraceAB).ConvertSampleIndexToPosition(1) - ((SinglePulseTrace)trace.TraceAB).ConvertSampleIndexToPosition(0));

            string unit;
            if (ServiceRepository.ReportSettings.DistanceUnit == Unit.m || ServiceRepository.ReportSettings.DistanceUnit == Unit.km)
            {
                resolutionValue = OtdrBaseFileProcessing.TransformValueByMeters(resolutionValue, Unit.m);
                unit = PreferencesConstants.Meter;
            }
            else
            {
                resolutionValue = OtdrBaseFileProcessing.TransformValueByMeters(resolutionValue, Unit.ft);
                unit = PreferencesConstants.Foot;
            }

            return new Field("Resolution", Resource.Resolution, resolutionValue, unit, 3) { IsReadOnly = true };
        }

        private static Field buildHighResolutionForTraceAToB(BidirectionalTrace trace)
        {
            // The trace must be a SinglePulseTrace for this cast; the text is Yes or No from its
            // HighResolution flag.
            var highResolution = ((SinglePulseTrace)trace.TraceAB).HighResolution ? Resource.Yes : Resource.No;

            return new Field("High Resolution", Resource.High_Resolution, highResolution, string.Empty) { IsReadOnly = true };
        }

        private static Field buildDurationForTraceAToB(BidirectionalTrace trace)
        {
            var durationValue = ((Measure)trace.TraceAB).Duration;
            return new Field("Duration", Resource.Duration, OtdrBaseFileProcessing.GetTimeFormat(durationValue), string.Empty) { IsReadOnly = true };
        }

        /// <summary>
        /// Same pulse formatting as buildPulse, for the A-to-B trace. When PulseBaseLine is neither
        /// Time nor Distance, the text has no unit and no decimals.
        /// </summary>
        private static Field buildPulseForTraceAToB(BidirectionalTrace trace)
        {
            var unit = string.Empty;
            var pulse = ((SinglePulseTrace)trace.TraceAB).Pulse * Math.Pow(10, 9);
            if (OtdrProperties.PulseBaseLine == PreferencesConstants.Time)
            {
                if ((pulse / 1000) >= 1)
                {
                    unit = PreferencesConstants.Microsecond;
                    pulse = pulse / 1000;
                }
                else
                {
                    unit = PreferencesConstants.Nanosecond;
                }
            }
            else if (OtdrProperties.PulseBaseLine == PreferencesConstants.Distance)
            {
                pulse = OtdrBaseFileProcessing.ConvertPulseToDistance(pulse);
                unit = PreferencesConstants.Meter;
            }

            ushort decimals = 0;
            if (unit == PreferencesConstants.Microsecond || unit == PreferencesConstants.Meter)
            {
                decimals = 1;
            }

            return new Field("Pulse", Resource.Pulse,
                pulse.ToString("F" + decimals) + " " + unit, string.Empty, decimals) { IsReadOnly = true };

        }

        /// <summary>
        /// Range of the A-to-B trace with a fixed 4 decimals instead of the distance precision
        /// preference.
        /// </summary>
        private static Field buildRangeForTraceAToB(BidirectionalTrace trace)
        {
            var rangeValue = ((SinglePulseTrace)trace.TraceAB).Range;

            rangeValue = OtdrBaseFileProcessing.TransformValueByMeters(rangeValue, ServiceRepository.ReportSettings.DistanceUnit);
            var unit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);


            return new Field("Range", Resource.Range, rangeValue, unit, 4) { IsReadOnly = true };
        }

        /// <summary>
        /// Reuses buildWaveLength on the A-to-B trace. With a single direction's trace, the
        /// matching-pair test there holds only when the measurement is an OtdrMeasurement.
        /// Otherwise the trace's TunableWavelength flag picks the value and precision.
        /// </summary>
        private static Field buildWaveLengthForTraceAToB(BidirectionalTrace trace, IMeasurement measurement)
        {
            var waveLength = buildWaveLength(trace.TraceAB, measurement);
            waveLength.IsReadOnly = true;
            return waveLength;
        }

        /// <summary>
        /// Appends the A-to-B fiber size in parentheses whenever it is non-empty, including 9 µm,
        /// unlike buildWaveLengthWithFiberCode. Example: "1310 nm (9 µm)".
        /// </summary>
        private static Field buildWaveLengthForTraceAToBWithFiberCode(BidirectionalTrace trace, IMeasurement measurement)
        {
            var fiberCode = GetFiberSizeValue(trace.TraceAB);
            fiberCode = string.IsNullOrEmpty(fiberCode) ? string.Empty : " (" + fiberCode + ")";

            var wavelengthValue = BuildWavelengthValue(measurement);
            wavelengthValue = wavelengthValue + fiberCode;
            return new Field("WavelengthAndFiberCode", Resource.WaveLength, wavelengthValue) { IsReadOnly = true };
        }

        /// <summary>
        /// B-to-A counterpart of the method above, reading the fiber size of TraceBA.
        /// </summary>
        private static Field buildWaveLengthForTraceBToAWithFiberCode(BidirectionalTrace trace, IMeasurement measurement)
        {
            var fiberCode = GetFiberSizeValue(trace.TraceBA);
            fiberCode = string.IsNullOrEmpty(fiberCode) ? string.Empty : " (" + fiberCode + ")";

            var wavelengthValue = BuildWavelengthValue(measurement);
            wavelengthValue = wavelengthValue + fiberCode;
            return new Field("WavelengthAndFiberCode", Resource.WaveLength, wavelengthValue) { IsReadOnly = true };
        }

        /// <summary>
        /// Builds results for the A-to-B direction. The span start and end flags are saved before
        /// EventAnalysis.UpdateSpansValues runs, so the trace ends with the flags it had, whatever
        /// the update does to them. Span length must be built before span loss: it points the
        /// shared TraceMeasurement at the A-to-B trace, which buildSpanLossForTraceAToB then reads.
        /// </summary>
        public static Group BuildTestResultGroupForTraceAToB(BidirectionalTrace trace, 
            ThresholdItemCollection spanOrlThresholdItemCollection, 
            ThresholdItemCollection spanLossThresholdItemCollection, ThresholdItemCollection spanLengthThresholdItemCollection)
        {
            var isStartInclude = ((SinglePulseTrace)trace.TraceAB).IncludeSpanStart;
            var isEndInclude = ((SinglePulseTrace)trace.TraceAB).IncludeSpanEnd;

            var eventAnalysis = new EventAnalysis(trace.TraceAB);
            // Unlike UpdateSpansValuesForUnidirMeasurement, this update runs without a permission
            // check and without setting span flags from preferences.
            eventAnalysis.UpdateSpansValues();

            ((SinglePulseTrace)trace.TraceAB).IncludeSpanStart = isStartInclude;
            ((SinglePulseTrace)trace.TraceAB).IncludeSpanEnd = isEndInclude;


            var testResultCollection = new FieldCollection();
            testResultCollection.Add(buildSpanLengthForTraceAToB(trace, spanLengthThresholdItemCollection));
            testResultCollection.Add(buildSpanLossForTraceAToB(trace, spanLossThresholdItemCollection));

            var testResultFields = testResultCollection;
            testResultFields.Add(buildAvgLossForTraceAToB(testResultFields));
            testResultFields.Add(buildAvgSpliceLossForTraceAToB(trace));
            testResultFields.Add(buildMaxSpliceLossForTraceAToB(trace));
            testResultFields.Add(buildSpanOrlForTraceAToB(trace, spanOrlThresholdItemCollection));

            return new Group(Resource.Results, testResultFields);
        }

        /// <summary>
        /// Average splice loss of the A-to-B trace with a fixed 3 decimals.
        /// </summary>
        private static Field buildAvgSpliceLossForTraceAToB(BidirectionalTrace trace)
        {
            var averageSpliceLoss = ((SinglePulseTrace)trace.TraceAB).AverageSpliceLoss;
            return new Field("Average splice loss", Resource.Average_Splice_Loss,
                averageSpliceLoss, PreferencesConstants.dB,
                3)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Same negative-ORL handling as buildSpanOrl, including setting IsAbsoluteComparision on
        /// the caller's items. A non-negative ORL is passed as a double rather than preformatted
        /// text, and no event table check is made.
        /// </summary>
        private static Field buildSpanOrlForTraceAToB(BidirectionalTrace trace, ThresholdItemCollection spanOrlThresholdItemCollection)
        {
            var orl = ((SinglePulseTrace)trace.TraceAB).SpansOrl;
            string orlValue;
            Field spanOrl;
            if (orl < 0)
            {
                var newItemCollection = new ThresholdItemCollection();
                foreach (ThresholdItem item in spanOrlThresholdItemCollection)
                {
                    item.IsAbsoluteComparision = true;
                    newItemCollection.Add(item.Clone());
                }

                orlValue = "<" + (-orl).ToString("F" + OtdrProperties.OrlPrecisionValue);

                spanOrl = new Field("Span ORL", Resource.SpanORL,
                    orlValue, PreferencesConstants.dB, OtdrProperties.OrlPrecisionValue, newItemCollection, VerdictCalculation.Regular);
            }
            else
            {
                spanOrl = new Field("Span ORL", Resource.SpanORL,
                    orl, PreferencesConstants.dB, OtdrProperties.OrlPrecisionValue, spanOrlThresholdItemCollection);
            }

            spanOrl.IsReadOnly = true;
            return spanOrl;
        }

        /// <summary>
        /// Maximum splice loss of the A-to-B trace with a fixed 3 decimals.
        /// </summary>
        private static Field buildMaxSpliceLossForTraceAToB(BidirectionalTrace trace)
        {
            var maxSpliceLoss = ((SinglePulseTrace)trace.TraceAB).MaximumSpliceLoss;
            return new Field("Maximum splice loss", Resource.Maximum_Splice_Loss,
                maxSpliceLoss, PreferencesConstants.dB,
                3)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Same division as buildAvgLoss with 3 fixed decimals, but the quotient is passed on
        /// unchanged, so a zero span length yields infinity, or NaN for 0/0.
        /// </summary>
        private static Field buildAvgLossForTraceAToB(FieldCollection resultFieldCollection)
        {
            var distanceUnit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);
            var spanSum = (double)resultFieldCollection["Span loss"].Value;
            var lengthSum = (double)resultFieldCollection["Span length"].Value;

            var averageLoss = spanSum / lengthSum;

            return new Field("Average loss",
                Resource.AverageLoss, averageLoss,
                PreferencesConstants.dB + PreferencesConstants.Slash + distanceUnit,
                3)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// With the Analyse right, span loss comes from the shared TraceMeasurement, whose Trace
        /// buildSpanLengthForTraceAToB has just set to this A-to-B trace. Without that right the
        /// trace's stored SpansLoss is used. Called on its own, this builder would read whichever
        /// trace TraceMeasurement last held.
        /// </summary>
        private static Field buildSpanLossForTraceAToB(BidirectionalTrace trace, ThresholdItemCollection spanLossThresholdItemCollection)
        {
            var singlePulseTrace = (SinglePulseTrace)trace.TraceAB;
            var spanLoss = ((singlePulseTrace.Permissions & TracePermission.Analyse) == TracePermission.Analyse)
                                   ? TraceMeasurement.Trace.SpansLoss
                                   : singlePulseTrace.SpansLoss;

            return new Field("Span loss", Resource.SpanLoss, spanLoss, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue, spanLossThresholdItemCollection)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Points the shared TraceMeasurement at the A-to-B trace, then rounds and converts the
        /// span length as buildSpanLength does.
        /// </summary>
        private static Field buildSpanLengthForTraceAToB(BidirectionalTrace trace, ThresholdItemCollection spanLengthThresholdItemCollection)
        {
            TraceMeasurement.Trace = (SinglePulseTrace)trace.TraceAB;
            var spanLength = Math.Round(trace.TraceAB.SpansLength, OtdrProperties.DistanceAndLengthPrecisionValue);

            spanLength = OtdrBaseFileProcessing.TransformValueByMeters(spanLength, ServiceRepository.ReportSettings.DistanceUnit);
            var unit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);

            return new Field("Span length", Resource.SpanLength, spanLength, unit,
                OtdrProperties.DistanceAndLengthPrecisionValue, spanLengthThresholdItemCollection)
            {
                IsReadOnly = true
            };
        }
        #endregion

        #region Measurement summary information Unidir
        /// <summary>
        /// B-to-A counterpart of BuildTestSettingGroupForTraceAToB. Here the splice loss threshold
        /// items come before the reflectance ones, the reverse of the A-to-B signature.
        /// </summary>
        public static Group BuildTestSettingGroupForTraceBToA(BidirectionalTrace trace, ThresholdItemCollection spliceLossThresholdItemCollection, ThresholdItemCollection reflectanceThresholdItemCollection, IMeasurement measurement)
        {
            var testSettingsFields = new FieldCollection
                                         {
                                             buildIorForTraceBToA(trace),
                                             buildBackScatterForTraceBToA(trace),
                                             buildHelixFactorForTraceBToA(trace),
                                             buildSpliceLossThresholdForTraceBToA(trace, spliceLossThresholdItemCollection),
                                             buildReflectanceThresholdForTraceBToA(trace, reflectanceThresholdItemCollection),
                                             buildEndOfFiberThresholdForTraceBToA(trace, measurement),
                                             buildFiberSizeBtoA(trace)
                                         };

            return new Group(Resource.TestSettings, testSettingsFields);
        }

        /// <summary>
        /// End-of-fiber threshold of the B-to-A trace, with a stored 0 mapped to NaN.
        /// </summary>
        private static Field buildEndOfFiberThresholdForTraceBToA(BidirectionalTrace trace, IMeasurement measurement)
        {
            var isWdmMeasurement = IsWdmMeasurement(measurement);

            var endOfFiberThresholdValue = GetEndOfFiberThresholdValue(trace.TraceBA, isWdmMeasurement);

            return new RangeField("End-of-fiber threshold", Resource.End_Of_Fiber_Threshold,
                endOfFiberThresholdValue, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue,
                ValueRange.EndOfFiberThreshold.MinAllowedValue,
                ValueRange.EndOfFiberThreshold.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Raw reflectance threshold of the B-to-A trace; a 0 shows as 0.
        /// </summary>
        private static Field buildReflectanceThresholdForTraceBToA(BidirectionalTrace trace, ThresholdItemCollection reflectanceThresholdItemCollection)

        {
            var reflectanceThresholdValue = ((SinglePulseTrace)trace.TraceBA).EventDetectionThresholds.Reflectance;

            return new RangeField("Reflectance threshold", Resource.Reflectance_Threshold,
                reflectanceThresholdValue, PreferencesConstants.dB,
                OtdrProperties.ReflectancePrecisionValue, reflectanceThresholdItemCollection,
                ValueRange.ReflectanceThreshold.MinAllowedValue,
                ValueRange.ReflectanceThreshold.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Raw splice loss threshold of the B-to-A trace, read without a SinglePulseTrace cast,
        /// with ValueRange bounds and the caller's items.
        /// </summary>
        private static Field buildSpliceLossThresholdForTraceBToA(BidirectionalTrace trace, ThresholdItemCollection spliceLossThresholdItemCollection)
        {
            var spliceLossThresholdValue = trace.TraceBA.EventDetectionThresholds.SpliceLoss;

            return new RangeField("Splice loss threshold", Resource.Splice_Loss_Threshold,
                spliceLossThresholdValue, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue, spliceLossThresholdItemCollection,
                ValueRange.SpliceLossThreshold.MinAllowedValue,
                ValueRange.SpliceLossThreshold.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Helix factor of the B-to-A trace's first fiber characteristics entry, as a percentage
        /// with 2 decimals.
        /// </summary>
        private static Field buildHelixFactorForTraceBToA(BidirectionalTrace trace)
        {
            var helixFactorValue = trace.TraceBA.PhysicalFiberCharacteristics[0].HelixFactor;

            return new RangeField("HelixFactor", Resource.HelixFactor, helixFactorValue, PreferencesConstants.Percentage,
                2,
                ValueRange.HelixFactor.MinAllowedValue,
                ValueRange.HelixFactor.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Backscatter of the B-to-A trace in dB with 2 decimals.
        /// </summary>
        private static Field buildBackScatterForTraceBToA(BidirectionalTrace trace)
        {
            var backScatterTrace = trace.TraceBA.PhysicalFiberCharacteristics[0].Rbs;

            return new RangeField("Backscatter", Resource.BackScatter, backScatterTrace, PreferencesConstants.dB,
                2,
                ValueRange.BackScatter.MinAllowedValue,
                ValueRange.BackScatter.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// IOR of the B-to-A trace with 6 decimals and no add button.
        /// </summary>
        private static Field buildIorForTraceBToA(BidirectionalTrace trace)
        {
            var iorTrace = trace.TraceBA.PhysicalFiberCharacteristics[0].Ior;

            return new RangeField("IOR", Resource.IOR, iorTrace, PreferencesConstants.NoUnits,
                6,
                ValueRange.Ior.MinAllowedValue,
                ValueRange.Ior.MaxAllowedValue,
                double.NaN);
        }

        /// <summary>
        /// Parameter group for the B-to-A direction, in the same order as the A-to-B group. DWDM
        /// fields are read from TraceBA, and the CWDM channel name from the bidirectional trace.
        /// </summary>
        public static Group BuildTestParameterGroupForTraceBToA(BidirectionalTrace trace, IMeasurement measurement)
        {
            var testParameterCollection = new FieldCollection { buildWaveLengthForTraceBToA(trace, measurement) };

            var testParameters = testParameterCollection;
            if (((IExtendedMeasurement)measurement).IsDwdmMeasure)
            {
                testParameters.Add(buildFrequencyParameters(trace.TraceBA));
                testParameters.Add(buildChannelNameParameters(trace.TraceBA));
                testParameters.Add(buildDwdmChannelName(trace.TraceBA));
            }
            else if (((IExtendedMeasurement)measurement).IsCwdmMeasure)
            {
                testParameters.Add(buildCwdmChannelName(trace));
            }
            testParameters.Add(buildRangeForTraceBToA(trace));
            testParameters.Add(buildPulseForTraceBToA(trace));
            testParameters.Add(buildDurationForTraceBToA(trace));
            testParameters.Add(buildHighResolutionForTraceBToA(trace));
            testParameters.Add(buildResolutionForTraceBToA(trace));
            testParameters.Add(buildWaveLengthForTraceBToAWithFiberCode(trace, measurement));
            return new Group(Resource.TestParameter, testParameters);
        }

        /// <summary>
        /// Frequency of one direction's trace from GetRealFrequency, with the same THz unit and
        /// display index 1 as the measurement-based overload.
        /// </summary>
        private static Field buildFrequencyParameters(Trace trace)
        {
            var frequency = OtdrBaseFileProcessing.GetRealFrequency(trace);
            return new Field("Frequency", Resource.Frequency, frequency)
                       {
                           Unit = Unit.THz.ToString(),
                           IsReadOnly = true,
                           DisplayIndex = 1
                       };
        }

        /// <summary>
        /// Uses the trace's own ChannelName under the ITUChannel key at display index 2; the trace
        /// must be a SinglePulseTrace.
        /// </summary>
        private static Field buildChannelNameParameters(Trace trace)
        {
            var channelName = ((SinglePulseTrace)trace).ChannelName;
            return new Field("ITUChannel", Resource.ITUChannel, channelName)
            {
                IsReadOnly = true,
                DisplayIndex = 2
            };
        }

        /// <summary>
        /// Sample spacing of the B-to-A trace. Unlike the A-to-B version, it also points the shared
        /// TraceMeasurement at this trace.
        /// </summary>
        private static Field buildResolutionForTraceBToA(BidirectionalTrace trace)
        {
            TraceMeasurement.Trace = (SinglePulseTrace)trace.TraceBA;
            var resolutionValue = ((SinglePulseTrace)TraceMeasurement.Trace).ConvertSampleIndexToPosition(1) - ((SinglePulseTrace)TraceMeasurement.Trace).ConvertSampleIndexToPosition(0);

            string unit;
            if (ServiceRepository.ReportSettings.DistanceUnit == Unit.m || ServiceRepository.ReportSettings.DistanceUnit == Unit.km)
            {
                resolutionValue = OtdrBaseFileProcessing.TransformValueByMeters(resolutionValue, Unit.m);
                unit = PreferencesConstants.Meter;
            }
            else
            {
                resolutionValue = OtdrBaseFileProcessing.TransformValueByMeters(resolutionValue, Unit.ft);
                unit = PreferencesConstants.Foot;
            }

            return new Field("Resolution", Resource.Resolution, resolutionValue, unit, 3) { IsReadOnly = true };
        }

        private static Field buildHighResolutionForTraceBToA(BidirectionalTrace trace)
        {
            var highResolution = ((SinglePulseTrace)trace.TraceBA).HighResolution ? Resource.Yes : Resource.No;

            return new Field("High Resolution", Resource.High_Resolution, highResolution, string.Empty) { IsReadOnly = true };
        }

        private static Field buildDurationForTraceBToA(BidirectionalTrace trace)
        {
            var durationValue = ((Measure)trace.TraceBA).Duration;
            return new Field("Duration", Resource.Duration, OtdrBaseFileProcessing.GetTimeFormat(durationValue), string.Empty) { IsReadOnly = true };
        }

        /// <summary>
        /// Same pulse formatting as buildPulse for the B-to-A trace. The condition flag records
        /// whether the unit is microseconds or meters, which gets one decimal.
        /// </summary>
        private static Field buildPulseForTraceBToA(BidirectionalTrace trace)
        {
            var unit = string.Empty;
            var pulse = ((SinglePulseTrace)trace.TraceBA).Pulse * Math.Pow(10, 9);
            if (OtdrProperties.PulseBaseLine == PreferencesConstants.Time)
            {
                if ((pulse / 1000) >= 1)
                {
                    unit = PreferencesConstants.Microsecond;
                    pulse = pulse / 1000;
                }
                else
                {
                    unit = PreferencesConstants.Nanosecond;
                }
            }
            else if (OtdrProperties.PulseBaseLine == PreferencesConstants.Distance)
            {
                pulse = OtdrBaseFileProcessing.ConvertPulseToDistance(pulse);
                unit = PreferencesConstants.Meter;
            }

            ushort decimals = 0;
            bool condition;
            if ((unit == PreferencesConstants.Microsecond) || (unit == PreferencesConstants.Meter))
            {
                condition = true;
            }
            else
            {
                condition = false;
            }

            if (condition)
            {
                decimals = 1;
            }

            return new Field("Pulse", Resource.Pulse,
                pulse.ToString("F" + decimals) + " " + unit, string.Empty, decimals) { IsReadOnly = true };

        }

        /// <summary>
        /// Range of the B-to-A trace with 4 fixed decimals. It also repoints the shared
        /// TraceMeasurement.
        /// </summary>
        private static Field buildRangeForTraceBToA(BidirectionalTrace trace)
        {
            TraceMeasurement.Trace = (SinglePulseTrace)trace.TraceBA;
            var rangeValue = ((SinglePulseTrace)trace.TraceBA).Range;

            rangeValue = OtdrBaseFileProcessing.TransformValueByMeters(rangeValue, ServiceRepository.ReportSettings.DistanceUnit);
            var unit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);


            return new Field("Range", Resource.Range, rangeValue, unit, 4) { IsReadOnly = true };
        }

        /// <summary>
        /// Reuses buildWaveLength on the B-to-A trace, with the same pairing rule as the A-to-B
        /// version.
        /// </summary>
        private static Field buildWaveLengthForTraceBToA(BidirectionalTrace trace, IMeasurement measurement)
        {
            var waveLength = buildWaveLength(trace.TraceBA, measurement);
            waveLength.IsReadOnly = true;
            return waveLength;
        }

        /// <summary>
        /// Builds results for the B-to-A direction with the same save, update and restore of span
        /// flags. Span loss here is always the trace's stored SpansLoss, so it does not depend on
        /// TraceMeasurement. The span loss items come before the ORL items, the reverse of the
        /// A-to-B signature.
        /// </summary>
        public static Group BuildTestResultGroupForTraceBToA(BidirectionalTrace trace, ThresholdItemCollection spanLossThresholdItemCollection, 
            ThresholdItemCollection spanOrlThresholdItemCollection, ThresholdItemCollection spanLengthThresholdItemCollection)
        {
            var isStartInclude = ((SinglePulseTrace)trace.TraceBA).IncludeSpanStart;
            var isEndInclude = ((SinglePulseTrace)trace.TraceBA).IncludeSpanEnd;

            var eventAnalysis = new EventAnalysis(trace.TraceBA);
            eventAnalysis.UpdateSpansValues();

            ((SinglePulseTrace)trace.TraceBA).IncludeSpanStart = isStartInclude;
            ((SinglePulseTrace)trace.TraceBA).IncludeSpanEnd = isEndInclude;


            var testResultCollection = new FieldCollection();
            testResultCollection.Add(buildSpanLengthForTraceBToA(trace, spanLengthThresholdItemCollection));
            testResultCollection.Add(buildSpanLossForTraceBToA(trace, spanLossThresholdItemCollection));

            var testResultFields = testResultCollection;
            testResultFields.Add(buildAvgLossForTraceBToA(testResultFields));
            testResultFields.Add(buildAvgSpliceLossForTraceBToA(trace));
            testResultFields.Add(buildMaxSpliceLossForTraceBToA(trace));
            testResultFields.Add(buildSpanOrlForTraceBToA(trace, spanOrlThresholdItemCollection));

            return new Group(Resource.Results, testResultFields);
        }

        /// <summary>
        /// Points TraceMeasurement at the B-to-A trace, then reads the average splice loss from the
        /// trace itself with 3 decimals.
        /// </summary>
        private static Field buildAvgSpliceLossForTraceBToA(BidirectionalTrace trace)
        {
            TraceMeasurement.Trace = (SinglePulseTrace)trace.TraceBA;
            var averageSpliceLoss = ((SinglePulseTrace)trace.TraceBA).AverageSpliceLoss;
            return new Field("Average splice loss", Resource.Average_Splice_Loss,
                averageSpliceLoss, PreferencesConstants.dB,
                3)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Same negative-ORL handling as the A-to-B version, applied to TraceBA's SpansOrl.
        /// </summary>
        private static Field buildSpanOrlForTraceBToA(BidirectionalTrace trace, ThresholdItemCollection spanOrlThresholdItemCollection)
        {
            var orl = ((SinglePulseTrace)trace.TraceBA).SpansOrl;
            string orlValue;
            Field spanOrl;
            if (orl < 0)
            {
                var newItemCollection = new ThresholdItemCollection();
                foreach (ThresholdItem item in spanOrlThresholdItemCollection)
                {
                    item.IsAbsoluteComparision = true;
                    newItemCollection.Add(item.Clone());
                }

                orlValue = "<" + (-orl).ToString("F" + OtdrProperties.OrlPrecisionValue);

                spanOrl = new Field("Span ORL", Resource.SpanORL,
                    orlValue, PreferencesConstants.dB, OtdrProperties.OrlPrecisionValue, newItemCollection, VerdictCalculation.Regular);
            }
            else
            {
                spanOrl = new Field("Span ORL", Resource.SpanORL,
                    orl, PreferencesConstants.dB, OtdrProperties.OrlPrecisionValue, spanOrlThresholdItemCollection);
            }

            spanOrl.IsReadOnly = true;
            return spanOrl;
        }

        /// <summary>
        /// Points TraceMeasurement at the B-to-A trace and reads its maximum splice loss, 3
        /// decimals.
        /// </summary>
        private static Field buildMaxSpliceLossForTraceBToA(BidirectionalTrace trace)
        {
            TraceMeasurement.Trace = (SinglePulseTrace)trace.TraceBA;
            var maxSpliceLoss = ((SinglePulseTrace)trace.TraceBA).MaximumSpliceLoss;
            return new Field("Maximum splice loss", Resource.Maximum_Splice_Loss,
                maxSpliceLoss, PreferencesConstants.dB,
                3)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Same unguarded span loss over span length division as the A-to-B version, with 3
        /// decimals.
        /// </summary>
        private static Field buildAvgLossForTraceBToA(FieldCollection resultFieldCollection)
        {
            var distanceUnit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);
            var spanSum = (double)resultFieldCollection["Span loss"].Value;
            var lengthSum = (double)resultFieldCollection["Span length"].Value;

            var averageLoss = spanSum / lengthSum;

            return new Field("Average loss",
                Resource.AverageLoss, averageLoss,
                PreferencesConstants.dB + PreferencesConstants.Slash + distanceUnit,
                3)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Stored span loss of the B-to-A trace, with no permission branch.
        /// </summary>
        private static Field buildSpanLossForTraceBToA(BidirectionalTrace trace, ThresholdItemCollection spanLossThresholdItemCollection)
        {
            var singlePulseTrace = (SinglePulseTrace)trace.TraceBA;
            var spanLoss = singlePulseTrace.SpansLoss;

            return new Field("Span loss", Resource.SpanLoss, spanLoss, PreferencesConstants.dB,
                OtdrProperties.LossPrecisionValue, spanLossThresholdItemCollection)
            {
                IsReadOnly = true
            };
        }

        /// <summary>
        /// Span length of the B-to-A trace, rounded then converted; unlike the A-to-B version it
        /// leaves TraceMeasurement alone.
        /// </summary>
        private static Field buildSpanLengthForTraceBToA(BidirectionalTrace trace, ThresholdItemCollection spanLengthThresholdItemCollection)
        {
            var spanLength = Math.Round(trace.TraceBA.SpansLength, OtdrProperties.DistanceAndLengthPrecisionValue);

            spanLength = OtdrBaseFileProcessing.TransformValueByMeters(spanLength, ServiceRepository.ReportSettings.DistanceUnit);
            var unit = Utilities.GetDistanceUnit(ServiceRepository.ReportSettings.DistanceUnit);

            return new Field("Span length", Resource.SpanLength, spanLength, unit,
                OtdrProperties.DistanceAndLengthPrecisionValue, spanLengthThresholdItemCollection)
            {
                IsReadOnly = true
            };
        }
        #endregion

        /// <summary>
        /// Builds a fiber size picker offering 50 µm and 62.5 µm. Mono-mode fiber shows
        /// GetFiberSizeValue's text, which may be "9 µm". A multimode trace with no known size gets
        /// null, and any other trace gets its size. The field is locked for bidirectional traces,
        /// mono-mode fiber, or a UnitA that is a Module7000Information with ModelNumber below 155.
        /// Other single-pulse traces stay editable, and non-single traces get an empty string.
        /// </summary>
        private static OptionField buildFiberSize(Measure trace)
        {
            var isMonoMode = false;
            var isModuleType = false;

            var fiberSizeList = new List<string>();
            FillFiberSize(fiberSizeList);

            var fiberSizeResult = new OptionField(fiberSizeList, "FiberSize", Resource.FiberSize);
            var fiberSizeValue = GetFiberSizeValue(trace);

            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (singlePulseTrace.FirstPhysicalFiberCharacteristics.IsMonoMode == true)
                {
                    isMonoMode = true;
                    fiberSizeResult.Value = fiberSizeValue;
                }
                else if (fiberSizeValue.Equals(string.Empty))
                {
                    fiberSizeResult.Value = null;
                }
                else
                {
                    fiberSizeResult.Value = fiberSizeValue;
                }

                fiberSizeResult.IsReadOnly = false;

                if (singlePulseTrace.FirstPhysicalFiberCharacteristics.IsMonoMode == true)
                {
                    isModuleType = true;
                }
                else
                {
                    var unit = singlePulseTrace.UnitA as Module7000Information;
                    if ((unit != null) && (unit.ModelNumber < 155))
                    {
                        isModuleType = true;
                    }
                }
            }
            else
            {
                fiberSizeResult.Value = string.Empty;
            }

            // A bidirectional trace never enters the single-pulse block, so only this test locks
            // it.
            if ((trace is BidirectionalTrace) || (isMonoMode | isModuleType))
            {
                fiberSizeResult.IsReadOnly = true;
            }

            return fiberSizeResult;
        }

        /// <summary>
        /// A-to-B fiber size, always read-only. An empty size becomes null, and any other size,
        /// including "9 µm", is shown as is.
        /// </summary>
        private static OptionField buildFiberSizeAtoB(BidirectionalTrace trace)
        {
            var fiberSizeList = new List<string>();
            FillFiberSize(fiberSizeList);

            var fiberSizeResult = new OptionField(fiberSizeList, "FiberSize", Resource.FiberSize);
            var fiberSizeValue = GetFiberSizeValue(trace.TraceAB);

            if (fiberSizeValue.Equals("9 µm"))
            {
                fiberSizeResult.Value = fiberSizeValue;
            }
            else if (fiberSizeValue.Equals(string.Empty))
            {
                fiberSizeResult.Value = null;
            }
            else
            {
                fiberSizeResult.Value = fiberSizeValue;
            }

            fiberSizeResult.IsReadOnly = true;
            
            return fiberSizeResult;
        }

        /// <summary>
        /// B-to-A counterpart of the method above, with the same null-for-empty rule.
        /// </summary>
        private static OptionField buildFiberSizeBtoA(BidirectionalTrace trace)
        {
            var fiberSizeList = new List<string>();
            FillFiberSize(fiberSizeList);

            var fiberSizeResult = new OptionField(fiberSizeList, "FiberSize", Resource.FiberSize);
            var fiberSizeValue = GetFiberSizeValue(trace.TraceBA);

            if (fiberSizeValue.Equals("9 µm"))
            {
                fiberSizeResult.Value = fiberSizeValue;
            }
            else if (fiberSizeValue.Equals(string.Empty))
            {
                fiberSizeResult.Value = null;
            }
            else
            {
                fiberSizeResult.Value = fiberSizeValue;
            }

            fiberSizeResult.IsReadOnly = true;
            
            return fiberSizeResult;
        }

        /// <summary>
        /// Lists only the two multimode sizes, so a "9 µm" value set by the builders has no entry
        /// in this list.
        /// </summary>
        private static void FillFiberSize(List<string> fiberSizeList)
        {
            fiberSizeList.Add("50 µm");
            fiberSizeList.Add("62.5 µm");
        }

        /// <summary>
        /// Appends the fiber size in parentheses unless it is empty or "9 µm". Example: 1310 nm
        /// with 50 µm gives "1310 nm (50 µm)", while 9 µm gives just "1310 nm".
        /// </summary>
        private static Field buildWaveLengthWithFiberCode(Measure trace, IMeasurement measurement)
        {
            var fiberCode = GetFiberSizeValue(trace);
            bool cond1;
            if (string.IsNullOrEmpty(fiberCode) == false)
            {
                cond1 = fiberCode == "9 µm";
            }
            else
            {
                cond1 = true;
            }

            fiberCode = cond1 ? string.Empty : " (" + fiberCode + ")";

            var wavelengthValue = BuildWavelengthValue(measurement);
            wavelengthValue = wavelengthValue + fiberCode;
            return new Field("WavelengthAndFiberCode", Resource.WaveLength, wavelengthValue) { IsReadOnly = true };
        }

        /// <summary>
        /// DWDM measurements use the RealWavelength text and others
        /// MeasurementWavelength.ToString(), followed by a space and the nm unit. The cast to
        /// IExtendedMeasurement is unchecked.
        /// </summary>
        private static string BuildWavelengthValue(IMeasurement measurement)
        {
            var wavelengthValue = ((IExtendedMeasurement)measurement).IsDwdmMeasure ? ((IExtendedMeasurement)measurement).RealWavelength : ((IExtendedMeasurement)measurement).MeasurementWavelength.ToString();
            wavelengthValue = wavelengthValue + " " + PreferencesConstants.nm;
            return wavelengthValue;
        }

        /// <summary>
        /// Shared TraceMeasurements instance whose Trace several builders overwrite, so its state
        /// depends on which builder ran last. buildSpanLossForTraceAToB relies on that order.
        /// </summary>
        static readonly TraceMeasurements TraceMeasurement = new TraceMeasurements();
        /// <summary>
        /// Preferences instance fetched once at class initialization. Because the field has the
        /// type's name, OtdrProperties.X in this class binds to this instance for instance members
        /// and to the type for static ones.
        /// </summary>
        private static readonly OtdrProperties OtdrProperties = OtdrProperties.CreateInstance();

        /// <summary>
        /// Maps a single-pulse trace's fiber code to a core size text. The first fiber
        /// characteristics entry wins when its FiberCode is a defined enum value, and a defined
        /// code not listed here maps to "9 µm". Otherwise UnitA's code is used, where unlisted
        /// codes give empty. Any other trace type, including BidirectionalTrace, gives empty.
        /// Example: M625C gives "62.5 µm".
        /// </summary>
        public static string GetFiberSizeValue(Measure trace)
        {
            var fiberSizeValue = string.Empty;
            var singlePulseTrace = (trace is SinglePulseTrace) ? (SinglePulseTrace)trace : null;
            var physicalFiberCharacteristics = singlePulseTrace?.FirstPhysicalFiberCharacteristics;
            if ((physicalFiberCharacteristics != null) && Enum.IsDefined(typeof(FiberCode), physicalFiberCharacteristics.FiberCode))
            {
                switch (physicalFiberCharacteristics.FiberCode)
                {
                    case FiberCode.E9:
                    case FiberCode.S9:
                        fiberSizeValue = "9 µm";
                        break;

                    case FiberCode.M50:
                        fiberSizeValue = "50 µm";
                        break;

                    case FiberCode.M625:
                    case FiberCode.M625C:
                    case FiberCode.M625A:
                        fiberSizeValue = "62.5 µm";
                        break;

                    default:
                        fiberSizeValue = "9 µm";
                        break;
                }
            }
            else if (singlePulseTrace != null)
            {
                switch (singlePulseTrace.UnitA.FiberCode)
                {
                    case FiberCode.E9:
                    case FiberCode.S9:
                        fiberSizeValue = "9 µm";
                        break;

                    case FiberCode.M50:
                        fiberSizeValue = "50 µm";
                        break;

                    case FiberCode.M625:
                    case FiberCode.M625C:
                    case FiberCode.M625A:
                        fiberSizeValue = "62.5 µm";
                        break;

                    default:
                        fiberSizeValue = string.Empty;
                        break;
                }
            }

            return fiberSizeValue;
        }

        /// <summary>
        /// Builds additional fields: pulse by time, pulse by distance, event count, and launch and
        /// receive fiber lengths. Bidirectional traces use their A-to-B trace for pulse and lengths
        /// but their own event table for the count. The group name is a literal, not a resource
        /// string.
        /// </summary>
        public static Group BuildAdditionalFieldsGroup(Measure trace)
        {
            var additionalFields = new FieldCollection();
            additionalFields.Add(buildPulseByTime(trace));
            additionalFields.Add(buildPulseByDistance(trace));
            additionalFields.Add(buildEventCount(trace));
            additionalFields.Add(buildLaunchFiberLength(trace));
            additionalFields.Add(buildReceiveFiberLength(trace));
            return new Group("Additional Fields", additionalFields);
        }


        /// <summary>
        /// For a bidirectional trace, the A-to-B direction's pulse fields and event count; launch
        /// and receive lengths are left out. Any other trace gives an empty group.
        /// </summary>
        public static Group BuildAdditionalFieldsGroupAb(Measure trace)
        {
            var additionalFields = new FieldCollection();

            if (trace is BidirectionalTrace bidirectionalTrace)
            {
                additionalFields.Add(buildPulseByTime(bidirectionalTrace.TraceAB));
                additionalFields.Add(buildPulseByDistance(bidirectionalTrace.TraceAB));
                additionalFields.Add(buildEventCount(bidirectionalTrace.TraceAB));
            }

            return new Group("Additional Fields", additionalFields);
        }

        /// <summary>
        /// B-to-A counterpart of the method above.
        /// </summary>
        public static Group BuildAdditionalFieldsGroupBa(Measure trace)
        {
            var additionalFields = new FieldCollection();

            if (trace is BidirectionalTrace bidirectionalTrace)
            {
                additionalFields.Add(buildPulseByTime(bidirectionalTrace.TraceBA));
                additionalFields.Add(buildPulseByDistance(bidirectionalTrace.TraceBA));
                additionalFields.Add(buildEventCount(bidirectionalTrace.TraceBA));
            }

            return new Group("Additional Fields", additionalFields);
        }

        /// <summary>
        /// Counts only PhysicalEvent entries. The result is NaN when the table is null or the trace
        /// is of neither type. Example: five events of which three are physical give 3.
        /// </summary>
        private static Field buildEventCount(Measure trace)
        {
            var numberOfEvents = double.NaN;
            if (trace is SinglePulseTrace singlePulseTrace)
            {
                if (singlePulseTrace.EventTable != null)
                {
                    var count = 0;
                    foreach (var measurementEvent in singlePulseTrace.EventTable)
                    {
                        if (measurementEvent is PhysicalEvent)
                        {
                            count++;
                        }
                    }

                    numberOfEvents = count;
                }
            }
            else if (trace is BidirectionalTrace bidirectionalTrace)
            {
                if (bidirectionalTrace.EventTable != null)
                {
                    var count = 0;
                    foreach (var analysisEvent in bidirectionalTrace.EventTable)
                    {
                        if (analysisEvent is PhysicalEvent)
                        {
                            count++;
                        }
                    }

                    numberOfEvents = count;
                }
            }

            return new Field("Numberofevents", "Numberofevents", numberOfEvents) { IsReadOnly = true };
        }

        /// <summary>
        /// Pulse in nanoseconds as plain text with no decimals and no unit, whatever PulseBaseLine
        /// says. Example: 1e-6 s gives "1000".
        /// </summary>
        private static Field buildPulseByTime(Measure trace)
        {
            var pulse = (trace is SinglePulseTrace singlePulseTrace) ? singlePulseTrace.Pulse * Math.Pow(10, 9) : (trace is BidirectionalTrace bidirectionalTrace) ? (((SinglePulseTrace)bidirectionalTrace.TraceAB).Pulse * Math.Pow(10, 9)) : double.NaN;

            ushort decimals = 0;

            return new Field("PulseByTime", Resource.Pulse,
                pulse.ToString("F" + decimals), string.Empty, decimals)
                       {
                           IsReadOnly = true
                       };
        }

        /// <summary>
        /// Pulse converted by ConvertPulseToDistance from its nanosecond value and shown with one
        /// decimal and no unit text.
        /// </summary>
        private static Field buildPulseByDistance(Measure trace)
        {
            var pulse = (trace is SinglePulseTrace singlePulseTrace) ? singlePulseTrace.Pulse * Math.Pow(10, 9) : (trace is BidirectionalTrace bidirectionalTrace) ? (((SinglePulseTrace)bidirectionalTrace.TraceAB).Pulse * Math.Pow(10, 9)) : double.NaN;
            pulse = OtdrBaseFileProcessing.ConvertPulseToDistance(pulse);
            return new Field("PulseByDistance", Resource.Pulse, pulse.ToString("F" + 1), string.Empty, 1) { IsReadOnly = true };
        }

        /// <summary>
        /// Launch fiber length is the absolute position of the launch level event, or 0 when there
        /// is none. The unit text is the enum name of the report distance unit.
        /// </summary>
        private static Field buildLaunchFiberLength(Measure trace)
        {
            var launchFiberLength = 0.0;
            SinglePulseTrace singlePulseTrace;
            if (trace is SinglePulseTrace trace1)
            {
                singlePulseTrace = trace1;
            }
            else
            {
                singlePulseTrace = trace is BidirectionalTrace ? (SinglePulseTrace)((BidirectionalTrace)trace).TraceAB : null;
            }

            // The null-conditionals guard both the trace and its event table.
            if (singlePulseTrace?.EventTable?.LaunchLevelEvent != null)
            {
                launchFiberLength = Math.Abs(singlePulseTrace.EventTable.LaunchLevelEvent.Position);
            }

            launchFiberLength = OtdrBaseFileProcessing.TransformValueByMeters(launchFiberLength, ServiceRepository.ReportSettings.DistanceUnit);
            return new Field("LaunchFiberLength", "LaunchFiberLength",
                launchFiberLength.ToString("F" + OtdrProperties.DistanceAndLengthPrecisionValue),
                ServiceRepository.ReportSettings.DistanceUnit.ToString(),
                OtdrProperties.DistanceAndLengthPrecisionValue) { IsReadOnly = true };
        }

        /// <summary>
        /// Receive fiber length is the fiber-end position minus the span-end position, both
        /// converted before subtracting. Fiber end falls back to span end, so with only a span end
        /// the result is 0, and with neither it is NaN. Example: 10500 and 10000 give 500 before
        /// conversion.
        /// </summary>
        private static Field buildReceiveFiberLength(Measure trace)
        {
            SinglePulseTrace singlePulseTrace;
            if (trace is SinglePulseTrace trace1)
            {
                singlePulseTrace = trace1;
            }
            else
            {
                singlePulseTrace = trace is BidirectionalTrace ? (SinglePulseTrace)((BidirectionalTrace)trace).TraceAB : null;
            }
            double lengthToFiberEnd = double.NaN, lengthToFiberStart = double.NaN;
            if (singlePulseTrace?.EventTable?.FiberEndEvent != null)
            {
                lengthToFiberEnd = OtdrBaseFileProcessing.TransformValueByMeters(singlePulseTrace.EventTable.FiberEndEvent.Position, ServiceRepository.ReportSettings.DistanceUnit);
            }
            else if (singlePulseTrace?.EventTable?.SpanEndEvent != null)
            {
                lengthToFiberEnd = OtdrBaseFileProcessing.TransformValueByMeters(singlePulseTrace.EventTable.SpanEndEvent.Position, ServiceRepository.ReportSettings.DistanceUnit);
            }

            if (singlePulseTrace?.EventTable?.SpanEndEvent != null)
            {
                lengthToFiberStart = OtdrBaseFileProcessing.TransformValueByMeters(singlePulseTrace.EventTable.SpanEndEvent.Position, ServiceRepository.ReportSettings.DistanceUnit);
            }

            var receiveFiberLength = lengthToFiberEnd - lengthToFiberStart;
            return new Field("ReceiveFiberLength", "ReceiveFiberLength",
                receiveFiberLength.ToString("F" + OtdrProperties.DistanceAndLengthPrecisionValue),
                ServiceRepository.ReportSettings.DistanceUnit.ToString(),
                OtdrProperties.DistanceAndLengthPrecisionValue) { IsReadOnly = true };
        }
    }
}
