/*
 * Builds the report fields for OTDR/OLM measurements: link length, per-wavelength link loss, ORL
 * and propagation delay, wavelength and fiber-size test parameters, and the analysis software
 * version. Most builders accept an IMeasure and branch on whether it is an OlmMeasurement, an
 * OlmBidirectionalMeasurement or a SinglePulseTrace, so one input can give a full field, an empty
 * placeholder or null. Values are formatted through the shared OtdrFormatter.CurrentFormatter, and
 * verdicts come from a ThresholdsValidator built from the measurement's thresholds. The formatter
 * is process-wide state: GetResultTableLinkLength changes its distance unit and auto-format flag,
 * and every builder called after it sees those settings. The version string is read from the local
 * machine registry, with a fallback to the 64-bit view.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OLMPlug;
using Ralsanex.Otdr;
using Ralsanex.Umm;
using FastReporterResources = Ralsanex.FastReporter.Common.Properties.Resources;

namespace Ralsanex.FastReporter.OtdrOlm
{
    /// <summary>
    /// Stateless helper class; every member is static and works only on its arguments, the shared
    /// formatter and the registry.
    /// </summary>
    public static class OtdrOlmSummaryInformation
    {
        /// <summary>
        /// The number of decimals of a formatted length (the digits after the current culture's decimal separator),
        /// which the maximum link length field keeps.
        /// </summary>
        public static ushort GetSignificantDigitForMaxLinkLength(string formattedValue)
        {
            // The separator comes from the current culture, so the count depends on the thread
            // culture: with "," as the separator, "12.345" has no match and yields 0.
            string decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // A null input is treated as an empty string, so it gives a single piece and a count
            // of 0 instead of throwing.
            string[] values = (formattedValue ?? string.Empty).Split(new[] { decimalSeparator }, StringSplitOptions.None);
            // Only the piece after the first separator is counted. For example, "12.345" with "."
            // gives ["12", "345"] and returns 3, while "12" gives one piece and returns 0.
            return values.Length > 1 ? (ushort)values[1].Length : (ushort)0;
        }

        /// <summary>
        /// get the link length 
        /// </summary>
        /// <param name="olmMeasurement">OlmMeasurement softwore</param>
        /// <param name="reportSettings">reportSettings softwore</param>
        /// <returns>link length</returns>
        public static Field GetResultTableLinkLength(OlmMeasurement olmMeasurement, IReportSettings reportSettings)
        {
            // Sets the report's distance unit on the shared formatter before formatting. This
            // setting stays in effect for later callers of CurrentFormatter.
            OtdrFormatter.CurrentFormatter.DistanceUnit = reportSettings.DistanceUnit;
            // Link length does not depend on wavelength, so the validator is built with NaN as its
            // wavelength and is only used for the length check.
            ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, double.NaN, olmMeasurement);
            string distanceUnit = OtdrOlmConversionHelper.GetLinkLengthUnit(reportSettings.DistanceUnit);

            Field field;
            // A NaN link length means no value is available. In that case a NaN field with no
            // verdict is built.
            if (!double.IsNaN(olmMeasurement.LinkLength))
            {
                // Auto formatting is switched on before FormatDistance so the value is rendered
                // under that mode. The digit count is then read from the formatter's Distance
                // setting once formatting has run.
                OtdrFormatter.CurrentFormatter.AutoFormatDistance = true;
                string distanceValue = OtdrFormatter.CurrentFormatter.FormatDistance(olmMeasurement.LinkLength, false);
                ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
                field = new Field("LinkLength", FastReporterResources.LinkLength, distanceValue, distanceUnit, significantDigit);

                // The verdict comes from the threshold check on the raw length in the measurement,
                // not on the formatted string.
                field.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLength(olmMeasurement.LinkLength)));
            }
            else
            {
                field = new Field("LinkLength", FastReporterResources.LinkLength, double.NaN, distanceUnit);
            }
            // Both branches produce a read-only field.
            field.IsReadOnly = true;

            //return the link Length 
            return field;
        }

        /// <summary>
        /// Get the result table analysis version
        /// </summary>
        /// <param name="measure"> OLM Measurement </param>
        /// <returns>Result Table Content information</returns>
        public static Field GetResultTableAnalysisVersion(IMeasure measure)
        {
            // A measurement type with no known version gives an empty string, so the field is
            // always created.
            string analysisVersion = GetAnalysisVersion(measure);
            return new Field("AnalysisVersion", FastReporterResources.AnalysisVersion, analysisVersion) { IsReadOnly = true };
        }

        /// <summary>
        /// Get the version of Analysis software
        /// </summary>
        /// <param name="measure">Measurement</param>
        /// <returns>Version of Analysis software</returns>
        private static string GetAnalysisVersion(IMeasure measure)
        {
            // A single OLM measurement is checked first. A bidirectional measurement is only tried
            // when that test fails, and any other type falls through to the empty string.
            if (!(measure is OlmMeasurement olmMeasure))
            {
                if (measure is OlmBidirectionalMeasurement olmBidirectionalMeasurement)
                {
                    // A null product version gives an empty string instead of a null reference.
                    return olmBidirectionalMeasurement.GetProductVersion()?.FileVersion.ToString() ?? string.Empty;
                }
            }
            else
            {
                return olmMeasure.GetProductVersion()?.FileVersion.ToString() ?? string.Empty;
            }

            // Reached for measures that are neither an OlmMeasurement nor an
            // OlmBidirectionalMeasurement.
            return string.Empty;
        }

        /// <summary>
        /// Check if the measurement is Dwdm measurement
        /// </summary>
        /// <param name="measure">Measurement</param>
        /// <returns>Boolean value</returns>
        public static bool IsDwdmMeasure(IMeasure measure)
        {
            // A single OLM measurement counts as DWDM when its trace type is Dwdm. A bidirectional
            // one counts only when both the AB and BA traces are Dwdm. A plain SinglePulseTrace
            // also counts when it uses a tunable wavelength. Any other type gives false.
            return measure is OlmMeasurement olmMeasurement
                ? olmMeasurement.OtdrTraceType == OtdrTraceType.Dwdm
                : measure is OlmBidirectionalMeasurement olmBidirectionalMeasurement
                    ? olmBidirectionalMeasurement.MeasurementAB.OtdrTraceType == OtdrTraceType.Dwdm
                      && olmBidirectionalMeasurement.MeasurementBA.OtdrTraceType == OtdrTraceType.Dwdm
                    : measure is SinglePulseTrace otdrMeasurement
                      && (otdrMeasurement.TunableWavelength || otdrMeasurement.TraceType == OtdrTraceType.Dwdm);
        }

        /// <summary>
        /// To add OLM specific Wavelength result information in the provided result field collection
        /// </summary>
        /// <param name="measure">Measurement</param>
        /// <param name="linkResults">LinkResult wavelengths</param>
        /// <param name="resultTableContentList">Result Field collection</param>
        public static void AddWavelengthSpecificResultInformation(IMeasure measure, LinkResultCollection linkResults,
                                                                  FieldCollection resultTableContentList)
        {
            // Each link result adds fields with its wavelength in the key, so several wavelengths
            // stay separate in the collection. Only multimode measurements add a propagation delay
            // field.
            foreach (LinkResult linkResult in linkResults)
            {
                // Added Link Loss Result Information
                resultTableContentList.Add(GetResultTableLinkLoss(measure, linkResult));

                // Added Orl Result Information
                resultTableContentList.Add(GetResultTableLinkOrl(measure, linkResult));

                // Added PropagationDelay information for multimode measurement
                if (OtdrOlmConversionHelper.IsMultiModeMeasurement(measure))
                    resultTableContentList.Add(GetResultTablePropagationDelay(measure, linkResult));
            }
        }

        /// <summary>
        /// Get the result table propagation delay
        /// </summary>
        /// <param name="olmMeasure">OLM Measurement</param>
        /// <param name="linkResult">LinkResult</param>
        /// <returns>Result Table Content information</returns>
        private static Field GetResultTablePropagationDelay(IMeasure olmMeasure, LinkResult linkResult)
        {
            // Stays null when linkResult is present but the measure is not an OlmMeasurement. In
            // that case the caller receives null.
            Field field = null;
            if (linkResult != null)
            {
                // The formatted wavelength is used both in the field key and in the caption, for
                // example "PropagationDelay1550" and "... (1550 nm)".
                string wavelenth = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
                if (olmMeasure is OlmMeasurement)
                {
                    // The delay is scaled by 1,000,000 to match the µs unit, so 0.0000049 becomes
                    // 4.9. It is rendered through FormatLoss, while the digit count is read from
                    // the formatter's Distance setting.
                    if (!double.IsNaN(linkResult.PropagationDelay))
                    {
                        ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Distance);
                        field = new Field("PropagationDelay" + wavelenth,
                                          FastReporterResources.Propagation_Delay + " (" + wavelenth + " nm)",
                                          OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.PropagationDelay * 1000000),
                                          "µs", significantDigit);
                    }
                    else
                    {
                        // A NaN delay gives a read-only NaN placeholder with the same key and
                        // caption. Unlike the valued branch, this one is marked read-only.
                        field = new Field("PropagationDelay" + wavelenth,
                                          FastReporterResources.Propagation_Delay + " (" + wavelenth + " nm)",
                                          double.NaN, "µs") { IsReadOnly = true };
                    }
                }
            }
            else
            {
                // With no link result there is no wavelength, so the key and caption carry no
                // suffix and the value is empty.
                field = new Field("PropagationDelay", FastReporterResources.Propagation_Delay, string.Empty, "µs") { IsReadOnly = true };
            }

            // This field carries no verdict; propagation delay is not checked against thresholds
            // here.
            return field;
        }

        /// <summary>
        /// Get the result table Link Orl
        /// </summary>
        /// <param name="olmMeasure">OLM Measurement</param>
        /// <param name="linkResult">LinkResult</param>
        /// <returns>Result Table Content information</returns>
        private static Field GetResultTableLinkOrl(IMeasure olmMeasure, LinkResult linkResult)
        {
            // Stays null for a non-null linkResult on a measure that is not an OlmMeasurement.
            Field field = null;
            if (linkResult != null)
            {
                // The default label comes from the formatter. It is replaced below for DWDM
                // measurements.
                string wavelenth = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
                if (olmMeasure is OlmMeasurement olmMeasurement)
                {
                    // DWDM wavelengths need finer labels: the wavelength value is scaled by 1e9
                    // and printed with three decimals. For example, 1.55012E-06 becomes
                    // "1550.120", which also keeps the keys of close DWDM channels apart.
                    if (IsDwdmMeasure(olmMeasurement))
                    {
                        wavelenth = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
                    }
                    // The validator is specific to this link result's wavelength, so each
                    // wavelength is checked against its own thresholds.
                    ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
                    if (!double.IsNaN(linkResult.Orl))
                    {
                        // The digit count follows the formatter's ORL setting, so the displayed
                        // precision matches FormatOrl.
                        ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Orl);
                        field = new Field("LinkOrl" + wavelenth,
                                                             FastReporterResources.LinkOrl + " (" + wavelenth + " nm)",
                                                             OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl), "dB",
                                                             significantDigit) { IsReadOnly = true };
                        // The verdict is computed only when ORL has a value. The NaN branch below
                        // leaves the field without a verdict.
                        field.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkOrl(linkResult.Orl)));
                    }
                    else
                    {
                        // Same key and caption as the valued branch, so a field for a wavelength
                        // with no ORL keeps the same identity.
                        field = new Field("LinkOrl" + wavelenth,
                                                             FastReporterResources.LinkOrl + " (" + wavelenth + " nm)",
                                                             double.NaN, "dB") { IsReadOnly = true };
                    }
                }
            }
            else
            {
                // Placeholder with no wavelength suffix, the same as the one produced by
                // AddEmptyResultInformation.
                field = new Field("LinkOrl", FastReporterResources.LinkOrl,
                                                 string.Empty, "dB") { IsReadOnly = true };
            }

            return field;
        }

        /// <summary>
        /// Get the result table Link Loss
        /// </summary>
        /// <param name="measure">OLM Measurement</param>
        /// <param name="linkResult">LinkResult</param>
        /// <returns>Result Table Content information</returns>
        private static Field GetResultTableLinkLoss(IMeasure measure, LinkResult linkResult)
        {
            // Returns null for any measure that is not an OlmMeasurement. Unlike the ORL and delay
            // builders, there is no placeholder branch for a null linkResult.
            Field field = null;
            if (measure is OlmMeasurement olmMeasurement)
            {
                // The thresholds are taken for the link result's wavelength. They decide the
                // verdict set below.
                ThresholdsValidator thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
                string wavelenth = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength);
                // Same DWDM relabelling as for ORL, so the loss and ORL fields of one channel
                // share the same wavelength text.
                if (IsDwdmMeasure(olmMeasurement))
                {
                    wavelenth = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
                }
                // For a real loss, the under-estimated flag changes both how the value is
                // formatted (EventStatus.UnderEstimatedLoss instead of None) and how it is
                // validated.
                if (!double.IsNaN(linkResult.Loss))
                {
                    ushort significantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
                    field = new Field("LinkLoss" + wavelenth,
                                      FastReporterResources.LinkLoss + " (" + wavelenth + " nm)",
                                      OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss,
                                                                                linkResult.UnderEstimatedLoss
                                                                                    ? EventStatus.UnderEstimatedLoss
                                                                                    : EventStatus.None),
                                      "dB", significantDigit);
                    // The validator receives the under-estimated flag as well, so an
                    // under-estimated loss can get a different verdict than a plain one of the
                    // same size.
                    field.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss)));
                }
                else
                {
                    // A NaN loss gives a NaN field with no verdict.
                    field = new Field("LinkLoss" + wavelenth,
                                      FastReporterResources.LinkLoss + " (" + wavelenth + " nm)", 
                                      double.NaN, "dB");
                }
                // Both branches end read-only.
                field.IsReadOnly = true;

            }
            return field;
        }

        /// <summary>
        /// To add Empty result information in the provided result field collection
        /// </summary>
        /// <param name="resultTableContentList">Result Field collection</param>
        public static void AddEmptyResultInformation(FieldCollection resultTableContentList)
        {
            // Added Link Loss Result Information
            var linkLossField = new Field("LinkLoss", FastReporterResources.LinkLoss,
                                 string.Empty, "dB");
            // Used when no measurement results exist. The key has no wavelength suffix, and the
            // captions match the null-linkResult placeholders built above.
            resultTableContentList.Add(linkLossField);

            // Added Orl Result Information
            var linkOrlField = new Field("LinkOrl", FastReporterResources.LinkOrl,
                                 string.Empty, "dB");
            // ORL placeholder with an empty value and no verdict.
            resultTableContentList.Add(linkOrlField);

            // Added Propagation Field Information
            var linkPropagationDelayField = new Field("PropagationDelay", FastReporterResources.Propagation_Delay,
                                 string.Empty, "µs");
            // Added whatever the measurement mode, unlike AddWavelengthSpecificResultInformation,
            // which adds delay only for multimode.
            resultTableContentList.Add(linkPropagationDelayField);
        }

        /// <summary>
        /// Get OLM Specific field information for test parameter
        /// </summary>
        /// <param name="linkResult">Link Result</param>
        /// <param name="measure">Measure information</param>
        /// <returns>Field with Type OLM specific data</returns>
        public static Field GetTestParameterTableWavelength(LinkResult linkResult, IMeasure measure)
        {
            // Every branch below assigns this field and marks it read-only, and all of them use
            // the same key "WavelengthAndFiberCode".
            Field field;
            if (linkResult != null)
            {
                // DWDM wavelengths are printed as the value times 1e9 with three decimals plus "
                // nm". Other wavelengths go through the shared formatter. For example, 1.3E-06 on
                // a DWDM measure gives "1300.000 nm".
                string wavelength = IsDwdmMeasure(measure)
                    ? $"{(linkResult.Wavelength * Math.Pow(10, 9)):F3} nm"
                    : OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength) + " nm";
                // For multimode, the fiber core size is appended, for example "1300 nm(50 µm)",
                // and the caption switches to the plural Wavelengths resource.
                if (OtdrOlmConversionHelper.IsMultiModeMeasurement(measure))
                {
                    string fiberSize = GetFiberSizeValue(measure);
                    string strWavelength = wavelength + "(" + fiberSize + ")";
                    field = new Field("WavelengthAndFiberCode", FastReporterResources.Wavelengths, strWavelength);
                }
                else
                {
                    field = new Field("WavelengthAndFiberCode", FastReporterResources.Wavelength, wavelength);
                }
            }
            else
            {
                // A missing link result gives an empty wavelength instead of no field at all.
                field = new Field("WavelengthAndFiberCode", FastReporterResources.Wavelength, string.Empty);
            }

            field.IsReadOnly = true;
            return field;
        }

        /// <summary>
        /// To Set Wavelength for new Test Parameter
        /// </summary>
        /// <param name="measure">measure Information</param>
        /// <param name="testParameterTableContentList">Test Parameter Content List</param>
        public static void SetWavelengthForTestParameters(IMeasure measure, ref FieldCollection testParameterTableContentList)
        {
            // Only a single OlmMeasurement supplies link results. Any other measure type, a
            // bidirectional one included, gives null here and goes to the empty branch.
            LinkResultCollection linkResults = (measure as OlmMeasurement)?.LinkResults;
            // A null or empty collection still adds one empty wavelength field, so the test
            // parameter table always gets at least one entry.
            if (linkResults !=null && linkResults.Count > 0)
            {
                foreach (LinkResult linkResult in linkResults)
                {
                    // One wavelength field per link result, in the collection's order.
                    testParameterTableContentList.Add(GetTestParameterTableWavelength(linkResult, measure));
                }
            }
            else
            {
                // A null linkResult makes GetTestParameterTableWavelength build the empty-value
                // field.
                testParameterTableContentList.Add(GetTestParameterTableWavelength(null, measure));
            }
        }

        /// <summary>
        /// To Get the fibre size value
        /// </summary>
        /// <param name="measure">Measure information</param>
        /// <returns>String value of fibre size</returns>
        public static string GetFiberSizeValue(IMeasure measure)
        {
            // Returned unchanged for unsupported measure types and for measurements without OTDR
            // parameters.
            var fiberSizeValue = string.Empty;
            if (!((measure is OlmMeasurement) || (measure is OlmBidirectionalMeasurement)))
                return fiberSizeValue;

            // For bidirectional measurements, only the AB direction's parameters are used.
            OtdrParametersCollection otdrParameters = GetOtdrParametersCollection(measure);
            if (otdrParameters == null || otdrParameters.Count <= 0)
                return fiberSizeValue;

            // Only the first OTDR parameter entry and its first physical fiber characteristics
            // decide the size.
            return GetFiberSizeFromOtdrParameters(otdrParameters[0].FirstPhysicalFiberCharacteristics);
        }

        /// <summary>
        /// To Get the fibre size value
        /// </summary>
        /// <param name="physicalFiberCharacteristics">Pysical Fiber Characteristics</param>
        /// <returns>String value of fibre size</returns>
        public static string GetFiberSizeFromOtdrParameters(PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            // Passes straight through to StrFiberSizeValue. The two public methods give the same
            // result for the same input.
            return StrFiberSizeValue(physicalFiberCharacteristics);
        }

        /// <summary>
        /// Get OTDR Parameters collection for Olm and Olm bidirectional measurements
        /// </summary>
        /// <param name="olmMeasure">The OLM measurement</param>
        /// <returns>OTDR Parameters collection</returns>
        private static OtdrParametersCollection GetOtdrParametersCollection(IMeasure olmMeasure)
        {
            // A single measurement returns its own parameters, which may be null; the caller
            // checks for that.
            if (olmMeasure is OlmMeasurement singleAb)
            {
                return singleAb.OtdrParameters;
            }
            
            if (olmMeasure is OlmBidirectionalMeasurement bidirectional)
            {
                // The BA direction is not consulted.
                return bidirectional.MeasurementAB.OtdrParameters;
            }

            // Other measure types get an empty collection instead of null, so callers see Count 0.
            return new OtdrParametersCollection();
        }

        /// <summary>
        /// To get Fibre size value
        /// </summary>
        /// <param name="physicalFiberCharacteristics">Physical Fiber Characteristics</param>
        /// <returns>Fibre size</returns>
        public static string StrFiberSizeValue(PhysicalFiberCharacteristics physicalFiberCharacteristics)
        {
            // Stays empty for a null input or a fiber code outside the defined FiberCode values.
            var fiberSize = string.Empty;

            // Enum.IsDefined rejects numeric values cast into FiberCode that match no named
            // member. The switch below then only sees defined codes.
            if (physicalFiberCharacteristics == null || !Enum.IsDefined(typeof(FiberCode), physicalFiberCharacteristics.FiberCode))
                return fiberSize;

            switch (physicalFiberCharacteristics.FiberCode)
            {
                // Types Ia and B map to 9 µm.
                case FiberCode.CodeMmTypeIa:
                case FiberCode.CodeMmTypeB:
                    fiberSize = "9 µm";
                    break;
                // Type IIa maps to 50 µm.
                case FiberCode.CodeMmTypeIIa:
                    fiberSize = "50 µm";
                    break;
                // Types IIIa, IIIb and IVa map to 62.5 µm.
                case FiberCode.CodeMmTypeIIIa:
                case FiberCode.CodeMmTypeIIIb:
                case FiberCode.CodeMmTypeIVa:
                    fiberSize = "62.5 µm";
                    break;
                // Any other defined code also falls back to 9 µm. Only undefined codes give an
                // empty string.
                default:
                    fiberSize = "9 µm";
                    break;
            }

            return fiberSize;
        }

        /// <summary>
        /// Set the version in OlmMeasure
        /// </summary>
        /// <param name="olmMeasure">OlmMeasurement</param>
        /// <param name="productName">Product name</param>
        /// <param name="applicationVersionRegPath">Registry path</param>
        public static void SetAnalysisVersion(OlmMeasurement olmMeasure, string productName, string applicationVersionRegPath)
        {
            var analysisVersion = new AssemblyInformation
            {
                AssemblyName = productName,
                FileVersion = new Version(GetVersion(applicationVersionRegPath))
            };

            // Stores the version on the measurement. GetAnalysisVersion later reads it back
            // through GetProductVersion.
            olmMeasure.SetProductVersion(analysisVersion);
        }

        /// <summary>
        /// Update Loss and ORL
        /// </summary>
        /// <param name="fieldCollection">field Collection</param>
        /// <param name="olmMeasurement">Olm measurement</param>
        /// <param name="plugSpecificFilterString">filter strings</param>
        public static void UpdateLossAndOrl(FieldCollection fieldCollection, OlmMeasurement olmMeasurement, List<string> plugSpecificFilterString)
        {
            // A null measurement or null link results leave the collection and the filter list
            // unchanged.
            LinkResultCollection linkResults = olmMeasurement?.LinkResults;
            if (linkResults?.Count > 0)
            {
                foreach (LinkResult linkResult in olmMeasurement.LinkResults)
                {
                    // The extra true argument asks the formatter for a different wavelength format
                    // than the result-table builders use. The keys here also have the form
                    // "LinkLoss (1550)", not "LinkLoss1550".
                    string wavelength = OtdrFormatter.CurrentFormatter.FormatWavelength(linkResult.Wavelength, true);
                    // DWDM measurements replace the label with the scaled wavelength, with three
                    // decimals and no unit.
                    if (IsDwdmMeasure(olmMeasurement))
                    {
                        wavelength = (linkResult.Wavelength * Math.Pow(10, 9)).ToString("F3");
                    }
                    var thresholdsValidator = new ThresholdsValidator(olmMeasurement.Thresholds, linkResult.Wavelength, olmMeasurement);
                    Field linkLossField;
                    Field linkOrlField;
                    // The loss value decides both fields. When loss is NaN, the ORL field is also
                    // built as NaN, even if ORL itself has a value.
                    if (!double.IsNaN(linkResult.Loss))
                    {
                        linkLossField = new Field($"{"LinkLoss"} ({wavelength})",
                                                  $"{FastReporterResources.LinkLoss} ({wavelength})",
                                                  OtdrFormatter.CurrentFormatter.FormatLoss(linkResult.Loss,
                                                                                            linkResult.UnderEstimatedLoss
                                                                                                ? EventStatus
                                                                                                    .UnderEstimatedLoss
                                                                                                : EventStatus.None, true));
                        // The ORL key uses "LinkORL", which is a different spelling from the
                        // "LinkOrl" keys built by GetResultTableLinkOrl. Fields from the two paths
                        // do not match by name.
                        linkOrlField = new Field($"{"LinkORL"} ({wavelength})",
                                                 $"{FastReporterResources.LinkOrl} ({wavelength})",
                                                 OtdrFormatter.CurrentFormatter.FormatOrl(linkResult.Orl, true));
                    }
                    else
                    {
                        // With no loss, both fields hold NaN but keep the same names, so an
                        // existing entry is still found and replaced.
                        linkLossField = new Field($"{"LinkLoss"} ({wavelength})",
                                                  $"{FastReporterResources.LinkLoss} ({wavelength})",
                                                  double.NaN);
                        linkOrlField = new Field($"{"LinkORL"} ({wavelength})",
                                                 $"{FastReporterResources.LinkOrl} ({wavelength})",
                                                 double.NaN);
                    }
                    // Verdicts are set in both branches, so NaN values are also passed to the
                    // validator.
                    linkLossField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkLoss(linkResult.Loss, linkResult.UnderEstimatedLoss)));
                    linkOrlField.SetVerdict(OtdrOlmStatusCalculation.GetVerdictFromMeasureState(thresholdsValidator.ValidateLinkOrl(linkResult.Orl)));
                    // Both fields are flagged so their verdicts are shown in the measurement
                    // window.
                    linkLossField.ShowVerditInMeasurementWindow = true;
                    linkOrlField.ShowVerditInMeasurementWindow = true;

                    // The whole collection is scanned for a field with the same name. A match
                    // decides between replacing the field and adding it.
                    bool isLossField = false;
                    bool isOrlField = false;
                    foreach (Field field in fieldCollection)
                    {
                        if (field.Name == linkLossField.Name)
                        {
                            isLossField = true;
                        }
                        if (field.Name == linkOrlField.Name)
                        {
                            isOrlField = true;
                        }
                    }

                    // An existing field is replaced in place by name. Only newly added fields put
                    // their caption into the filter list, so calling this again adds no duplicate
                    // captions.
                    if (isLossField)
                    {
                        fieldCollection[linkLossField.Name] = linkLossField;
                    }
                    else
                    {
                        fieldCollection.Add(linkLossField);
                        plugSpecificFilterString.Add(linkLossField.Caption);
                    }

                    // Same replace-or-add rule for ORL, checked separately from the loss field.
                    if (isOrlField)
                    {
                        fieldCollection[linkOrlField.Name] = linkOrlField;

                    }
                    else
                    {
                        fieldCollection.Add(linkOrlField);
                        plugSpecificFilterString.Add(linkOrlField.Caption);
                    }
                }
            }
        }

        /// <summary>
        /// Version of the product with service pack number, if any
        /// </summary>
        /// <param name="applicationVersionRegPath">Registry path</param>
        /// <returns>Version</returns>
        public static string GetVersion(string applicationVersionRegPath)
        {
            // A service pack version wins over the kit version. If both are null or empty, the
            // result is an empty string.
            var version = string.Empty;
            string kitVersion = GetKitVersion(applicationVersionRegPath);
            string spVersion = GetSpVersion(applicationVersionRegPath);
            if (!string.IsNullOrEmpty(spVersion))
                version += spVersion;
            else if (!string.IsNullOrEmpty(kitVersion))
                version += kitVersion;
            return version;
        }

        /// <summary>
        /// Returns whether the link el ement is a link start or not.
        /// </summary>
        /// <param name="element">link element collection</param>
        /// <returns>Returns whether the link el ement is a link start or not.</returns>
        public static bool IsLinkStartElement(BaseLinkElement element)
        {
            // Status is a bit flag set, so an element can be both a link start and a link end.
            return (element.Status & LinkElementStatus.LinkStart) != 0;
        }

        /// <summary>
        /// Returns whether the link element is a link end or not.
        /// </summary>
        /// <param name="element">link element collection</param>
        /// <returns>Returns whether the link element is a link end or not.</returns>
        public static bool IsLinkEndElement(BaseLinkElement element)
        {
            // Same flag test for the link end bit.
            return (element.Status & LinkElementStatus.LinkEnd) != 0;
        }

        /// <summary>
        /// The version of the kit installed.
        /// </summary>
        /// <param name="applicationVersionRegPath">Installation path</param>
        /// <returns>Kit version</returns>
        private static string GetKitVersion(string applicationVersionRegPath)
        {
            // Stays null if neither registry key holds a "Version" value. In that case the caller
            // gets null back.
            object versionKey = null;
            try
            {
                // The caller's path is opened under HKEY_LOCAL_MACHINE first. Its value is used
                // only when the opened key's full name equals one fixed path.
                using (var localKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(applicationVersionRegPath))
                {
                    if (localKey != null && localKey.ToString() == @"HKEY_LOCAL_MACHINE\SOFTWARE\Dorlerex\FastReporter 3")
                    {
                        versionKey = localKey.GetValue("Version");
                    }
                    else
                    {
                        // Otherwise the fixed subkey is read through the 64-bit registry view,
                        // whatever the bitness of the calling process.
                        using (var baseKey64 = Microsoft.Win32.RegistryKey
                            .OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
                                Microsoft.Win32.RegistryView.Registry64))
                        using (var localKey64 = baseKey64.OpenSubKey(@"SOFTWARE\DORLEREX\FastReporter 3 (64 Bit)"))
                        {
                            if (localKey64 != null) versionKey = localKey64.GetValue("Version");
                        }
                    }
                }
            }
            catch
            {
                // Any registry error, such as missing access rights, gives an empty string instead
                // of an exception.
                versionKey = string.Empty;
            }

            // The cast assumes the value is stored as a string.
            return (string)versionKey;
        }

        /// <summary>
        /// Get the service pack version
        /// </summary>
        /// <param name="applicationVersionRegPath">Registry path</param>
        /// <returns>Service pack version</returns>
        private static string GetSpVersion(string applicationVersionRegPath)
        {
            // Stays null when no "SPVersion" value is found.
            object spVersionKey = null;
            try
            {
                // Unlike GetKitVersion, any existing key at the given path is used here, with no
                // check on its full name.
                using (var localKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(applicationVersionRegPath))
                {
                    if (localKey != null)
                    {
                        spVersionKey = localKey.GetValue("SPVersion");
                    }
                    else
                    {
                        // The 64-bit view fallback runs only when the given path does not exist.
                        using (var baseKey64 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine,
                            Microsoft.Win32.RegistryView.Registry64))
                        using (var localKey64 = baseKey64.OpenSubKey(@"SOFTWARE\DORLEREX\FastReporter 3 (64 Bit)"))
                        {
                            if (localKey64 != null) spVersionKey = localKey64.GetValue("SPVersion");
                        }
                    }
                }
            }
            catch
            {
                // Registry errors give an empty string, which GetVersion treats like a missing
                // service pack.
                spVersionKey = string.Empty;
            }

            return (string)spVersionKey;
        }
    }
}
