/*
 * Converts OTDR trace data into an OpticalMeasurement object model and writes it out as JSON
 * through a JsonStorage instance. Every public entry point funnels into the internal
 * ToOpticalMeasurement: callers can pass OtdrData, a single-pulse trace or a bidirectional trace.
 * That method fills identification, hardware, fiber information, the global verdict, link results
 * and link thresholds from the traces. It then hands per-trace detail (events, thresholds, data
 * points, RFTS data) to the static ToOtdrMeasurements. Unless the thread formatter is requested,
 * it switches the thread cultures and OtdrFormatter.CurrentFormatter to an invariant,
 * kilometre-based formatter for the duration, then restores them in a finally block. The remaining
 * static helpers derive injection-level bounds, launch and receive fiber lengths, cumulative
 * losses, event numbers, type labels and verdicts, and optionally decimate raw samples.
 */
using System;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Cidm;
using static Ralsanex.Otdr.OtdrStorage.Json;
using Ralsanex.Otdr.Threshold;
using Ralsanex.Otdr.Value;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Threading;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.Cidm
{
    /// <summary>
    /// The only instance state is the JSON storage; each conversion builds fresh output objects.
    /// Instance conversions temporarily replace the thread cultures and the static
    /// OtdrFormatter.CurrentFormatter, so any code that reads those during a call sees the
    /// conversion's values.
    /// </summary>
    public class Converter
    {
        #region Private Fields

        /// <summary>
        /// Added to the expected injection level to give the upper bound written to
        /// InjectionLevelMax.
        /// </summary>
        private const double OverInjectionMax = 0.5;
        /// <summary>
        /// Subtracted from the expected injection level to give the lower bound written to
        /// InjectionLevelMin; with an expected level of 10.5 the range is 8.0 to 11.0.
        /// </summary>
        private const double UnderInjectionMax = 2.5;
        /// <summary>
        /// Used by every Save, SaveToString and SaveToJsonObject call in this class; it is created
        /// once in the constructor and never reassigned.
        /// </summary>
        private readonly JsonStorage jsonStorage;

        #endregion // Private Fields

        #region Constructors

        public Converter()
        {
            this.jsonStorage = new JsonStorage();
        }

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Builds the model with default options: no macrobend or RFTS data and invariant
        /// formatting. Only then does it write, so argument errors from the conversion surface
        /// before anything reaches the stream.
        /// </summary>
        public void SaveOpticalMeasurementJson(Stream stream, OtdrData otdrData)
        {
            var measurement = this.ToOpticalMeasurement(otdrData);
            this.jsonStorage.Save(stream, measurement);
        }

        /// <summary>
        /// Saves the optical measurement json.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        public void SaveOpticalMeasurementJson(Stream stream, OpticalMeasurement opticalMeasurement)
        {
            // Writes an already built model as is; no culture switching happens here, so its
            // strings keep whatever formatting they were built with.
            this.jsonStorage.Save(stream, opticalMeasurement);
        }

        /// <summary>
        /// Same conversion as the stream overload, but returns the JSON text produced by the
        /// storage.
        /// </summary>
        public string ToOpticalMeasurementJsonString(OtdrData otdrData)
        {
            var measurement = this.ToOpticalMeasurement(otdrData);
            var jsonOtdrMeasurement = this.jsonStorage.SaveToString(measurement);

            return jsonOtdrMeasurement;
        }

        /// <summary>
        /// Returns the storage's JSON object form typed as object, so callers must know the
        /// storage's object model to use the result.
        /// </summary>
        public object ToOpticalMeasurementJsonObject(OtdrData otdrData)
        {
            var measurement = this.ToOpticalMeasurement(otdrData);
            var jsonOtdrMeasurement = this.jsonStorage.SaveToJsonObject(measurement);

            return jsonOtdrMeasurement;
        }

        /// <summary>
        /// Returns the optical measurement.
        /// </summary>
        /// <param name="opticalMeasurement">The optical measurement.</param>
        public string ToOpticalMeasurementJsonString(OpticalMeasurement opticalMeasurement)
        {
            var jsonString = this.jsonStorage.SaveToString(opticalMeasurement);
            return jsonString;
        }

        /// <summary>
        /// Returns the auto-managed OpticalMeasurement.
        /// </summary>
        /// <param name="otdrData">otdr data.</param>
        public OpticalMeasurement ToOpticalMeasurement(OtdrData otdrData)
        {
            // All optional collections are null and useThreadFormatter is false, so the result has
            // no macrobend or RFTS content and uses the invariant JSON formatter.
            return this.ToOpticalMeasurement(otdrData, null, null, null, null, null, null, false);
        }

        /// <summary>
        /// Returns the auto-managed OpticalMeasurement.
        /// </summary>
        /// <param name="otdrData">otdr data.</param>
        /// <param name="macroBendingEventCollection">The macro bending event collection.</param>
        /// <param name="rftsFiberFaultCollection">The RFTS fiber fault collection.</param>
        /// <param name="rftsCharacterizationEventCollection">The RFTS characterization event collection.</param>
        public OpticalMeasurement ToOpticalMeasurement(OtdrData otdrData, MacroBendingEventCollection macroBendingEventCollection, RftsFiberFaultCollection rftsFiberFaultCollection, RftsCharacterizationEventCollection rftsCharacterizationEventCollection)
        {
            // Passes the three given collections through and leaves the RFTS event and trace-data
            // collections null, with invariant formatting.
            return this.ToOpticalMeasurement(otdrData, macroBendingEventCollection, rftsFiberFaultCollection, rftsCharacterizationEventCollection, null, null, null, false);
        }

        /// <summary>
        /// Returns the auto-managed OpticalMeasurement.
        /// </summary>
        /// <param name="otdrData">otdr data.</param>
        /// <param name="macroBendingEventCollection">The macro bending event collection.</param>
        /// <param name="rftsFiberFaultCollection">The RFTS fiber fault collection.</param>
        /// <param name="rftsCharacterizationEventCollection">The RFTS characterization event collection.</param>
        /// <param name="rftsEventCollection">The RFTS event collection.</param>
        /// <param name="rftsCurrentTraceDataCollection">The RFTS current trace data collection.</param>
        /// <param name="rftsReferenceTraceDataCollection">The RFTS reference trace data collection.</param>
        public OpticalMeasurement ToOpticalMeasurement(OtdrData otdrData, MacroBendingEventCollection macroBendingEventCollection, RftsFiberFaultCollection rftsFiberFaultCollection, RftsCharacterizationEventCollection rftsCharacterizationEventCollection, RftsEventCollection rftsEventCollection, RftsTraceDataCollection rftsCurrentTraceDataCollection, RftsTraceDataCollection rftsReferenceTraceDataCollection)
        {
            // Adds RFTS events plus current and reference trace data to the previous overload,
            // still with invariant formatting.
            return this.ToOpticalMeasurement(otdrData, macroBendingEventCollection, rftsFiberFaultCollection, rftsCharacterizationEventCollection, rftsEventCollection, rftsCurrentTraceDataCollection, rftsReferenceTraceDataCollection, false);
        }

        /// <summary>
        /// Returns the auto-managed OpticalMeasurement.
        /// </summary>
        /// <param name="otdrData">otdr data.</param>
        /// <param name="macroBendingEventCollection">The macro bending event collection.</param>
        /// <param name="rftsFiberFaultCollection">The RFTS fiber fault collection.</param>
        /// <param name="rftsCharacterizationEventCollection">The RFTS characterization event collection.</param>
        /// <param name="useThreadFormatter">if set to <c>true</c> [use thread formatter].</param>
        public OpticalMeasurement ToOpticalMeasurement(OtdrData otdrData, MacroBendingEventCollection macroBendingEventCollection, RftsFiberFaultCollection rftsFiberFaultCollection, RftsCharacterizationEventCollection rftsCharacterizationEventCollection, bool useThreadFormatter)
        {
            // With useThreadFormatter true, numbers follow the calling thread's culture and
            // formatter, for example a decimal comma under a culture that uses one.
            return this.ToOpticalMeasurement(otdrData, macroBendingEventCollection, rftsFiberFaultCollection, rftsCharacterizationEventCollection, null, null, null, useThreadFormatter);
        }

        /// <summary>
        /// Returns the auto-managed OpticalMeasurement.
        /// </summary>
        /// <param name="otdrData">otdr data.</param>
        /// <param name="macroBendingEventCollection">The macro bending event collection.</param>
        /// <param name="rftsFiberFaultCollection">The RFTS fiber fault collection.</param>
        /// <param name="rftsCharacterizationEventCollection">The RFTS characterization event collection.</param>
        /// <param name="rftsEventCollection">The RFTS event collection.</param>
        /// <param name="rftsCurrentTraceDataCollection">The RFTS current trace data collection.</param>
        /// <param name="rftsReferenceTraceDataCollection">The RFTS reference trace data collection.</param>
        /// <param name="useThreadFormatter">if set to <c>true</c> [use thread formatter].</param>
        /// <exception cref="System.ArgumentNullException">when otdrData is null</exception>
        /// <exception cref="System.ArgumentException">If the give otdr data don't contains measurement</exception>
        public OpticalMeasurement ToOpticalMeasurement(OtdrData otdrData, MacroBendingEventCollection macroBendingEventCollection, RftsFiberFaultCollection rftsFiberFaultCollection, RftsCharacterizationEventCollection rftsCharacterizationEventCollection, RftsEventCollection rftsEventCollection, RftsTraceDataCollection rftsCurrentTraceDataCollection, RftsTraceDataCollection rftsReferenceTraceDataCollection, bool useThreadFormatter)
        {
            // Null is rejected with ArgumentNullException here, whereas the internal overload
            // returns null when both trace collections are null.
            if (otdrData == null)
            {
                throw new ArgumentNullException("otdrData");
            }

            OpticalMeasurement measurement;
            // Single-pulse data takes precedence: when OtdrTraces has any entry, SinglePulseTraces
            // is converted and bidirectional traces are ignored; BidirectionalTraces is used only
            // otherwise.
            if (otdrData.OtdrTraces.Count > 0)
            {
                measurement = this.ToOpticalMeasurement(otdrData.SinglePulseTraces, null, macroBendingEventCollection, rftsFiberFaultCollection, rftsCharacterizationEventCollection, rftsEventCollection, rftsCurrentTraceDataCollection, rftsReferenceTraceDataCollection, useThreadFormatter);
            }
            else if (otdrData.BidirectionalTraces.Count > 0)
            {
                measurement = this.ToOpticalMeasurement(null, otdrData.BidirectionalTraces, macroBendingEventCollection, rftsFiberFaultCollection, rftsCharacterizationEventCollection, rftsEventCollection, rftsCurrentTraceDataCollection, rftsReferenceTraceDataCollection, useThreadFormatter);
            }
            else
            {
                // With neither kind of trace there is nothing to read header data from, so an
                // ArgumentException is thrown.
                throw new ArgumentException("The given data contains no measurement to convert.");
            }

            // This runs after the inner call has restored the thread state, so it gets a formatter
            // explicitly. That is either the thread's current one or a fresh kilometre formatter
            // on plain InvariantCulture, which keeps that culture's default group separator unlike
            // the inner clone. Power-meter measures are added to the finished measurement.
            ConverterOpm.SetOpmDataInOtdrMeasurement(measurement, otdrData.PMMeasures, useThreadFormatter ? OtdrFormatter.CurrentFormatter : CreateOtdrFormatter(CultureInfo.InvariantCulture));
            return measurement;
        }

        /// <summary>
        /// Saves the optical measurement json.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="measurement">The measurement.</param>
        public void SaveOpticalMeasurementJson(Stream stream, SinglePulseTrace measurement)
        {
            // Converts through the one-trace overload below, with invariant formatting and no RFTS
            // or macrobend data.
            var jsonOtdrMeasurement = this.ToOpticalMeasurement(measurement);
            this.jsonStorage.Save(stream, jsonOtdrMeasurement);
        }

        public string ToOpticalMeasurementJsonString(SinglePulseTrace measurement)
        {
            var jsonOtdrMeasurement = this.ToOpticalMeasurement(measurement);
            var jsonString = this.jsonStorage.SaveToString(jsonOtdrMeasurement);

            return jsonString;
        }

        /// <summary>
        /// Returns the storage's JSON object form of the single-trace conversion, typed as object.
        /// </summary>
        public object ToOpticalMeasurementJsonObject(SinglePulseTrace measurement)
        {
            var jsonOtdrMeasurement = this.ToOpticalMeasurement(measurement);
            var jsonObject = this.jsonStorage.SaveToJsonObject(jsonOtdrMeasurement);

            return jsonObject;
        }

        /// <summary>
        /// A one-element collection is built because the internal converter reads element 0 for the
        /// header and iterates the collection for per-wavelength results.
        /// </summary>
        public OpticalMeasurement ToOpticalMeasurement(SinglePulseTrace measurement)
        {
            var measurements = new SinglePulseTraceCollection();
            measurements.Add(measurement);
            return this.ToOpticalMeasurement(measurements, null, null, null, null, null, null, null, false);
        }

        /// <summary>
        /// Same as above, but lets the caller keep the thread's culture and formatter.
        /// </summary>
        public OpticalMeasurement ToOpticalMeasurement(SinglePulseTrace measurement, bool useThreadFormatter)
        {
            var measurements = new SinglePulseTraceCollection();
            measurements.Add(measurement);
            return this.ToOpticalMeasurement(measurements, null, null, null, null, null, null, null, useThreadFormatter);
        }

        /// <summary>
        /// Converts the bidirectional trace through the overload below, then writes it to the
        /// stream with the shared storage.
        /// </summary>
        public void SaveOpticalMeasurementJson(Stream stream, BidirectionalTrace measurement)
        {
            var jsonOtdrMeasurement = this.ToOpticalMeasurement(measurement);
            this.jsonStorage.Save(stream, jsonOtdrMeasurement);
        }

        public string ToOpticalMeasurementJsonString(BidirectionalTrace measurement)
        {
            var jsonOtdrMeasurement = this.ToOpticalMeasurement(measurement);
            var jsonString = this.jsonStorage.SaveToString(jsonOtdrMeasurement);

            return jsonString;
        }

        public object ToOpticalMeasurementJsonObject(BidirectionalTrace measurement)
        {
            var jsonOtdrMeasurement = this.ToOpticalMeasurement(measurement);
            var jsonObject = this.jsonStorage.SaveToJsonObject(jsonOtdrMeasurement);

            return jsonObject;
        }

        /// <summary>
        /// Passes null for the single-pulse collection; the internal converter then builds a
        /// synthetic single-pulse trace from this bidirectional trace.
        /// </summary>
        public OpticalMeasurement ToOpticalMeasurement(BidirectionalTrace measurement)
        {
            var measurements = new BidirectionalTraceCollection();
            measurements.Add(measurement);
            return this.ToOpticalMeasurement(null, measurements, null, null, null, null, null, null, false);
        }

        /// <summary>
        /// Bidirectional variant that honours useThreadFormatter.
        /// </summary>
        public OpticalMeasurement ToOpticalMeasurement(BidirectionalTrace measurement, bool useThreadFormatter)
        {
            var measurements = new BidirectionalTraceCollection();
            measurements.Add(measurement);
            return this.ToOpticalMeasurement(null, measurements, null, null, null, null, null, null, useThreadFormatter);
        }

        /// <summary>
        /// Reads the header from the first trace and computes a global verdict and link results
        /// across all traces. It takes link thresholds from the first trace's configuration, then
        /// delegates per-trace detail to ToOtdrMeasurements. With bidirectional input only
        /// otdrBidir[0] is used. That trace is turned into a synthetic single-pulse trace, which
        /// either replaces measurement[0] or forms a new one-item collection. Returns null when
        /// both collections are null.
        /// </summary>
        internal OpticalMeasurement ToOpticalMeasurement(SinglePulseTraceCollection measurement, BidirectionalTraceCollection otdrBidir, MacroBendingEventCollection macroBendingEventCollection, RftsFiberFaultCollection rftsFiberFaultCollection, RftsCharacterizationEventCollection rftsCharacterizationEventCollection, RftsEventCollection rftsEventCollection, RftsTraceDataCollection rftsCurrentTraceDataCollection, RftsTraceDataCollection rftsReferenceTraceDataCollection, bool useThreadFormatter)
        {
            if (measurement == null && otdrBidir == null)
            {
                return null;
            }

            var jsonData = new OpticalMeasurement();
            // Fixed schema version string written into every result.
            jsonData.JsonVersion = "1.0";

            // Use invariant culture because JSON has a fixed format
            var currentCulture = Thread.CurrentThread.CurrentCulture;
            // Culture, UI culture and the current formatter are captured before any change, so the
            // finally block can put them back even when conversion throws midway.
            var currentUiCulture = Thread.CurrentThread.CurrentUICulture;
            var precedentFormatter = OtdrFormatter.CurrentFormatter;
            try
            {
                CultureInfo culture;
                OtdrFormatter otdrFormatter;
                if (useThreadFormatter)
                {
                    // Thread mode changes nothing: numbers and the formatter follow whatever the
                    // calling thread already has.
                    culture = CultureInfo.CurrentCulture;
                    otdrFormatter = OtdrFormatter.CurrentFormatter;
                }
                else
                {
                    // The clone is needed because CultureInfo.InvariantCulture is read-only. Its
                    // empty group separator stops grouped formats from inserting commas, so
                    // 12345.5 under "N1" gives 12345.5 rather than 12,345.5.
                    culture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
                    culture.NumberFormat.NumberGroupSeparator = string.Empty;

                    // Both thread cultures are switched so that code formatting or parsing with
                    // the current culture implicitly also sees these rules. Examples are the pulse
                    // ToString("F0") and the double.TryParse calls in fault matching.
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;

                    otdrFormatter = CreateOtdrFormatter(culture);
                    // Published as CurrentFormatter because later lines, such as the link length
                    // and loss formatting, read OtdrFormatter.CurrentFormatter instead of the
                    // local variable.
                    OtdrFormatter.CurrentFormatter = otdrFormatter;
                }

                // Application distance unit
                jsonData.ApplicationDistanceUnit = "m";

                // Typed as the base Measure so that a bidirectional or a single-pulse trace can
                // supply the header fields; only the first element of the chosen collection is
                // read.
                Measure spMeasurement;

                if (otdrBidir != null)
                {
                    spMeasurement = otdrBidir[0];
                }
                else
                {
                    spMeasurement = measurement[0];
                }

                // Measurement date time
                jsonData.LastChangeDate = spMeasurement.DateTime;

                // Measurement Id
                jsonData.MeasurementId = spMeasurement.Link.ToString(null, culture);

                // Test name, measurement name, dates and duration come from the first trace only;
                // other traces' metadata is neither compared nor merged.
                jsonData.TestConfigName = spMeasurement.TestName;
                jsonData.MeasurementName = spMeasurement.TestMetadata.Name;
                jsonData.TestDateTime = spMeasurement.DateTime;
                jsonData.TestDuration = spMeasurement.Duration;

                // Identification
                var identification = new Cidm.Identification();

                // Comment
                identification.Comment = spMeasurement.Comment;

                // Geolocation
                if (spMeasurement.GeoPosition != null)
                {
                    // Formatted with the chosen culture, so each coordinate's decimal separator
                    // follows it; in invariant mode latitude 45.5 and longitude -73.6 give "45.5,
                    // -73.6".
                    identification.Geolocation = string.Format(culture, "{0}, {1}",
                                                              spMeasurement.GeoPosition.Latitude,
                                                              spMeasurement.GeoPosition.Longitude);
                }

                // Job Information
                var jobInfo = spMeasurement.TestMetadata.JobInformation;
                // Job data is optional; without it, the trace comment set above stays as the
                // identification comment and the company, customer and job fields stay unset.
                if (jobInfo != null)
                {
                    identification.CompanyName = jobInfo.CompanyName;
                    identification.CustomerName = jobInfo.CustomerName;

                    // If job comment is not empty, it is preferred to trace comment
                    if (!string.IsNullOrEmpty(jobInfo.Comment))
                    {
                        identification.Comment = jobInfo.Comment;
                    }

                    identification.JobId = jobInfo.Id;
                }

                // Location A/Location B
                Kernos.Optical.FiberInformation fiberInfo = spMeasurement.FiberInformation;
                // The trace-level FiberInformation supplies the A and B location names; when it is
                // null both stay unset.
                if (fiberInfo != null)
                {
                    identification.LocationA = fiberInfo.LocationA;
                    identification.LocationB = fiberInfo.LocationB;
                }

                // Operators are taken from TestMetadata, not from the trace's own operator
                // properties.
                identification.OperatorA = spMeasurement.TestMetadata.Operator;
                identification.OperatorB = spMeasurement.TestMetadata.OperatorB;


                jsonData.Identification = identification;

                // Identifier List
                foreach (var customId in spMeasurement.CustomIDList)
                {
                    // Each custom ID is copied field by field into Identifiers, in list order and
                    // including any repeated entries.
                    var identifier = new Identifier();
                    identifier.Level = customId.Level;
                    identifier.Name = customId.Name;
                    identifier.Value = customId.Value;

                    jsonData.Identifiers.Add(identifier);
                }

                var unitA = spMeasurement.UnitA;
                if (unitA != null)
                {
                    // Hardware is created on first need, so it stays null when neither unit is
                    // known and holds both units when both are.
                    if (jsonData.Hardware == null)
                    {
                        jsonData.Hardware = new HardwareInformation();
                    }

                    jsonData.Hardware.UnitA = ToUnitInformation(unitA);
                }

                var unitB = spMeasurement.UnitB;
                if (unitB != null)
                {
                    if (jsonData.Hardware == null)
                    {
                        jsonData.Hardware = new HardwareInformation();
                    }

                    jsonData.Hardware.UnitB = ToUnitInformation(unitB);
                }

                // A fiber information block is always written. For bidirectional input, the
                // direction is Bidir, and the fiber type comes from the A-to-B trace when that
                // trace and its fiber information exist.
                jsonData.FiberInformation = new FiberInformation();
                if (otdrBidir != null && otdrBidir[0] != null)
                {
                    if (otdrBidir[0].TraceAB != null && otdrBidir[0].TraceAB.FiberInformation != null)
                    {
                        jsonData.FiberInformation.FiberType = otdrBidir[0].TraceAB.FiberInformation.Type;
                    }

                    jsonData.FiberInformation.LocationDirection = LocationDirection.Bidir;
                }
                else
                {
                    // Fiber type
                    fiberInfo = spMeasurement.TestMetadata.FiberInformation;
                    if (fiberInfo != null)
                    {
                        jsonData.FiberInformation.FiberType = fiberInfo.Type;

                        // BToA maps to BA and every other direction, including unset values, maps
                        // to AB; only a missing FiberInformation gives Unknown.
                        switch (fiberInfo.LocationsDirection)
                        {
                            case LocationsDirection.AToB:
                                jsonData.FiberInformation.LocationDirection = LocationDirection.AB;
                                break;
                            case LocationsDirection.BToA:
                                jsonData.FiberInformation.LocationDirection = LocationDirection.BA;
                                break;
                            default:
                                jsonData.FiberInformation.LocationDirection = LocationDirection.AB;
                                break;
                        }
                    }
                    else
                    {
                        jsonData.FiberInformation.LocationDirection = LocationDirection.Unknown;
                    }
                }

                // From here on all per-trace work runs on single-pulse traces. A bidirectional
                // input becomes one synthetic trace carrying only the copied metadata, the
                // thresholds and the A-to-B span length.
                if (otdrBidir != null)
                {
                    if (measurement == null)
                    {
                        measurement = new SinglePulseTraceCollection();
                        measurement.Add(this.ToSinglePulseTrace(otdrBidir[0]));
                    }
                    else
                    {
                        // When both collections were passed, the first entry of the caller's
                        // single-pulse collection object is replaced, so that collection is
                        // changed by this call.
                        measurement[0] = this.ToSinglePulseTrace(otdrBidir[0]);
                    }
                }


                // Holds one verdict per trace that has thresholds; traces without thresholds add
                // nothing, which keeps the pass count below the trace count.
                var _verdicts = new List<MeasureState>();
                foreach (var trace in measurement)
                {
                    if (trace.Thresholds != null)
                    {
                        var _thresholdsDictionary = new BasicThresholdCollection();
                        _thresholdsDictionary.Add(trace.Thresholds);
                        var _thresholdValidator = new ThresholdsValidator(_thresholdsDictionary, trace.Wavelength, trace);
                        _verdicts.Add(_thresholdValidator.Validate(trace));
                    }
                }

                // Global Verdict
                var verdictPassCount = _verdicts.Count(_verdict => ToVerdict(_verdict) == Verdict.Pass);
                var verdictFailCount = _verdicts.Count(_verdict => ToVerdict(_verdict) == Verdict.Fail);
                // Any fail gives Fail, and Pass needs a passing verdict for every trace. Example:
                // three traces, two with thresholds that both pass, give a pass count of 2 against
                // Count 3, so the result is Unknown.
                if (verdictFailCount > 0)
                {
                    jsonData.GlobalVerdict = Verdict.Fail;
                }
                else if (verdictPassCount == measurement.Count)
                {
                    jsonData.GlobalVerdict = Verdict.Pass;
                }
                else
                {
                    jsonData.GlobalVerdict = Verdict.Unknown;
                }

                // Link Results
                var linkResults = new LinkResults();
                // The completion status is a fixed string; nothing in this method sets another
                // value.
                linkResults.CompletionStatus = "Completed";

                // The link length is the largest SpansLength among the traces. Ties keep the
                // earlier trace because the test is strictly greater. If no length exceeds 0, the
                // first trace and a length of 0 are used.
                var longestMeasurementLength = 0.0;
                var measurementWithLongestSpanLength = measurement[0];
                foreach (var trace in measurement)
                {
                    // do it only once here
                    if (trace.SpansLength > longestMeasurementLength)
                    {
                        longestMeasurementLength = trace.SpansLength;
                        measurementWithLongestSpanLength = trace;
                    }
                }

                // Formatted through CurrentFormatter, which in invariant mode is the formatter
                // installed above and in thread mode is the caller's.
                linkResults.Length = OtdrFormatter.CurrentFormatter.FormatDistance(longestMeasurementLength);

                var thresholds = new BasicThresholdCollection();

                ThresholdsValidator thresholdValidator = null;
                var spanLengthValidationResult = MeasureState.Incomplete;
                // The length verdict uses only the thresholds of the trace with the longest span;
                // when that trace has none, the verdict is Incomplete, which maps to Unknown.
                if (measurementWithLongestSpanLength.Thresholds != null)
                {
                    thresholds.Add(measurementWithLongestSpanLength.Thresholds);
                    thresholdValidator = new ThresholdsValidator(thresholds, measurementWithLongestSpanLength.Wavelength, measurementWithLongestSpanLength);
                    spanLengthValidationResult = thresholdValidator.ValidateSpanLength(longestMeasurementLength);
                    linkResults.LengthVerdict = ToVerdict(spanLengthValidationResult);
                }
                else
                {
                    linkResults.LengthVerdict = ToVerdict(MeasureState.Incomplete);
                }

                // Produces one LinkResult per trace, in collection order, each carrying its own
                // loss and ORL verdicts.
                foreach (var trace in measurement)
                {
                    // DWDM traces use their exact wavelength and all others their nominal one; see
                    // GetWavelengthToDWDM.
                    var wavelengthDwdm = new Wavelength(GetWavelengthToDWDM(trace));

                    var linkResult = new LinkResult();
                    linkResult.Loss = OtdrFormatter.CurrentFormatter.FormatLoss(trace.SpansLoss);

                    if (trace.Thresholds != null)
                    {
                        thresholds = new BasicThresholdCollection();
                        thresholds.Add(trace.Thresholds);
                        // The validator is rebuilt for each trace, so loss and ORL are judged
                        // against that trace's own thresholds at its wavelength. The ORL block
                        // below reuses it, since that block runs under the same condition.
                        thresholdValidator = new ThresholdsValidator(thresholds, trace.Wavelength, trace);
                        var spanLossValidationResult = thresholdValidator.ValidateSpanLoss(trace.SpansLoss, false);
                        linkResult.LossVerdict = ToVerdict(spanLossValidationResult);
                    }
                    else
                    {
                        linkResult.LossVerdict = ToVerdict(MeasureState.Incomplete);
                    }

                    // The ORL value is written only when thresholds exist; without them, Orl stays
                    // unset and only the Incomplete-based verdict is written.
                    if (trace.Thresholds != null)
                    {
                        linkResult.Orl = OtdrFormatter.CurrentFormatter.FormatOrl(trace.SpansOrl);
                        var spanOrlValidationResult = thresholdValidator.ValidateSpanOrl(trace.SpansOrl);
                        linkResult.OrlVerdict = ToVerdict(spanOrlValidationResult);
                    }
                    else
                    {
                        linkResult.OrlVerdict = ToVerdict(MeasureState.Incomplete);
                    }

                    // Always uses the Wavelength "N" format, for DWDM and other traces alike,
                    // unlike the per-measurement wavelength in ToOtdrMeasurements.
                    linkResult.Wavelength = wavelengthDwdm.ToString("N", otdrFormatter.Wavelength);

                    linkResults.Results.Add(linkResult);
                }

                jsonData.LinkResults = linkResults;

                // Link Thresholds
                var thrConfig = measurement[0].Thresholds;
                // Link thresholds come from the first trace's configuration only and are left out
                // entirely when it has none; the other traces only add wavelength entries below.
                if (thrConfig != null)
                {
                    var linkThresholds = new LinkThresholds();

                    var minSpanLengthThreshold = thrConfig.MinimumSpanLength;
                    var maxSpanLengthThreshold = thrConfig.MaximumSpanLength;

                    // The minimum length threshold is written through a Distance value and the
                    // formatter's distance settings; when it is null, MinimumLinkLength stays
                    // unset.
                    if (minSpanLengthThreshold != null)
                    {
                        var mimLinkLengthThreshold = new Cidm.Threshold();
                        mimLinkLengthThreshold.Applicable = minSpanLengthThreshold.Applicable;
                        mimLinkLengthThreshold.Fail = new Distance(minSpanLengthThreshold.Fail).ToString(otdrFormatter.Distance);

                        linkThresholds.MinimumLinkLength = mimLinkLengthThreshold;
                    }

                    foreach (var trace in measurement)
                    {
                        // One entry is created per trace, keyed by its DWDM-aware wavelength, but
                        // every entry gets its values from the first trace's thrConfig.
                        var wavelengthAndThresholds = linkThresholds.ThresholdsPerWavelength.CreateWavelength((Wavelength)GetWavelengthToDWDM(trace), otdrFormatter.Wavelength);

                        wavelengthAndThresholds.LinkAttenuation = new Threshold();
                        // Attenuation applicability mirrors whether fiber attenuation is included
                        // in the dynamic loss budget, and its fail value is that budget's
                        // attenuation figure.
                        wavelengthAndThresholds.LinkAttenuation.Applicable = thrConfig.IncludeFiberAttenuationInDynamicLossBudget;
                        wavelengthAndThresholds.LinkAttenuation.Fail = new Attenuation(thrConfig.FiberAttenuationDynamicLossBudget).ToString(otdrFormatter.Attenuation);

                        // Each optional threshold is written only when configured; a missing one
                        // leaves its property unset instead of writing an empty threshold.
                        var thresholdValue = thrConfig.SpanOrl;
                        if (thresholdValue != null)
                        {
                            var spanOrlThreshold = new Cidm.Threshold();
                            spanOrlThreshold.Applicable = thresholdValue.Applicable;
                            spanOrlThreshold.Fail = new Orl(thresholdValue.Fail).ToString(otdrFormatter.Orl);
                            wavelengthAndThresholds.LinkOrl = spanOrlThreshold;
                        }

                        thresholdValue = thrConfig.MaximumSpanLoss;
                        if (thresholdValue != null)
                        {
                            var maximumSpanLossThreshold = new Cidm.Threshold();
                            maximumSpanLossThreshold.Applicable = thresholdValue.Applicable;
                            maximumSpanLossThreshold.Fail = new Loss(thresholdValue.Fail).ToString(otdrFormatter.Loss);
                            wavelengthAndThresholds.MaximumLinkLoss = maximumSpanLossThreshold;
                        }

                        thresholdValue = thrConfig.MinimumSpanLoss;
                        if (thresholdValue != null)
                        {
                            var minimumSpanLossThreshold = new Cidm.Threshold();
                            minimumSpanLossThreshold.Applicable = thresholdValue.Applicable;
                            minimumSpanLossThreshold.Fail = new Loss(thresholdValue.Fail).ToString(otdrFormatter.Loss);
                            wavelengthAndThresholds.MinimumLinkLoss = minimumSpanLossThreshold;
                        }
                    }

                    jsonData.LinkThresholds = linkThresholds;
                }

                // Otdr Measurements
                jsonData.Measurement = this.ToOtdrMeasurement(measurement, otdrBidir, macroBendingEventCollection, rftsFiberFaultCollection, rftsCharacterizationEventCollection, rftsEventCollection, rftsCurrentTraceDataCollection, rftsReferenceTraceDataCollection, otdrFormatter);
            }
            finally
            {
                // Restores in reverse order of change. It runs even when conversion throws, so the
                // thread does not keep the JSON culture or formatter afterwards; in thread mode
                // the values were never changed.
                OtdrFormatter.CurrentFormatter = precedentFormatter;
                Thread.CurrentThread.CurrentCulture = currentCulture;
                Thread.CurrentThread.CurrentUICulture = currentUiCulture;
            }

            return jsonData;
        }

        /// <summary>
        /// Passes the same culture for both culture arguments and switches distances to kilometres
        /// for JSON output.
        /// </summary>
        internal static OtdrFormatter CreateOtdrFormatter(CultureInfo cultureInfo)
        {
            var jsonFormatter = new OtdrFormatter(cultureInfo, cultureInfo, true);
            jsonFormatter.DistanceUnit = Unit.km;
            return jsonFormatter;
        }

        /// <summary>
        /// Manages the DWDM wavelength
        /// </summary>
        public static double GetWavelengthToDWDM(SinglePulseTrace trace)
        {
            // ExactWavelength is used only for DWDM traces; every other trace type yields its
            // nominal Wavelength.
            if (trace.TraceType == OtdrTraceType.Dwdm)
            {
                return trace.ExactWavelength;
            }
            else
            {
                return trace.Wavelength;
            }
        }

        /// <summary>
        /// gets the format wavelength to DWDM.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="otdrFormatter">The otdr formatter.</param>
        /// <param name="wavelength">the wavelength.</param>
        /// <returns>wavelength as a string</returns>
        public static string GetFormatWavelengthToDWDM(OtdrTraceType type, OtdrFormatter otdrFormatter, double wavelength)
        {
            // DWDM wavelengths use Wavelength.ToString with the "N" format and the formatter's
            // wavelength settings; other types use the formatter's FormatWavelength.
            if (type == OtdrTraceType.Dwdm)
            {
                var wavelengthDwdm = new Wavelength(wavelength);
                return wavelengthDwdm.ToString("N", otdrFormatter.Wavelength);
            }
            else
            {
                return otdrFormatter.FormatWavelength(wavelength);
            }
        }

        /// <summary>
        /// To the otdr measurement.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <param name="otdrBidirs">The otdr bidirectionnal collection.</param>
        /// <param name="macroBendingEventCollection">The macro bending event collection.</param>
        /// <param name="rftsFiberFaultCollection">The RFTS fiber fault collection.</param>
        /// <param name="rftsCharacterizationEventCollection">The RFTS characterization event collection.</param>
        /// <param name="rftsEventCollection">The RFTS event collection.</param>
        /// <param name="rftsCurrentTraceDataCollection">The RFTS current trace data collection.</param>
        /// <param name="rftsReferenceTraceDataCollection">The RFTS reference trace data collection.</param>
        /// <param name="otdrFormatter">The otdr formatter.</param>
        public OtdrMeasurements ToOtdrMeasurement(SinglePulseTraceCollection measurements, BidirectionalTraceCollection otdrBidirs, MacroBendingEventCollection macroBendingEventCollection, RftsFiberFaultCollection rftsFiberFaultCollection, RftsCharacterizationEventCollection rftsCharacterizationEventCollection, RftsEventCollection rftsEventCollection, RftsTraceDataCollection rftsCurrentTraceDataCollection, RftsTraceDataCollection rftsReferenceTraceDataCollection, OtdrFormatter otdrFormatter)
        {
            // Instance wrapper over the static builder; the nine-argument static overload disables
            // decimation, so full raw samples are embedded.
            return ToOtdrMeasurements(measurements, otdrBidirs, macroBendingEventCollection, rftsFiberFaultCollection, rftsCharacterizationEventCollection, rftsEventCollection, rftsCurrentTraceDataCollection, rftsReferenceTraceDataCollection, otdrFormatter);
        }

        public static OtdrMeasurements ToOtdrMeasurements(SinglePulseTraceCollection measurements, BidirectionalTraceCollection otdrBidirs, MacroBendingEventCollection macroBendingEventCollection, RftsFiberFaultCollection rftsFiberFaultCollection, RftsCharacterizationEventCollection rftsCharacterizationEventCollection, RftsEventCollection rftsEventCollection, RftsTraceDataCollection rftsCurrentTraceDataCollection, RftsTraceDataCollection rftsReferenceTraceDataCollection, OtdrFormatter otdrFormatter)
        {
            // Passes 0 points for decimation, which keeps the raw sample array as is.
            return ToOtdrMeasurements(measurements, otdrBidirs, macroBendingEventCollection, rftsFiberFaultCollection, rftsCharacterizationEventCollection, rftsEventCollection, rftsCurrentTraceDataCollection, rftsReferenceTraceDataCollection, otdrFormatter, 0);
        }

        /// <summary>
        /// To the otdr measurement.
        /// </summary>
        /// <param name="measurements">The measurements.</param>
        /// <param name="otdrBidirs">The otdr bidirectional collection.</param>
        /// <param name="macroBendingEventCollection">The macro bending event collection.</param>
        /// <param name="rftsFiberFaultCollection">The RFTS fiber fault collection.</param>
        /// <param name="rftsCharacterizationEventCollection">The RFTS characterization event collection.</param>
        /// <param name="rftsEventCollection">The RFTS event collection.</param>
        /// <param name="rftsCurrentTraceDataCollection">The RFTS current trace data collection.</param>
        /// <param name="rftsReferenceTraceDataCollection">The RFTS reference trace data collection.</param>
        /// <param name="otdrFormatter">The otdr formatter.</param>
        public static OtdrMeasurements ToOtdrMeasurements(SinglePulseTraceCollection measurements, BidirectionalTraceCollection otdrBidirs, MacroBendingEventCollection macroBendingEventCollection, RftsFiberFaultCollection rftsFiberFaultCollection, RftsCharacterizationEventCollection rftsCharacterizationEventCollection, RftsEventCollection rftsEventCollection, RftsTraceDataCollection rftsCurrentTraceDataCollection, RftsTraceDataCollection rftsReferenceTraceDataCollection, OtdrFormatter otdrFormatter, int nbPointsForDecimation)
        {
            var otdrMeasurements = new List<OtdrMeasurement>();
            // The lowest and highest nominal wavelengths across all traces; they label every
            // detected macrobend below. With an empty collection no loop runs and the result has
            // an empty Measurements array.
            double minWavelength = double.MaxValue;
            double maxWavelength = double.MinValue;
            foreach (var trace in measurements)
            {
                if (trace.Wavelength < minWavelength)
                {
                    minWavelength = trace.Wavelength;
                }

                if (trace.Wavelength > maxWavelength)
                {
                    maxWavelength = trace.Wavelength;
                }
            }

            foreach (var trace in measurements)
            {
                var otdrMeasurement = new OtdrMeasurement();

                // Built only when the trace has thresholds; while it is null, every verdict below
                // falls back to Incomplete, which maps to Unknown.
                ThresholdsValidator mostPrecisedThresholdValidator = null;
                var thresholdsForValidator = new BasicThresholdCollection();
                if (trace.Thresholds != null)
                {
                    thresholdsForValidator.Add(trace.Thresholds);
                    mostPrecisedThresholdValidator = new ThresholdsValidator(thresholdsForValidator, trace.Wavelength, trace);
                }

                // Wavelength
                otdrMeasurement.Wavelength = GetFormatWavelengthToDWDM(trace.TraceType, otdrFormatter, GetWavelengthToDWDM(trace));

                // Test Date Time
                otdrMeasurement.TestDateTime = trace.DateTime;

                // Test Duration
                otdrMeasurement.TestDuration = trace.Duration;

                // Parameters
                otdrMeasurement.Parameters.Duration = trace.Duration;
                otdrMeasurement.Parameters.Frequency = otdrFormatter.FormatFrequency(trace.ExactFrequency);
                otdrMeasurement.Parameters.HighResolution = trace.HighResolution;
                otdrMeasurement.Parameters.LaunchFiberLength = GetLaunchFiberLength(trace, otdrFormatter);
                otdrMeasurement.Parameters.ReceiveFiberLength = GetReceiveFiberLength(trace, otdrFormatter);
                otdrMeasurement.Parameters.LoopLength = otdrFormatter.FormatDistance(trace.LoopLength);
                // The pulse is scaled by 1e9 and rounded to a whole number with the thread's
                // culture, so 1e-8 becomes "10".
                otdrMeasurement.Parameters.Pulse = (trace.Pulse * 1e9).ToString("F0");
                otdrMeasurement.Parameters.ItuChannel = trace.ChannelName;
                otdrMeasurement.Parameters.Range = otdrFormatter.FormatDistance(trace.Range);

                // Fiber informations
                if (otdrBidirs != null && otdrBidirs[0] != null)
                {
                    // In bidirectional mode each trace gets direction Bidir, and its fiber type
                    // comes from the first bidirectional trace's A-to-B trace when that exists,
                    // matching the top-level block.
                    if (otdrBidirs[0].TraceAB != null)
                    {
                        otdrMeasurement.FiberInformation.FiberType = otdrBidirs[0].TraceAB.FiberInformation.Type;
                    }

                    otdrMeasurement.FiberInformation.LocationDirection = LocationDirection.Bidir;
                }
                else
                {
                    // Fiber type
                    Kernos.Optical.FiberInformation fiberInfo = trace.TestMetadata.FiberInformation;
                    // Same direction mapping as the top-level block, but read from each trace's
                    // own metadata.
                    if (fiberInfo != null)
                    {
                        otdrMeasurement.FiberInformation.FiberType = fiberInfo.Type;

                        switch (fiberInfo.LocationsDirection)
                        {
                            case LocationsDirection.AToB:
                                otdrMeasurement.FiberInformation.LocationDirection = LocationDirection.AB;
                                break;
                            case LocationsDirection.BToA:
                                otdrMeasurement.FiberInformation.LocationDirection = LocationDirection.BA;
                                break;
                            default:
                                otdrMeasurement.FiberInformation.LocationDirection = LocationDirection.AB;
                                break;
                        }
                    }
                    else
                    {
                        otdrMeasurement.FiberInformation.LocationDirection = LocationDirection.Unknown;
                    }
                }

                // Settings
                otdrMeasurement.Settings.CouplerDetection = trace.EventDetectionThresholds.CouplerDetection != CouplerDetectionType.Ignore;
                otdrMeasurement.Settings.IncludeSpanEnd = trace.IncludeSpanEnd;
                otdrMeasurement.Settings.IncludeSpanStart = trace.IncludeSpanStart;
                // Splitter detection is copied as is, whereas coupler detection on the line above
                // is reduced to a boolean that is true for any mode other than Ignore.
                otdrMeasurement.Settings.SplitterDetection = trace.EventDetectionThresholds.SplitterDetection;

                // Detection Thresholds
                otdrMeasurement.Settings.DetectionThresholds.EndOfFiber = otdrFormatter.FormatEndOfFiber(trace.EventDetectionThresholds.EndOfFiber, false, false);
                otdrMeasurement.Settings.DetectionThresholds.Reflectance = otdrFormatter.FormatReflectance(trace.EventDetectionThresholds.Reflectance, false, false);
                // The end-of-fiber, reflectance and loss thresholds are passed through the
                // formatter with both extra flags false; the reflective end-of-fiber setting is
                // copied unformatted.
                otdrMeasurement.Settings.DetectionThresholds.ReflectiveEndOfFiber = trace.ReflectiveEndOfFiber;
                otdrMeasurement.Settings.DetectionThresholds.SpliceLoss = otdrFormatter.FormatLoss(trace.EventDetectionThresholds.SpliceLoss, false, false);
                otdrMeasurement.Settings.DetectionThresholds.Splitter = otdrFormatter.FormatLoss(trace.EventDetectionThresholds.SplitterDetectionThreshold, false, false);

                // Fiber Characteristics
                if (trace.PhysicalFiberCharacteristics != null && trace.PhysicalFiberCharacteristics.Count > 0)
                {
                    // Only the first physical fiber characteristic is reported, even when the
                    // trace has several.
                    otdrMeasurement.Settings.FiberCharacteristics.FiberCoreSize = otdrFormatter.FormatFiberCode(trace.PhysicalFiberCharacteristics[0].FiberCode);
                    otdrMeasurement.Settings.FiberCharacteristics.HelixFactor = otdrFormatter.FormatHelixFactor(trace.PhysicalFiberCharacteristics[0].HelixFactor);
                    otdrMeasurement.Settings.FiberCharacteristics.Ior = otdrFormatter.FormatIor(trace.PhysicalFiberCharacteristics[0].Ior);
                    otdrMeasurement.Settings.FiberCharacteristics.Rbs = otdrFormatter.FormatRbs(trace.PhysicalFiberCharacteristics[0].Rbs);
                }

                // Results
                otdrMeasurement.Results.AveragedLoss = otdrFormatter.FormatAverageLoss((trace.AverageEventLoss));
                otdrMeasurement.Results.AverageSpliceLoss = otdrFormatter.FormatAverageLoss(trace.AverageSpliceLoss);

                // if it's not built by file
                if (trace.InjectionLevel == 0.0)
                {
                    // An injection level of exactly 0.0 is treated as not measured, so the
                    // expected level is written instead; any nonzero value, including a negative
                    // one, is kept.
                    otdrMeasurement.Results.InjectionLevel = otdrFormatter.FormatInjectionLevel(GetExpectedInjectionLevel(trace));
                }
                else
                {
                    otdrMeasurement.Results.InjectionLevel = otdrFormatter.FormatInjectionLevel(trace.InjectionLevel);
                }

                // The bounds are always derived from the expected level, never the measured one:
                // an expected level of 10.5 gives a minimum of 8.0 and a maximum of 11.0.
                otdrMeasurement.Results.InjectionLevelMin = otdrFormatter.FormatInjectionLevel(GetMinimumExpectedInjectionLevel(trace));
                otdrMeasurement.Results.InjectionLevelMax = otdrFormatter.FormatInjectionLevel(GetMaximumExpectedInjectionLevel(trace));
                otdrMeasurement.Results.Length = otdrFormatter.FormatDistance(trace.SpansLength);

                if (mostPrecisedThresholdValidator != null)
                {
                    // The per-trace length verdict uses this trace's own span length, unlike the
                    // link-level verdict, which uses the longest.
                    var spanLenthValidationResult = mostPrecisedThresholdValidator.ValidateSpanLength(trace.SpansLength);
                    otdrMeasurement.Results.LengthVerdict = ToVerdict(spanLenthValidationResult);
                }
                else
                {
                    otdrMeasurement.Results.LengthVerdict = ToVerdict(MeasureState.Incomplete);
                }

                otdrMeasurement.Results.LivePowerValue = otdrFormatter.FormatPowerAbsolute(Ralsanex.Kernos.Convert.ToUnit(trace.LiveFiberPower, Unit.W, Unit.W), trace.LiveFiberPowerAccuracy, true, false);
                otdrMeasurement.Results.MaximumSpliceLoss = otdrFormatter.FormatInjectionLevel((trace.MaximumSpliceLoss));

                // Events
                double cummulativeLoss = 0.0;
                // cummulativeLoss is the running total shared by reference with AddCumulativeLoss.
                // cumulativeLossAfterFs holds that total just after the latest fiber section.
                // previousFiberSection is the latest section seen and stays set for later physical
                // events until another section replaces it.
                double cumulativeLossAfterFs = 0.0;
                FiberSection previousFiberSection = null;
                foreach (Otdr.Event evt in trace.EventTable)
                {
                    // Only PhysicalEvent and FiberSection entries are handled; any other Event
                    // subtype is skipped without touching the running loss.
                    var physicalEvent = evt as PhysicalEvent;
                    var fiberSection = evt as FiberSection;

                    var jsonEvent = new Event();
                    if (physicalEvent != null)
                    {
                        jsonEvent.Comment = physicalEvent.Comment;

                        // The loss is accumulated before it is written, so CumulLoss includes this
                        // event's own loss; outside the span the helper returns NaN and leaves the
                        // running total unchanged.
                        jsonEvent.CumulLoss = otdrFormatter.FormatLoss(AddCumulativeLoss(ref cummulativeLoss, physicalEvent, trace.EventTable, trace.IncludeSpanStart, trace.IncludeSpanEnd));
                        // The 1-based number among the counted physical events; the same number is
                        // later used to link RFTS faults to this entry.
                        jsonEvent.EventNumber = GetEventNumber(trace, physicalEvent);
                        jsonEvent.Loss = otdrFormatter.FormatLoss(physicalEvent.Loss);

                        if (mostPrecisedThresholdValidator != null)
                        {
                            // The event and loss verdicts come from separate validator calls;
                            // without thresholds both are Incomplete, which maps to Unknown.
                            jsonEvent.EventVerdict = ToVerdict(mostPrecisedThresholdValidator.ValidatePhysicalEvent(physicalEvent).State);
                            jsonEvent.LossVerdict = ToVerdict(mostPrecisedThresholdValidator.ValidateLoss(physicalEvent));
                        }
                        else
                        {
                            jsonEvent.EventVerdict = ToVerdict(MeasureState.Incomplete);
                            jsonEvent.LossVerdict = ToVerdict(MeasureState.Incomplete);
                        }

                        jsonEvent.Markers.PositionMarker_A = otdrFormatter.FormatDistance(physicalEvent.CursorA, false);
                        jsonEvent.Markers.PositionMarker_a = otdrFormatter.FormatDistance(physicalEvent.SubCursorA, false);
                        jsonEvent.Markers.PositionMarker_B = otdrFormatter.FormatDistance(physicalEvent.CursorB, false);
                        jsonEvent.Markers.PositionMarker_b = otdrFormatter.FormatDistance(physicalEvent.SubCursorB, false);
                        // Formatted with InvariantCulture regardless of useThreadFormatter.
                        jsonEvent.Modified = physicalEvent.Changed.ToString(CultureInfo.InvariantCulture);
                        jsonEvent.Position = otdrFormatter.FormatDistance(physicalEvent.Position);

                        // Describes the section between the previous physical event and this one:
                        // its attenuation, length and loss, plus the running loss at its end, with
                        // verdicts when thresholds exist.
                        if (previousFiberSection != null)
                        {
                            jsonEvent.PreviousFiberSection.Attenuation = otdrFormatter.FormatAttenuation(previousFiberSection.Attenuation);
                            jsonEvent.PreviousFiberSection.CumulLoss = otdrFormatter.FormatLoss(cumulativeLossAfterFs);

                            if (mostPrecisedThresholdValidator != null)
                            {
                                jsonEvent.PreviousFiberSection.AttenuationVerdict = ToVerdict(mostPrecisedThresholdValidator.ValidateAttenuation(previousFiberSection.Attenuation));
                                jsonEvent.PreviousFiberSection.FiberSectionVerdict = ToVerdict(mostPrecisedThresholdValidator.ValidateFiberSection(previousFiberSection).State);
                            }
                            else
                            {
                                jsonEvent.PreviousFiberSection.AttenuationVerdict = ToVerdict(MeasureState.Incomplete);
                                jsonEvent.PreviousFiberSection.FiberSectionVerdict = ToVerdict(MeasureState.Incomplete);
                            }

                            jsonEvent.PreviousFiberSection.Length = otdrFormatter.FormatDistance(previousFiberSection.Length);
                            jsonEvent.PreviousFiberSection.Loss = otdrFormatter.FormatLoss(previousFiberSection.Loss);
                            jsonEvent.PreviousFiberSection.Markers.PositionMarker_A = otdrFormatter.FormatDistance(physicalEvent.CursorA, false);
                            jsonEvent.PreviousFiberSection.Markers.PositionMarker_a = otdrFormatter.FormatDistance(physicalEvent.SubCursorA, false);
                            jsonEvent.PreviousFiberSection.Markers.PositionMarker_B = otdrFormatter.FormatDistance(physicalEvent.CursorB, false);
                            jsonEvent.PreviousFiberSection.Markers.PositionMarker_b = otdrFormatter.FormatDistance(physicalEvent.SubCursorB, false);
                        }
                        else
                        {
                            // Physical events met before any fiber section get no previous-section
                            // block.
                            jsonEvent.PreviousFiberSection = null;
                        }

                        // Reflective events report their own reflectance, passed to the formatter
                        // together with whether their Saturated status bit is set.
                        if (physicalEvent.Type == EventType.Reflection)
                        {
                            jsonEvent.Reflectance = otdrFormatter.FormatReflectance(physicalEvent.Reflectance, (physicalEvent.Status & EventStatus.Saturated) == EventStatus.Saturated);
                            if (mostPrecisedThresholdValidator != null)
                            {
                                jsonEvent.ReflectanceVerdict = ToVerdict(mostPrecisedThresholdValidator.ValidatePhysicalEvent(physicalEvent).Reflectance);
                            }
                            else
                            {
                                jsonEvent.ReflectanceVerdict = ToVerdict(MeasureState.Incomplete);
                            }
                        }
                        else if (physicalEvent.Type == EventType.NegativeSplice || physicalEvent.Type == EventType.PositiveSplice)
                        {
                            // For splices, reflectance is the highest non-NaN sub-event
                            // reflectance, and that sub-event provides the saturation flag and the
                            // verdict. Example: sub-events at -50, NaN and -40 give -40 from the
                            // third. On equal maxima the later sub-event wins, because the
                            // equality test reassigns it.
                            if (physicalEvent.SubEvents.Count > 0)
                            {
                                var reflectance = double.MinValue;
                                Otdr.SubEvent reflectiveSubEvent = null;
                                foreach (var subEvent in physicalEvent.SubEvents)
                                {
                                    // double.Equals treats NaN as equal to NaN, so this check does
                                    // skip NaN values, which the == operator would not.
                                    if (!subEvent.Reflectance.Equals(double.NaN))
                                    {
                                        reflectance = Math.Max(reflectance, subEvent.Reflectance);
                                        if (reflectance.Equals(subEvent.Reflectance))
                                        {
                                            reflectiveSubEvent = subEvent;
                                        }
                                    }
                                }

                                // When every sub-event is NaN, the MinValue start value is
                                // untouched and no reflectance or reflectance verdict is written.
                                if (reflectiveSubEvent != null && reflectance.CompareTo(double.MinValue) > 0)
                                {
                                    jsonEvent.Reflectance = otdrFormatter.FormatReflectance(reflectance, (reflectiveSubEvent.Status & EventStatus.Saturated) == EventStatus.Saturated);

                                    if (mostPrecisedThresholdValidator != null)
                                    {
                                        jsonEvent.ReflectanceVerdict = ToVerdict(mostPrecisedThresholdValidator.ValidateSubEvent(physicalEvent, reflectiveSubEvent).Reflectance);
                                    }
                                    else
                                    {
                                        jsonEvent.ReflectanceVerdict = ToVerdict(MeasureState.Incomplete);
                                    }
                                }
                            }
                        }

                        // Status and TypeCode are the enums' ToString names, while Type is the
                        // readable label from GetEventTypePhysical.
                        jsonEvent.Status = physicalEvent.Status.ToString();
                        jsonEvent.Type = GetEventTypePhysical(physicalEvent);
                        jsonEvent.TypeCode = physicalEvent.Type.ToString();

                        // Sub-events are copied in order with their own loss, position,
                        // reflectance and label; their reflectance formatting passes an extra
                        // false flag that the event's own formatting does not.
                        foreach (var subEvent in physicalEvent.SubEvents)
                        {
                            var jsonSubEvent = new SubEvent();
                            jsonSubEvent.Loss = otdrFormatter.FormatLoss(subEvent.Loss);
                            jsonSubEvent.Position = otdrFormatter.FormatDistance(subEvent.Position);
                            jsonSubEvent.Reflectance = otdrFormatter.FormatReflectance(subEvent.Reflectance, (subEvent.Status & EventStatus.Saturated) == EventStatus.Saturated, false);
                            jsonSubEvent.Status = subEvent.Status.ToString();
                            jsonSubEvent.Type = GetEventTypePhysical(subEvent);
                            jsonSubEvent.TypeCode = subEvent.Type.ToString();

                            jsonEvent.SubEvents.Add(jsonSubEvent);
                        }

                        otdrMeasurement.Events.Add(jsonEvent);
                    }
                    else if (fiberSection != null)
                    {
                        // Sections only update the running loss and become the previous section
                        // for the next physical event; they are not written as events of their
                        // own.
                        cumulativeLossAfterFs = AddCumulativeLoss(ref cummulativeLoss, fiberSection, trace.EventTable, trace.IncludeSpanStart, trace.IncludeSpanEnd);
                        previousFiberSection = fiberSection;
                    }
                }

                // Must run after the event loop, because it marks entries that have already been
                // added to otdrMeasurement.Events.
                AssingRftsFaults(rftsFiberFaultCollection, trace, otdrMeasurement);

                if (trace.Thresholds != null)
                {
                    // Each event threshold is copied when configured, and a missing one is written
                    // as not applicable with an empty fail string. When the trace has no
                    // thresholds at all, this block is left as constructed.
                    if (trace.Thresholds.ConnectorLoss != null)
                    {
                        otdrMeasurement.EventThresholds.ConnectorLoss.Applicable = trace.Thresholds.ConnectorLoss.Applicable;
                        otdrMeasurement.EventThresholds.ConnectorLoss.Fail = otdrFormatter.FormatLoss(trace.Thresholds.ConnectorLoss.Fail);
                    }
                    else
                    {
                        otdrMeasurement.EventThresholds.ConnectorLoss.Applicable = false;
                        otdrMeasurement.EventThresholds.ConnectorLoss.Fail = string.Empty;
                    }

                    if (trace.Thresholds.Reflectance != null)
                    {
                        otdrMeasurement.EventThresholds.ConnectorReflectance.Applicable = trace.Thresholds.Reflectance.Applicable;
                        otdrMeasurement.EventThresholds.ConnectorReflectance.Fail = otdrFormatter.FormatReflectance(trace.Thresholds.Reflectance.Fail, false, false);
                    }
                    else
                    {
                        otdrMeasurement.EventThresholds.ConnectorReflectance.Applicable = false;
                        otdrMeasurement.EventThresholds.ConnectorReflectance.Fail = string.Empty;
                    }

                    if (trace.Thresholds.FiberSectionAttenuation != null)
                    {
                        otdrMeasurement.EventThresholds.FiberSectionAttenuation.Applicable = trace.Thresholds.FiberSectionAttenuation.Applicable;
                        otdrMeasurement.EventThresholds.FiberSectionAttenuation.Fail = otdrFormatter.FormatAttenuation(trace.Thresholds.FiberSectionAttenuation.Fail);
                    }
                    else
                    {
                        otdrMeasurement.EventThresholds.FiberSectionAttenuation.Applicable = false;
                        otdrMeasurement.EventThresholds.FiberSectionAttenuation.Fail = string.Empty;
                    }

                    if (trace.Thresholds.MinimumSpanLength != null)
                    {
                        otdrMeasurement.EventThresholds.MinimumLinkLength.Applicable = trace.Thresholds.MinimumSpanLength.Applicable;
                        otdrMeasurement.EventThresholds.MinimumLinkLength.Fail = otdrFormatter.FormatDistance(trace.Thresholds.MinimumSpanLength.Fail);
                    }
                    else
                    {
                        otdrMeasurement.EventThresholds.MinimumLinkLength.Applicable = false;
                        otdrMeasurement.EventThresholds.MinimumLinkLength.Fail = string.Empty;
                    }

                    if (trace.Thresholds.SpliceLoss != null)
                    {
                        otdrMeasurement.EventThresholds.SpliceLoss.Applicable = trace.Thresholds.SpliceLoss.Applicable;
                        otdrMeasurement.EventThresholds.SpliceLoss.Fail = otdrFormatter.FormatLoss(trace.Thresholds.SpliceLoss.Fail);
                    }
                    else
                    {
                        otdrMeasurement.EventThresholds.SpliceLoss.Applicable = false;
                        otdrMeasurement.EventThresholds.SpliceLoss.Fail = string.Empty;
                    }

                    const int twoSplits = 2;
                    // Splitter loss comes only from the splitter type registered for ratio 2;
                    // entries for other ratios are not exported.
                    if (trace.Thresholds.SplitterTypes.FindByRatio(twoSplits) != null)
                    {
                        otdrMeasurement.EventThresholds.SplitterLoss.Applicable = trace.Thresholds.SplitterTypes.FindByRatio(twoSplits).Loss.Applicable;
                        otdrMeasurement.EventThresholds.SplitterLoss.Fail = otdrFormatter.FormatLoss(trace.Thresholds.SplitterTypes.FindByRatio(twoSplits).Loss.Fail, false, false);
                    }
                    else
                    {
                        otdrMeasurement.EventThresholds.SplitterLoss.Applicable = false;
                        otdrMeasurement.EventThresholds.SplitterLoss.Fail = string.Empty;
                    }
                }

                // Each detection threshold keeps its own wavelength pair, unlike the detected
                // macrobends below.
                foreach (var macrobendDetectionThreshold in trace.EventDetectionThresholds.MacrobendDetectionThresholds)
                {
                    var macroBendThreshold = new MacrobendThreshold();
                    macroBendThreshold.DeltaLoss = otdrFormatter.FormatLoss(macrobendDetectionThreshold.Threshold);
                    macroBendThreshold.Wavelengths = new[]
						{
							otdrFormatter.FormatWavelength(macrobendDetectionThreshold.FirstWavelength),
							otdrFormatter.FormatWavelength(macrobendDetectionThreshold.SecondWavelength)
						};
                    otdrMeasurement.MacrobendThreshold.Add(macroBendThreshold);
                }

                // The same macrobend collection is attached to every trace, each entry labelled
                // with the overall minimum and maximum wavelengths; traces at 1310, 1550 and 1625
                // give 1310 and 1625.
                if (macroBendingEventCollection != null)
                {
                    foreach (var macroBendingEvent in macroBendingEventCollection)
                    {
                        var macrobend = new Macrobend();
                        macrobend.Position = otdrFormatter.FormatDistance(macroBendingEvent.Position);
                        macrobend.DeltaLoss = otdrFormatter.FormatLoss(macroBendingEvent.Loss);
                        macrobend.Wavelengths = new[]
							{
								otdrFormatter.FormatWavelength(minWavelength),
								otdrFormatter.FormatWavelength(maxWavelength)
							};
                        otdrMeasurement.Macrobends.Add(macrobend);
                    }
                }

                // Data Points
                otdrMeasurement.DataPoints.SpanStartDistance = GetSpanStartDistance(trace, otdrFormatter);

                // Position of sample 0, written with four decimals under InvariantCulture
                // regardless of thread mode, as are NumberOfPoints and Resolution below.
                var firstPointPosition = trace.ConvertSampleIndexToPosition(0);
                otdrMeasurement.DataPoints.FirstPointPosition = firstPointPosition.ToString("N4", CultureInfo.InvariantCulture);

                otdrMeasurement.DataPoints.NumberOfPoints = trace.NumberOfSamples.ToString(CultureInfo.InvariantCulture);

                // The resolution is the distance covered by one sampling period, converted through
                // the first fiber's characteristics.
                var resolution = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(trace.SamplingPeriod);
                otdrMeasurement.DataPoints.Resolution = resolution.ToString("N4", CultureInfo.InvariantCulture);

                // Recorded before decimation, which may overwrite Resolution with a coarser value.
                otdrMeasurement.KeepOriginalResolution(otdrMeasurement.DataPoints.Resolution);

                var samples = trace.RawSamples;
                if (samples != null)
                {
                    // With a positive point budget the samples are averaged down and the
                    // resolution scales with the step, so 0.25 per sample at step 3 becomes 0.75.
                    if (nbPointsForDecimation > 0)
                    {
                        int stepSize;
                        var decimatedSamples = Decimate(samples, nbPointsForDecimation, out stepSize);
                        // Two bytes per ushort sample, copied raw in the machine's byte order, so
                        // 1000 samples become 2000 bytes.
                        var points = new byte[decimatedSamples.Length * sizeof(ushort) / sizeof(byte)];
                        Buffer.BlockCopy(decimatedSamples, 0, points, 0, points.Length);
                        otdrMeasurement.DataPoints.Points = points;

                        var otdrCm = trace.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(trace.SamplingPeriod) * stepSize;
                        otdrMeasurement.DataPoints.Resolution = otdrCm.ToString("N4", CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        var points = new byte[samples.Length * sizeof(ushort) / sizeof(byte)];
                        Buffer.BlockCopy(samples, 0, points, 0, points.Length);
                        otdrMeasurement.DataPoints.Points = points;
                    }
                }

                // RFTS Extraction
                otdrMeasurement.RftsFiberFaults = rftsFiberFaultCollection;
                // The same RFTS collection instances are referenced by every trace's measurement;
                // nothing is filtered per trace.
                otdrMeasurement.RftsCharacterizationEvents = rftsCharacterizationEventCollection;
                otdrMeasurement.RftsEvents = rftsEventCollection;
                otdrMeasurement.RftsCurrentTraceData = rftsCurrentTraceDataCollection;
                otdrMeasurement.RftsReferenceTraceData = rftsReferenceTraceDataCollection;

                // Live fiber power
                otdrMeasurement.LiveFiberPower = new Power(trace.LiveFiberPower, trace.LiveFiberPowerAccuracy).ToString(otdrFormatter.Loss);

                otdrMeasurements.Add(otdrMeasurement);
            }

            var allOtdrMeasurements = new OtdrMeasurements();
            // One entry per input trace, in trace order.
            allOtdrMeasurements.Measurements = otdrMeasurements.ToArray();

            return allOtdrMeasurements;
        }

        #endregion // Public Methods

        /// <summary>
        /// Matches each RFTS fault to the nearest physical event in its position window, then flags
        /// the JSON events with that number. All four strings must parse with the thread's culture,
        /// and any failure leaves the fault's EventNumber as it was. Because every trace receives
        /// the same collection, a later trace can overwrite an EventNumber set for an earlier one.
        /// </summary>
        private static void AssingRftsFaults(RftsFiberFaultCollection rftsFiberFaultCollection, SinglePulseTrace measurement, OtdrMeasurement otdrMeasurement)
        {
            if (rftsFiberFaultCollection != null)
            {
                foreach (var rftsFiberFault in rftsFiberFaultCollection)
                {
                    double rftsPosition, rftsLoss;
                    bool success = false;
                    double temp1, temp2;
                    // Each parse runs only if the previous one succeeded; the NaN assignments in
                    // the else branches satisfy definite assignment for the out variables that
                    // were not reached.
                    success = double.TryParse(rftsFiberFault.PositionMin, out temp1);
                    if (success)
                        success = double.TryParse(rftsFiberFault.Position, out rftsPosition);
                    else
                        rftsPosition = double.NaN;
                    if (success)
                        success = double.TryParse(rftsFiberFault.PositionMax, out temp2);
                    else
                        temp2 = double.NaN;
                    if (success)
                        success = double.TryParse(rftsFiberFault.ObservedValue, out rftsLoss);
                    else
                        rftsLoss = double.NaN;
                    if (success)
                    {
                        // The window is inclusive at both ends: a minimum of 100 and a maximum of
                        // 200 keep events at exactly 100 and 200.
                        var measurementEvents = GetEventsInFaultRange(measurement.EventTable, temp1, temp2);
                        // Sorts by squared distance from the fault position, nearest first; for a
                        // fault at 150 with events at 120 and 170, the event at 170 comes first.
                        measurementEvents.Sort((a, b) =>
                        {
                            var product1 = Math.Pow(a.Position - rftsPosition, 2) + Math.Pow(a.Position - rftsPosition, 2);
                            var product2 = Math.Pow(b.Position - rftsPosition, 2) + Math.Pow(b.Position - rftsPosition, 2);
                            return product1.CompareTo(product2);
                        });

                        if (measurementEvents.Count > 0)
                        {
                            rftsFiberFault.EventNumber = GetEventNumber(measurement, measurementEvents[0]);
                        }
                    }

                }

                // This second pass links by string equality of event numbers, so a fault's number
                // marks every JSON event that carries it.
                foreach (var rftsFiberFault in rftsFiberFaultCollection)
                {
                    foreach (var evt in otdrMeasurement.Events)
                    {
                        if (evt.EventNumber == rftsFiberFault.EventNumber)
                        {
                            evt.RftsStatus = "FiberFault";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps, in table order, the physical events whose position lies within the inclusive
        /// range; other Event subtypes are ignored.
        /// </summary>
        private static List<PhysicalEvent> GetEventsInFaultRange(Otdr.EventCollection otdrEvents, double positionMin, double positionMax)
        {
            var cableFaultList = new List<PhysicalEvent>();

            foreach (Otdr.Event evt in otdrEvents)
            {
                var physicalEvent = evt as PhysicalEvent;

                if (physicalEvent != null && physicalEvent.Position >= positionMin && physicalEvent.Position <= positionMax)
                {
                    cableFaultList.Add(physicalEvent);
                }
            }

            return cableFaultList;
        }

        public static double GetMinimumExpectedInjectionLevel(SinglePulseTrace trace)
        {
            // it's a min : injection level - 2.5
            return GetExpectedInjectionLevel(trace) - UnderInjectionMax;
        }

        public static double GetMaximumExpectedInjectionLevel(SinglePulseTrace trace)
        {
            // it's a max : injection level + 0.5
            return GetExpectedInjectionLevel(trace) + OverInjectionMax;
        }

        /// <summary>
        /// Starts from ExpectedInjection, shifts it by half the RBS difference between the first
        /// fiber and the module's internal fiber, and adds a correction for Fiber65. Example:
        /// ExpectedInjection 10, fiber RBS -80 and internal RBS -81 give 10 + 0.5 = 10.5. Without
        /// fiber characteristics the difference is zero and the code stays Fiber50, so the result
        /// is ExpectedInjection.
        /// </summary>
        private static double GetExpectedInjectionLevel(SinglePulseTrace trace)
        {
            var firstFiberRbs = trace.RbsInternalModuleFiber;
            var firstFiberCode = FiberCode.Fiber50;
            if (trace.PhysicalFiberCharacteristics != null && trace.PhysicalFiberCharacteristics.Count > 0)
            {
                firstFiberRbs = trace.PhysicalFiberCharacteristics[0].Rbs;
                firstFiberCode = trace.PhysicalFiberCharacteristics[0].FiberCode;
            }

            var rbsDifference = (firstFiberRbs - trace.RbsInternalModuleFiber) / 2.0;
            var injectionLevel = trace.ExpectedInjection + rbsDifference;
            if (firstFiberCode == FiberCode.Fiber65)
            {
                injectionLevel += trace.FiberCInjectionLevelCorrection;
            }

            return injectionLevel;
        }

        /// <summary>
        /// Turns the span start's cursor sample index into time (index times sampling period), then
        /// into distance with the first fiber's characteristics; index 200 at a period of 1e-8
        /// gives 2e-6. Zero is written when there is no span start or no fiber characteristics.
        /// </summary>
        private static string GetSpanStartDistance(SinglePulseTrace measurement, OtdrFormatter otdrFormatter)
        {
            // Span Start
            var spanStartEvent = measurement.EventTable.SpanStartEvent;
            if (spanStartEvent != null)
            {
                if (measurement.PhysicalFiberCharacteristics != null && measurement.PhysicalFiberCharacteristics.Count > 0)
                {
                    return otdrFormatter.FormatDistance(measurement.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(spanStartEvent.CursorAIndex * measurement.SamplingPeriod));
                }

                return otdrFormatter.FormatDistance(0);
            }

            return otdrFormatter.FormatDistance(0);
        }

        /// <summary>
        /// The launch fiber length is the number of samples from the launch level event to the span
        /// start, or from sample 0 when there is no launch level event; span start 400 and launch
        /// level 100 give 300 samples.
        /// </summary>
        private static string GetLaunchFiberLength(SinglePulseTrace measurement, OtdrFormatter otdrFormatter)
        {
            // Launch Level length
            var spanStartEvent = measurement.EventTable.SpanStartEvent;
            var launchLevelEvent = measurement.EventTable.LaunchLevelEvent;
            if (spanStartEvent != null)
            {
                var sampleLength = spanStartEvent.CursorAIndex;

                if (launchLevelEvent != null)
                {
                    sampleLength -= launchLevelEvent.CursorAIndex;
                }

                if (measurement.PhysicalFiberCharacteristics != null && measurement.PhysicalFiberCharacteristics.Count > 0)
                {
                    return otdrFormatter.FormatDistance(measurement.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(sampleLength * measurement.SamplingPeriod));
                }

                return otdrFormatter.FormatDistance(0);
            }

            return otdrFormatter.FormatDistance(0);
        }

        /// <summary>
        /// The receive fiber length is the number of samples from the span end to the fiber end;
        /// both events must exist, otherwise zero is written.
        /// </summary>
        private static string GetReceiveFiberLength(SinglePulseTrace measurement, OtdrFormatter otdrFormatter)
        {
            // Receive Level length
            var spanEndEvent = measurement.EventTable.SpanEndEvent;
            var fiberEndEvent = measurement.EventTable.FiberEndEvent;

            if (spanEndEvent != null && fiberEndEvent != null)
            {
                var sampleLength = fiberEndEvent.CursorAIndex - spanEndEvent.CursorAIndex;
                if (measurement.PhysicalFiberCharacteristics != null && measurement.PhysicalFiberCharacteristics.Count > 0)
                {
                    return otdrFormatter.FormatDistance(measurement.FirstPhysicalFiberCharacteristics.ConvertTimeOfFlightToDistance(sampleLength * measurement.SamplingPeriod));
                }

                return otdrFormatter.FormatDistance(0);
            }

            return otdrFormatter.FormatDistance(0);
        }

        /// <summary>
        /// Adds the given event cumulative loss.
        /// </summary>
        /// <param name="currentCumulativeLoss">The added cumulative loss.</param>
        /// <param name="eventToAdd">The added event.</param>
        /// <param name="eventCollection">The added event event collection of the loss.</param>
        /// <param name="includeSpanStart">It defines whether event cursor (that has the span start status) position is included in cumulative loss.
        /// If the position is between spanstart and spanend markers then the value is ignored.</param>
        /// <param name="includeSpanEnd">It defines whether event cursor (that has the span end status) position is included in cumulative loss.
        /// If the position is between spanstart and spanend markers then the value is ignored.</param>
        /// <returns></returns>
        /// <remarks>For legacy events, Its only the cumulative loss that is returned, the result of the event isn't added in the result.</remarks>
        private static double AddCumulativeLoss(ref double currentCumulativeLoss, Otdr.Event eventToAdd, Otdr.EventCollection eventCollection, bool includeSpanStart, bool includeSpanEnd)
        {
            // Returns NaN without changing the total when there is no collection or span start, or
            // when the event falls outside the span as judged by IsBeforeEvent and IsAfterEvent.
            // With no span end, only the start bound applies.
            if (eventCollection == null || eventCollection.SpanStartEvent == null || Otdr.EventCollection.IsBeforeEvent(eventCollection.SpanStartEvent, eventToAdd) || (eventCollection.SpanEndEvent != null && Otdr.EventCollection.IsAfterEvent(eventCollection.SpanEndEvent, eventToAdd)))
            {
                return double.NaN;
            }

            var fiberSection = eventToAdd as FiberSection;
            if (fiberSection != null)
            {
                // NaN or infinite losses add nothing, but the current total is still returned, so
                // the caller gets a number.
                if (double.IsNaN(fiberSection.Loss) || double.IsInfinity(fiberSection.Loss))
                {
                    return currentCumulativeLoss;
                }

                return currentCumulativeLoss += fiberSection.Loss;
            }

            var physicalEvent = eventToAdd as PhysicalEvent;
            if (physicalEvent != null)
            {
                if (double.IsNaN(physicalEvent.Loss) || double.IsInfinity(physicalEvent.Loss))
                {
                    return currentCumulativeLoss;
                }

                // An event that is both span start and span end is added only when both include
                // flags are set.
                if (Otdr.EventCollection.IsSpanEnd(eventCollection, physicalEvent) && Otdr.EventCollection.IsSpanStart(eventCollection, physicalEvent))
                {
                    if (!includeSpanEnd || !includeSpanStart)
                    {
                        return currentCumulativeLoss;
                    }
                }

                // Example with includeSpanStart false: a span-start connector of 0.3 is skipped
                // (total 0), a section of 1.2 gives 1.2 and a following splice of 0.1 gives 1.3.
                if (Otdr.EventCollection.IsSpanEnd(eventCollection, physicalEvent) && !includeSpanEnd)
                {
                    return currentCumulativeLoss;
                }

                if (Otdr.EventCollection.IsSpanStart(eventCollection, physicalEvent) && !includeSpanStart)
                {
                    return currentCumulativeLoss;
                }

                return currentCumulativeLoss += physicalEvent.Loss;
            }

            // Events of any other subtype return NaN and leave the total unchanged.
            return double.NaN;
        }

        internal static string GetEventTypePhysical(PhysicalEvent physicalEvent)
        {
            if (physicalEvent == null)
            {
                return string.Empty;
            }

            // MergeReject is masked off so it never affects the checks. Precedence is coupler port
            // first, then merged events (two or more sub-events), then launch level, then labels
            // by type.
            var status = physicalEvent.Status & ~EventStatus.MergeReject;

            if ((status & EventStatus.CouplerPort) == EventStatus.CouplerPort)
            {
                return "Coupler Port";
            }

            if (physicalEvent.SubEvents != null && physicalEvent.SubEvents.Count >= 2)
            {
                return "Merged Events";
            }

            if ((status & EventStatus.LaunchLevel) == EventStatus.LaunchLevel)
            {
                return "Launch Level";
            }

            switch (physicalEvent.Type)
            {
                // Among reflective events, Echo outranks Splitter, which outranks PossibleEcho.
                case EventType.Reflection:
                    if ((status & EventStatus.Echo) == EventStatus.Echo)
                    {
                        return "Echo";
                    }

                    if ((status & EventStatus.Splitter) == EventStatus.Splitter)
                    {
                        return "Splitter";
                    }

                    if ((status & EventStatus.PossibleEcho) == EventStatus.PossibleEcho)
                    {
                        return "Reflective (Possible Echo)";
                    }

                    return "Reflective";

                // Non-reflective and positive splices become "Splitter" when that status bit is
                // set, otherwise their own label; any type not listed yields an empty string.
                case EventType.NegativeSplice:
                    if ((status & EventStatus.Splitter) == EventStatus.Splitter)
                    {
                        return "Splitter";
                    }

                    return "Non-Reflective";

                case EventType.PositiveSplice:
                    if ((status & EventStatus.Splitter) == EventStatus.Splitter)
                    {
                        return "Splitter";
                    }

                    return "Positive";

                case EventType.EndOfAnalysis:
                    return "End of Analysis";

                case EventType.ContinuousFiber:
                    return "Continuous Fiber";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Reuses the event labelling by wrapping the sub-event's status and type in a temporary
        /// PhysicalEvent.
        /// </summary>
        internal static string GetEventTypePhysical(Otdr.SubEvent subEvent)
        {
            var tempEvent = new PhysicalEvent();
            tempEvent.Status = subEvent.Status;
            tempEvent.Type = subEvent.Type;

            return GetEventTypePhysical(tempEvent);
        }

        /// <summary>
        /// Numbers physical events from 1 in table order, skipping non-physical entries, negative
        /// positions and EndOfAnalysis, and matches on position rounded to 6 decimals. Events at 0,
        /// 1200.5, an EndOfAnalysis and then 3000 number the last one 3. Returns empty when an
        /// input is null, nothing matches, or evt lies beyond the rounded span length, since that
        /// test skips every entry.
        /// </summary>
        internal static string GetEventNumber(SinglePulseTrace trace, PhysicalEvent evt)
        {
            if (trace == null || trace.EventTable == null || evt == null)
            {
                return string.Empty;
            }

            var i = 1;

            foreach (Otdr.Event otdrEvent in trace.EventTable)
            {
                var physicalEvent = otdrEvent as PhysicalEvent;

                if (physicalEvent == null || physicalEvent.Position < 0 || evt.Position < 0 || Math.Round(evt.Position, 6) > Math.Round(trace.SpansLength, 6) || physicalEvent.Type == EventType.EndOfAnalysis)
                {
                    continue;
                }


                // After both positions are rounded to 6 decimals, the 1e-18 tolerance amounts to
                // exact equality, so 1200.5000004 and 1200.5 match.
                if (Math.Abs(Math.Round(physicalEvent.Position, 6) - Math.Round(evt.Position, 6)) < 1e-18)
                {
                    return i.ToString(CultureInfo.InvariantCulture);
                }

                i++;
            }

            return string.Empty;
        }

        /// <summary>
        /// Bidirectional counterpart of GetEventNumber; the span length comes from
        /// GetBidirSpanLength and is recomputed on each loop pass.
        /// </summary>
        internal string GetBidirEventNumber(BidirectionalTrace bidirTrace, BidirectionalPhysicalEvent bidirEvt)
        {
            if (bidirTrace == null || bidirTrace.EventTable == null || bidirEvt == null)
            {
                return string.Empty;
            }

            var i = 1;

            foreach (Otdr.Event otdrEvent in bidirTrace.EventTable)
            {
                var physicalEvent = otdrEvent as BidirectionalPhysicalEvent;

                if (physicalEvent == null || physicalEvent.Position < 0 || bidirEvt.Position < 0 || Math.Round(bidirEvt.Position, 6) > Math.Round(this.GetBidirSpanLength(bidirTrace), 6) || physicalEvent.Type == EventType.EndOfAnalysis)
                {
                    continue;
                }

                if (Math.Abs(Math.Round(physicalEvent.Position, 6) - Math.Round(bidirEvt.Position, 6)) < 1e-18)
                {
                    // An EndOfAnalysis target matched after the first counted event gets the "×"
                    // label instead of a number.
                    if (bidirEvt.Type == EventType.EndOfAnalysis && i > 1)
                    {
                        return "×";
                    }

                    return i.ToString(CultureInfo.InvariantCulture);
                }

                i++;
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the position of the first event flagged SpanEnd; otherwise the position of the
        /// last physical event, or 0 when there is none.
        /// </summary>
        private double GetBidirSpanLength(BidirectionalTrace bidirTrace)
        {
            var length = 0.0;

            foreach (Otdr.Event otdrEevent in bidirTrace.EventTable)
            {
                var physicalEvent = otdrEevent as BidirectionalPhysicalEvent;
                if (physicalEvent != null)
                {
                    if ((physicalEvent.Status & EventStatus.SpanEnd) == EventStatus.SpanEnd)
                    {
                        return physicalEvent.Position;
                    }

                    length = physicalEvent.Position;
                }
            }

            return length;
        }

        /// <summary>
        /// Copies identification, metadata and thresholds into a new SinglePulseTrace, plus the
        /// A-to-B span length and fiber type when TraceAB exists; no samples or events are copied
        /// from the bidirectional trace.
        /// </summary>
        private SinglePulseTrace ToSinglePulseTrace(BidirectionalTrace otdrBidir)
        {
            if (otdrBidir == null)
            {
                return null;
            }

            var spTrace = new SinglePulseTrace();
            spTrace.CableInformation = otdrBidir.CableInformation;
            spTrace.Comment = otdrBidir.Comment;
            spTrace.DateTime = otdrBidir.DateTime;
            spTrace.Duration = otdrBidir.Duration;
            spTrace.FiberInformation = otdrBidir.FiberInformation;
            if (otdrBidir.TraceAB != null)
            {
                spTrace.FiberInformation.Type = otdrBidir.TraceAB.FiberInformation.Type;
            }

            spTrace.JobInformation = otdrBidir.JobInformation;
            spTrace.OperatorA = otdrBidir.OperatorA;
            spTrace.OperatorB = otdrBidir.OperatorB;
            spTrace.TestMetadata = otdrBidir.TestMetadata;
            spTrace.TestName = otdrBidir.TestName;
            spTrace.UnitA = otdrBidir.UnitA;
            spTrace.UnitB = otdrBidir.UnitB;
            if (otdrBidir.TraceAB != null)
            {
                spTrace.SpansLength = otdrBidir.TraceAB.SpansLength;
            }
            spTrace.Thresholds = otdrBidir.Thresholds;

            return spTrace;
        }

        /// <summary>
        /// The thresholds validator's Good and Out (either joined with Marginal within the error of
        /// the limit) map to Pass and Fail, as do the 1550 armed states. The 1625 armed states map
        /// to Unknown, as do None, Found, Incomplete and Running.
        /// </summary>
        internal static Verdict ToVerdict(MeasureState measureState)
        {
            // Any combination of states not listed here falls to the default branch and gives
            // Unknown.
            switch (measureState)
            {
                case MeasureState.Pass:
                case MeasureState.Good:
                case MeasureState.Good | MeasureState.Marginal:
                case MeasureState.Pass1550Armed:
                    return Verdict.Pass;
                case MeasureState.Fail:
                case MeasureState.Out:
                case MeasureState.Out | MeasureState.Marginal:
                case MeasureState.Fail1550Armed:
                    return Verdict.Fail;
                case MeasureState.Pass1625Armed:
                case MeasureState.Fail1625Armed:
                case MeasureState.Found:
                case MeasureState.Incomplete:
                case MeasureState.Running:
                default:
                    return Verdict.Unknown;
            }
        }

        /// <summary>
        /// Model name and serial number are always copied. Calibration date, manufacturing date and
        /// output port count are copied only when the unit is a Module7000DInformation, and stay
        /// unset otherwise.
        /// </summary>
        internal static UnitInformation ToUnitInformation(Kernos.Optical.UnitInformation unitInfo)
        {
            var unitInformation = new UnitInformation();

            // Model Name
            unitInformation.ModelName = unitInfo.ModelName;

            // Serial Number
            unitInformation.SerialNumber = unitInfo.SerialNumber;

            var m7000DInfo = unitInfo as Module7000DInformation;
            if (m7000DInfo != null)
            {
                // Last Calibration Date
                unitInformation.LastCalibrationDate = m7000DInfo.UserLastCalibrationDate;

                // Manufacturing date
                unitInformation.ManufacturingDate = m7000DInfo.ManufacturingDate;

                // Number Of Output Ports
                unitInformation.NumberOfOutputPorts = m7000DInfo.NumberOfOutputPorts;
            }

            return unitInformation;
        }

        /// <summary>
        /// Decimates the specified samples.
        /// We skip a lot of digits there is no need to save real value in json
        /// </summary>
        /// <param name="samples">The samples.</param>
        /// <param name="nbPoints">The nb points.</param>
        /// <param name="stepSize">Size of the step.</param>
        /// <returns></returns>
        private static ushort[] Decimate(ushort[] samples, int nbPoints, out int stepSize)
        {
            // The step uses integer division, so 10000 samples for 3000 points gives a step of 3.
            // A budget at or above the sample count, or a step below 2, returns the input array
            // itself with a step of 1.
            stepSize = samples.Length / nbPoints;

            if (samples.Length <= nbPoints || stepSize < 2)
            {
                stepSize = 1;
                return samples;
            }

            // List is used because we don't know end size
            var values = new List<ushort>(samples.Length);
            // One averaged value per step, so the output length is the ceiling of length divided
            // by step, for example 3334 for 10000 samples at step 3, which can exceed nbPoints.
            // Each average spans index through index + step inclusive, so neighbouring buckets
            // share one sample.
            for (var index = 0; index < samples.Length; index += stepSize)
            {
                values.Add(SamplesGetAveragedYValue(samples, index, index + stepSize));
            }

            return values.ToArray();
        }

        /// <summary>
        /// Gets the average of the Y axis values for the range of samples inserted.
        /// Zero samples count in the range but add nothing to the sum.
        /// When more than half of the samples are zero, 0 is returned.
        /// </summary>
        /// <param name="samples">The array of Y values of the curve.</param>
        /// <param name="firstIndex">Index of the first point to use in the array to calculate the average</param>
        /// <param name="lastIndex">Index of the last point to use in the array to calculate the average</param>
        /// <returns>The average Y value for the range of samples or 0 if too many samples are zero.</returns>
        private static UInt16 SamplesGetAveragedYValue(UInt16[] samples, int firstIndex, int lastIndex)
        {
            // Both bounds are clamped into the array, so the last bucket shrinks; a start of 9999
            // with an end of 10002 in 10000 samples averages a single sample.
            var max = samples.Length - 1;

            if (firstIndex < 0)
            {
                firstIndex = 0;
            }
            else if (firstIndex > max)
            {
                firstIndex = max;
            }

            if (lastIndex < 0)
            {
                lastIndex = 0;
            }
            else if (lastIndex > max)
            {
                lastIndex = max;
            }

            // The range is inclusive, and zeros count toward it but not toward the sum. Example:
            // 0, 100, 200, 300 has one zero, not more than 4 / 2, so the result is 600 / 4 = 150.
            var averageRange = lastIndex - firstIndex + 1;
            var number = 0;

            // Use an more permissive data type than ushort, as y values can be high and wa want to avoid a overflow
            long sum = 0;

            for (var index = firstIndex; index <= lastIndex; index++)
            {
                if (samples[index] == 0)
                {
                    number++;
                    continue;
                }

                sum += samples[index];
            }

            // Integer division truncates the average, and three zeros out of four exceed half the
            // range, so 0 is returned in that case.
            if (number <= averageRange / 2)
            {
                return (ushort)(sum / averageRange);
            }

            return 0;
        }
    }
}
