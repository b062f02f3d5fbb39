using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.Common;
using Ralsanex.Kernos;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Threshold;
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OtdrOlm.Interfaces;
using Ralsanex.Umm;
using Convert = System.Convert;

namespace Ralsanex.FastReporter.OtdrOlm
{
    /// <summary>
    /// Static helpers that turn OTDR and OLM threshold settings into report threshold items. Each
    /// builder writes through the shared OtdrFormatter.CurrentFormatter, so calls made at the same
    /// time on different threads can change each other's distance unit.
    /// </summary>
    public class OtdrOlmThresholdInformation
    {
        #region Public Static Functions
        /// <summary>
        /// Method for fill threshold list for Wavelength Any
        /// </summary>
        /// <param name="olmMeasure">Olm Measurement</param>
        /// <param name="thresholds">OTDR Threshold Collection</param>
        /// <param name="fiberTypes">Different Fiber Type</param>
        /// <param name="wavelength">Wavelength</param>
        /// <param name="thresholdList">List of Threshold</param>
        /// <param name="isAxsMeasurement">True, if measurement is AxS measurement</param>
        /// <returns>Nothing</returns>
        public static void FillThresholdListForWavelengthAny(Ralsanex.Olm.OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, double wavelength, List<BasicThreshold> thresholdList, bool isAxsMeasurement = false)
        {
            // This first lookup uses the requested wavelength. AxS measurements search with
            // FiberTypes.None so that the fiber type takes no part in the match.
            var threshold = thresholds.FindByWavelength(wavelength, isAxsMeasurement ? FiberTypes.None : fiberTypes);

            // A combined trace replaces the first lookup with the wavelength of the first OTDR
            // parameter. This assumes OtdrParameters has at least one entry; if it is empty, the
            // indexer throws.
            if (olmMeasure.OtdrTraceType == OtdrTraceType.Combined)
            {
                threshold = thresholds.FindByWavelength(olmMeasure.OtdrParameters[0].Wavelength, isAxsMeasurement ? FiberTypes.None : fiberTypes);
            }

            //If there are custom thresholds, the find function will only match exact matches.
            //A situation will arise where there is no threshold for a wavelength 
            //within tolerance.
            if ((object)threshold != null)
            {
                // At most one threshold is added per call. The caller's list is appended to and
                // never cleared, so calling this twice can add the same threshold twice.
                thresholdList.Add(threshold);
            }
        }

        /// <summary>
        /// Method for fill threshold list for Wavelength Used
        /// </summary>
        /// <param name="olmMeasure">Olm Measurement</param>
        /// <param name="thresholds">OTDR Threshold Collection</param>
        /// <param name="fiberTypes">Different Fiber Type</param>
        /// <param name="thresholdList">List of Threshold</param>
        /// <param name="wavelengthUsed">Used Wavelength</param>
        /// <param name="isConfig">It is true if Reports are for configuration otherwise false</param>
        /// <param name="isAxsMeasurement">True, if measurement is AxS measurement</param>
        /// <returns>Nothing</returns>
        public static void FillThresholdListForWavelengthUsed(OlmMeasurement olmMeasure, BasicThresholdCollection thresholds, FiberTypes fiberTypes, List<BasicThreshold> thresholdList, double[] wavelengthUsed, bool isConfig, bool isAxsMeasurement = false)
        {
            // Each used wavelength adds at most one threshold. An empty array leaves thresholdList
            // unchanged.
            foreach (double currentWaveLength in wavelengthUsed)
            {
                // In configuration mode, 850 nm and 1300 nm (written in metres as 8.5e-07 and
                // 1.3e-06) force multimode. The override applies to the current wavelength only.
                var currentFiberTypes = fiberTypes;
                if (isConfig)
                {
                    // This is an exact double comparison. A value that differs even in its last
                    // bit, such as 8.5000001e-07, keeps the caller's fiber type.
                    if (currentWaveLength.Equals(8.5e-07) || currentWaveLength.Equals(1.3e-06))
                    {
                        currentFiberTypes = FiberTypes.Multimode;
                    }
                }
                // As in the single-wavelength method, AxS measurements look up thresholds with
                // FiberTypes.None.
                var threshold = thresholds.FindByWavelength(currentWaveLength, isAxsMeasurement ? FiberTypes.None : currentFiberTypes);
                // A combined trace looks up the first OTDR parameter's wavelength once for every
                // used wavelength. That means the same threshold can be added several times.
                if (olmMeasure.OtdrTraceType == OtdrTraceType.Combined)
                {
                    // Like the first lookup, AxS measurements search with FiberTypes.None here.
                    threshold = thresholds.FindByWavelength(olmMeasure.OtdrParameters[0].Wavelength, isAxsMeasurement ? FiberTypes.None : currentFiberTypes);
                }

                //If there are custom thresholds, the find function will only match exact matches.
                //A situation will arise where there is no threshold for a wavelength 
                //within tolerance.
                if ((object)threshold != null)
                {
                    thresholdList.Add(threshold);
                }
            }
        }

        /// <summary>
        /// Method for fill threshold list based on fiber types
        /// </summary>
        /// <param name="thresholds">OTDR Threshold Collection</param>
        /// <param name="fiberTypes">Different Fiber Type</param>
        /// <param name="thresholdList">List of Threshold</param>
        /// <returns>Nothing</returns>
        public static void FillThresholdListBasedOnFiberTypes(BasicThresholdCollection thresholds, FiberTypes fiberTypes, List<BasicThreshold> thresholdList)
        {
            // Keeps thresholds that either carry no fiber type of their own and fit the requested
            // type, or whose fiber type equals the requested type exactly.
            foreach (BasicThreshold basicThreshold in thresholds)
            {
                // A threshold with no fiber type gets one inferred from its wavelength: 850 nm or
                // 1300 nm count as multimode, and anything else counts as single mode.
                if (basicThreshold.FiberTypes == FiberTypes.None)
                {
                    var fiberTypeForThreshold = FiberTypes.SingleMode;
                    // The wavelength is converted to an integer from its formatted text, so the
                    // match depends on how the current formatter renders wavelengths. If the text
                    // cannot be parsed as a number, Convert.ToInt32 throws FormatException.
                    if (Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength, false)) == 850 ||
                        Convert.ToInt32(OtdrFormatter.CurrentFormatter.FormatWavelength(basicThreshold.Wavelength, false)) == 1300
                    )
                    {
                        fiberTypeForThreshold = FiberTypes.MultiMode;
                    }
                    // This is a subset test. It passes only when every flag in fiberTypes is also
                    // set in the inferred any-type mask, so a request that mixes single-mode and
                    // multimode flags matches neither.
                    if ((fiberTypeForThreshold & fiberTypes) == fiberTypes)
                    {
                        thresholdList.Add(basicThreshold);
                    }
                }
                else if (basicThreshold.FiberTypes == fiberTypes)
                {
                    // Thresholds that carry their own fiber type are matched by exact equality,
                    // not by overlapping flags.
                    thresholdList.Add(basicThreshold);
                }
            }
        }

        /// <summary>
        /// Prepares the Minimum link length along with its format.
        /// </summary>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="defaultMinimumLinkLength">Default Minimum link length.</param>
        /// <param name="minimumLinkLength">The minimum link length.</param>
        /// <param name="maximumLinkLength">The maximum link length.</param>
        /// <param name="thresholdIdentifier">The threshold identifier.</param>
        /// <param name="isDefaultApply">if set to <c>true</c> [is default apply].</param>
        public static void BuildMinimumLinkLength(Thresholds thresholds, ThresholdItemCollection measurementThresholds, Kernos.Unit unit,
            double defaultMinimumLinkLength, double minimumLinkLength, double maximumLinkLength, string thresholdIdentifier, bool isDefaultApply)
        {
            //Set Unit abt meter values and make logic for apply for minimum link length
            OtdrFormatter.CurrentFormatter.DistanceUnit = unit;
            // With no thresholds or no MinimumLinkLength entry, the apply flag is false, and
            // isDefaultApply is still used as its default.
            var isApplyForMinimumLinkLength = thresholds != null && thresholds.MinimumLinkLength != null ? new Field(string.Empty, thresholds.MinimumLinkLength.Applicable, isDefaultApply) : new Field(string.Empty, false, isDefaultApply);

            //Minimum Link Length as float numeric number and unit as unit string
            var minimumLinkLengthField = GetMinimumLinkLength(unit, thresholds?.MinimumLinkLength?.Fail ?? defaultMinimumLinkLength, defaultMinimumLinkLength, minimumLinkLength, maximumLinkLength);
            //add threshold Limit to final threshold measurement list
            measurementThresholds.Add(GetThreshold(Ralsanex.FastReporter.Common.Properties.Resources.MinLinkLength, string.Empty, isApplyForMinimumLinkLength, minimumLinkLengthField, null,
                null, ThresholdComparator.LessThenEqual, ThresholdType.Loss,
                true, string.Empty, thresholdIdentifier));
        }


        /// <summary>
        /// Decides whether loss or reflectance can be applied for link.
        /// </summary>
        /// <param name="isDynamicApplied">if set to <c>true</c> [is dynamic applied].</param>
        /// <param name="isElementsThresholdsApplied">if set to <c>true</c> [is elements thresholds applied].</param>
        /// <param name="isLossApplied">if set to <c>true</c> [is loss applied].</param>
        /// <param name="isReflectanceApplied">The is applied reflectance.</param>
        public static void CanApplyLossAndReflectance(bool isDynamicApplied, bool isElementsThresholdsApplied, out bool isLossApplied, out bool isReflectanceApplied)
        {
            // Dynamic thresholds turn on loss checking only. Reflectance is checked only when
            // element thresholds apply.
            isLossApplied = isElementsThresholdsApplied || isDynamicApplied;
            isReflectanceApplied = isElementsThresholdsApplied;
        }

        /// <summary>
        /// Prepares the minimum link length along with its format.
        /// </summary>
        /// <param name="thresholds">OTDR Threshold Collection</param>
        /// <param name="unit">Unit</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="minimumLinkLength">The minimum link length.</param>
        /// <param name="defaultMinimumLinkLength">Default Minimum link length.</param>
        /// <param name="maximumLinkLength">Maximum link length</param>
        /// <param name="minimumLinkLengthApplyDefaultValue">if set to <c>true</c> [minimum link length apply default value].</param>
        public static void BuildMinimumLinkLength(BasicThreshold thresholds, Unit unit, ThresholdItemCollection measurementThresholds,
            double minimumLinkLength, double defaultMinimumLinkLength, double maximumLinkLength, bool minimumLinkLengthApplyDefaultValue, string thresholdIdentifier)
        {
            //Set Unit abt meter values and make logic for apply for minimum link length
            OtdrFormatter.CurrentFormatter.DistanceUnit = unit;
            // This overload reads MinimumSpanLength from a single BasicThreshold. When that entry
            // is missing, the shown value falls back to minimumLinkLength, whereas the other
            // overload falls back to defaultMinimumLinkLength.
            var isApplyForMinimumLinkLength = thresholds != null && thresholds.MinimumSpanLength != null ? new Field(string.Empty, thresholds.MinimumSpanLength.Applicable, minimumLinkLengthApplyDefaultValue) : new Field(string.Empty, false, minimumLinkLengthApplyDefaultValue);

            //Minimum Link Length as float numeric number and unit as unit string
            var minimumLinkLengthField = GetMinimumLinkLength(unit, thresholds?.MinimumSpanLength?.Fail ?? minimumLinkLength, defaultMinimumLinkLength, minimumLinkLength, maximumLinkLength);

            //add threshold Limit to final threshold measurement list
            measurementThresholds.Add(GetThreshold(Ralsanex.FastReporter.Common.Properties.Resources.MinLinkLength, string.Empty, isApplyForMinimumLinkLength, minimumLinkLengthField, null, null,
                ThresholdComparator.LessThenEqual, ThresholdType.Loss,
                true, string.Empty, thresholdIdentifier));
        }

        /// <summary>
        /// Every length is converted from metres into the display unit. The precision of the main
        /// value comes from the default length in metres, while the precision of each range bound
        /// comes from that bound after conversion.
        /// </summary>
        private static RangeField GetMinimumLinkLength(Unit unit, double value, double defaultMinimumLinkLength, double minimumLinkLength, double maximumLinkLength)
        {
            // Precision is taken from the raw default length, not from the value being shown, so
            // it stays the same whatever the threshold.
            var significantDigitForMinimumLinkLength = OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(defaultMinimumLinkLength);

            return new RangeField(string.Empty, string.Empty, OtdrOlmConversionHelper.TransformValueByMeters(value, unit),
                OtdrOlmConversionHelper.GetLinkLengthUnit(unit), significantDigitForMinimumLinkLength,
                OtdrOlmConversionHelper.TransformValueByMeters(minimumLinkLength, unit),
                OtdrOlmConversionHelper.TransformValueByMeters(maximumLinkLength, unit),
                OtdrOlmConversionHelper.TransformValueByMeters(defaultMinimumLinkLength, unit),
                OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
                    OtdrOlmConversionHelper.TransformValueByMeters(minimumLinkLength, unit)),
                OtdrOlmConversionHelper.GetSignificantDigitForLinkLength(
                    OtdrOlmConversionHelper.TransformValueByMeters(maximumLinkLength, unit)));
        }

        #region Build Link ORL

        /// <summary>
        /// Prepares the link orl along with its format.
        /// </summary>
        /// <param name="basicThreshold">The basic threshold.</param>
        /// <param name="measurementThresholds">The measurement thresholds.</param>
        /// <param name="defaultSmMaximumLinkOrl">The default sm maximum link orl.</param>
        /// <param name="defaultMmMaximumLinkOrl">The default mm maximum link orl.</param>
        /// <param name="fiberTypes">The fiber types.</param>
        /// <param name="minimumLinkOrl">The minimum link orl.</param>
        /// <param name="maximumLinkOrl">The maximum link orl.</param>
        /// <param name="isDefaultApply">if set to <c>true</c> [is default apply].</param>
        public static void BuildLinkOrl(BasicThreshold basicThreshold, ThresholdItemCollection measurementThresholds, double defaultSmMaximumLinkOrl, double defaultMmMaximumLinkOrl, FiberTypes fiberTypes,
            double minimumLinkOrl, double maximumLinkOrl, string thresholdIdentifier, bool isDefaultApply)
        {
            // Both fields are set in exactly one of the two branches below, so each is always
            // assigned before the threshold item is built.
            Field applyForOrl;
            RangeField maximumLinkOrlField;
            //Set default value
            var defaultMaxOrl = OtdrOlmConversionHelper.IsSingleMode(fiberTypes)
                ? defaultSmMaximumLinkOrl
                : defaultMmMaximumLinkOrl;

            //If any measurement span orl is there then see the pass and fail criteria and whether apply for link or not
            if ((object)basicThreshold != null && basicThreshold.SpanOrl != null &&
                !Double.IsNaN(basicThreshold.SpanOrl.Fail))
            {
                // Precision follows the current formatter's ORL setting. The fallback branch below
                // uses a fixed 2 decimal digits instead.
                var significantDigitForOrl = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Orl);
                applyForOrl = new Field(string.Empty, basicThreshold.SpanOrl.Applicable, isDefaultApply);

                //Maximum Orl as float numeric number
                maximumLinkOrlField = new RangeField(string.Empty, string.Empty, basicThreshold.SpanOrl.Fail, "dB",
                    significantDigitForOrl,
                    minimumLinkOrl,
                    maximumLinkOrl,
                    defaultMaxOrl);
            }
            else
            {
                // When there is no usable span ORL, either because it is missing or its Fail value
                // is NaN, the threshold is not applied and shows the default value for the fiber
                // type.
                applyForOrl = new Field(string.Empty, false, isDefaultApply);

                //Maximum Orl as float numeric number
                maximumLinkOrlField = new RangeField(string.Empty, string.Empty, defaultMaxOrl, "dB", 2,
                    minimumLinkOrl,
                    maximumLinkOrl,
                    defaultMaxOrl);
            }
            //add threshold Limit to final threshold measurement list
            measurementThresholds.Add(GetThreshold(Ralsanex.FastReporter.Common.Properties.Resources.MaxLinkOrl, string.Empty, applyForOrl, maximumLinkOrlField, null, null,
                ThresholdComparator.LessThenEqual, ThresholdType.Loss,
                true, string.Empty, thresholdIdentifier));
        }

        #endregion Build Link ORL

        #region Prepare Threshold

        /// <summary>
        /// Returns the Threshold Item for report. 
        /// </summary>
        /// <param name="name"> custom Threshold Name.</param>
        /// <param name="predefinedThresholdName"> PreDefined threshold name (Eg: Minimal Link Length).</param>
        /// <param name="isApply">Apply for threshold.</param>
        /// <param name="failValue">Fail limit for threshold.</param>
        /// <param name="warningValue"> Warning limit for threshold.</param>
        /// <param name="waveLength">Applicable waveLength fo threshold.</param>
        /// <param name="comparisonOperator">comparaison type for threshold.</param>
        /// <param name="thresholdType">Type of threshold. Loss, Reflectance, Lenth.</param>
        /// <param name="isAbsoluteComparision">indicate absolute threshold value to its comnparision.</param>
        /// <param name="thresholdGroup">threshold group id.</param>
        /// <param name="thresholdIdentifier">Identifier assigned to the threshold.</param>
        /// <returns>
        /// Threshold Item.
        /// </returns>
        public static ThresholdItem GetThreshold(string name, string predefinedThresholdName, Field isApply, RangeField failValue, RangeField warningValue, double? waveLength,
                                                 ThresholdComparator comparisonOperator, ThresholdType thresholdType, bool isAbsoluteComparision, string thresholdGroup,
                                                 string thresholdIdentifier)
        {
            // Identifier and the group are set after construction. The group is stored in
            // ThresholdsTypeLoss, whatever the threshold type is.
            return new ThresholdItem(name, predefinedThresholdName, isApply, failValue, warningValue, waveLength,
                comparisonOperator, thresholdType, isAbsoluteComparision)
            {
                Identifier = thresholdIdentifier,
                ThresholdsTypeLoss = thresholdGroup
            };
        }


        /// <summary>
        /// Returns the Threshold Item for report. 
        /// </summary>
        /// <param name="name"> custom Threshold Name.</param>
        /// <param name="predefinedThresholdName"> PreDefined threshold name (Eg: Minimal Link Length).</param>
        /// <param name="isApply">Apply for threshold.</param>
        /// <param name="failValue">Fail limit for threshold.</param>
        /// <param name="warningValue"> Warning limit for threshold.</param>
        /// <param name="waveLength">Applicable waveLength fo threshold.</param>
        /// <param name="comparisonOperator">comparaison type for threshold.</param>
        /// <param name="thresholdType">Type of threshold. Loss, Reflectance, Lenth.</param>
        /// <param name="isAbsoluteComparision">indicate absolute threshold value to its comnparision.</param>
        /// <param name="thresholdGroup">threshold group id.</param>
        /// <param name="thresholdIdentifier">Identifier assigned to the threshold.</param>
        /// <param name="displayName">The display name.</param>
        /// <returns>
        /// Threshold Item.
        /// </returns>
        public static ThresholdItem GetThresholdWithDisplayName(string name, string predefinedThresholdName, Field isApply, RangeField failValue, RangeField warningValue, double? waveLength,
                                                                ThresholdComparator comparisonOperator, ThresholdType thresholdType, bool isAbsoluteComparision, string thresholdGroup,
                                                                string displayName, string thresholdIdentifier)
        {
            // Same as GetThreshold, except that displayName is passed to the constructor and null
            // is passed in the argument slot just before it.
            return new ThresholdItem(name, predefinedThresholdName, isApply, failValue, warningValue, waveLength,
                comparisonOperator, thresholdType, isAbsoluteComparision, null, displayName)
            {
                Identifier = thresholdIdentifier,
                ThresholdsTypeLoss = thresholdGroup
            };
        }
        #endregion Prepare Threshold

        #region Calculations
        
        /// <summary>
        /// Gets the custom elements.
        /// </summary>
        /// <param name="customElementCollection">The custom element collection.</param>
        /// <returns>Custom Element Name.</returns>
        public static string GetCustomElements(CustomElementCollection customElementCollection)
        {
            // Returns an empty string when no element counts toward maximum link loss.
            var customElements = string.Empty;
            // Only the first matching element in collection order is returned, even if several
            // have NumberUsedForMaximumLinkLoss greater than 0.
            foreach (var element in customElementCollection.Where(item => item.NumberUsedForMaximumLinkLoss > 0))
            {
                customElements = element.Name;
                break; // Only one element is configured
            }
            return customElements;
        }

        /// <summary>
        /// Gets the maximum splice loss and range of the splice loss
        /// </summary>
        /// <param name="basicThreshold">threshold value</param>
        /// <param name="isApplied">is apply</param>
        /// <param name="applyForMaximumSpliceLoss">apply for maximum splice loss</param>
        /// <param name="fiberTypes">fiber type</param>
        /// <param name="defaultSmSpliceLoss">default sm splice loss</param>
        /// <param name="defaultMmSpliceLoss">default mm splice loss</param>
        /// <param name="minimumSpliceLoss">minimum splice loss</param>
        /// <param name="maximumSpliceLoss">maximum splice loss</param>
        /// <returns>maximum splice loss and range</returns>
        public static RangeField BuildRangeForMaximumSpliceLoss(BasicThreshold basicThreshold, bool isApplied, out Field applyForMaximumSpliceLoss, FiberTypes fiberTypes,
            double defaultSmSpliceLoss, double defaultMmSpliceLoss, double minimumSpliceLoss, double maximumSpliceLoss)
        {
            //Get Default Splice Loss depend on Single or Multi fiber mode
            double defaultMaxSpliceLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultSmSpliceLoss : defaultMmSpliceLoss;
            // Starts from the default for the fiber type and is replaced only by a Fail value that
            // is not NaN.
            double measurementMaxSpliceLoss = defaultMaxSpliceLoss;

            // A fixed 3 digits is used when no threshold value is available. Otherwise the
            // precision follows the current formatter's loss setting.
            ushort measurementMaxSpliceLossSignificantDigit = 3;

            if ((object)basicThreshold != null && basicThreshold.SpliceLoss != null && !Double.IsNaN(basicThreshold.SpliceLoss.Fail))
            {
                measurementMaxSpliceLoss = basicThreshold.SpliceLoss.Fail;
                measurementMaxSpliceLossSignificantDigit = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
            }

            // For splice loss, whether the check applies comes only from isApplied. The
            // threshold's own Applicable flag is not read here, unlike in the reflectance builder.
            applyForMaximumSpliceLoss = new Field(string.Empty, isApplied, true);

            string unitOfMeasurement = "dB";

            //Maximum Splice Loss as float numeric number
            RangeField maximumSpliceLossField = new RangeField(string.Empty, string.Empty, measurementMaxSpliceLoss, unitOfMeasurement,
                measurementMaxSpliceLossSignificantDigit,
                minimumSpliceLoss,
                maximumSpliceLoss,
                defaultMaxSpliceLoss);

            return maximumSpliceLossField;
        }

        /// <summary>
        /// Gets the maximum connector loss and range of the connector loss
        /// </summary>
        /// <param name="basicThreshold">threshold value</param>
        /// <param name="isApplied">is apply</param>
        /// <param name="applyForMaximumConnectorLoss">apply for maximum connector loss</param>
        /// <param name="fiberTypes">fiber type</param>
        /// <param name="defaultSmConnectorLoss">default sm connector loss</param>
        /// <param name="defaultMmConnectorLoss">default mm connector loss</param>
        /// <param name="minimumConnectorLoss">minimum connector loss</param>
        /// <param name="maximumConnectorLoss">maximum connector loss</param>
        /// <returns>maximum connector loss and range</returns>
        public static RangeField BuildRangeForMaximumConnectorLoss(BasicThreshold basicThreshold, bool isApplied, out Field applyForMaximumConnectorLoss, FiberTypes fiberTypes,
            double defaultSmConnectorLoss, double defaultMmConnectorLoss, double minimumConnectorLoss, double maximumConnectorLoss)
        {
            //Get Default Connector Loss depend on Single or Multi fiber mode
            double defaultMaximumConnectorLoss = OtdrOlmConversionHelper.IsSingleMode(fiberTypes) ? defaultSmConnectorLoss : defaultMmConnectorLoss;
            // A fixed 3 digits is used when no threshold value is available. Otherwise the
            // precision follows the formatter's loss setting.
            ushort significantDigitForConnectorLoss = 3;
            double maximumConnectorLoss1 = defaultMaximumConnectorLoss;

            if ((object)basicThreshold != null && basicThreshold.ConnectorLoss != null && !Double.IsNaN(basicThreshold.ConnectorLoss.Fail))
            {
                significantDigitForConnectorLoss = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Loss);
                maximumConnectorLoss1 = basicThreshold.ConnectorLoss.Fail;
            }

            // For connector loss, whether the check applies comes only from isApplied, not from
            // ConnectorLoss.Applicable.
            applyForMaximumConnectorLoss = new Field(string.Empty, isApplied, true);

            string unitOfMeasurement = "dB";

            //Maximum Connector Loss as float numeric number
            var maximumConnectorLossField = new RangeField(string.Empty, string.Empty, maximumConnectorLoss1, unitOfMeasurement,
                significantDigitForConnectorLoss,
                minimumConnectorLoss,
                maximumConnectorLoss,
                defaultMaximumConnectorLoss);

            return maximumConnectorLossField;
        }

        /// <summary>
        /// Gets the maximum connector reflectance and range of the connector reflectance.
        /// </summary>
        /// <param name="basicThreshold">threshold value</param>
        /// <param name="isApplied">is apply</param>
        /// <param name="applyForMaximumConnectorReflectance">apply for maximum connector reflectance</param>
        /// <param name="fiberTypes">fiber type</param>
        /// <param name="defaultSmConnectorReflectance">default sm connector reflectance</param>
        /// <param name="defaultMmConnectorReflectance">default mm connector reflectance</param>
        /// <param name="minimumConnectorReflectance">minimum connector reflectance</param>
        /// <param name="maximumConnectorReflectance">maximum connector reflectance</param>
        /// <returns>maximum connector reflectance and range</returns>
        public static RangeField BuildRangeFieldForMaximumConnectorReflectance(BasicThreshold basicThreshold, bool isApplied, out Field applyForMaximumConnectorReflectance,
            FiberTypes fiberTypes, double defaultSmConnectorReflectance, double defaultMmConnectorReflectance, double minimumConnectorReflectance, double maximumConnectorReflectance)
        {
            //Get Default Connector Reflectance depend on Single or Multi fiber mode
            double defaultMaxConnectorReflectance = OtdrOlmConversionHelper.IsSingleMode(fiberTypes)
                ? defaultSmConnectorReflectance
                : defaultMmConnectorReflectance;

            // A fixed 1 digit is used when no threshold value is available. Otherwise the
            // precision follows the formatter's reflectance setting.
            ushort significantDigitForConnectorReflectance = 1;
            double maximumConnectorReflectance1 = defaultMaxConnectorReflectance;
            bool isApply = isApplied;

            if ((object)basicThreshold != null && basicThreshold.Reflectance != null &&
                !Double.IsNaN(basicThreshold.Reflectance.Fail))
            {
                significantDigitForConnectorReflectance = OtdrOlmConversionHelper.GetSignificantDigit(OtdrFormatter.CurrentFormatter.Reflectance);
                maximumConnectorReflectance1 = basicThreshold.Reflectance.Fail;
                // Reflectance is the only builder in this file where a valid threshold overrides
                // the caller's isApplied flag with its own Applicable setting.
                isApply = basicThreshold.Reflectance.Applicable;
            }

            applyForMaximumConnectorReflectance = new Field(string.Empty, isApply, true);

            string unitOfMeasurement = "dB";

            //Maximum Connector Refletance as float numeric number
            var maximumConnectorReflectanceField =
                new RangeField(string.Empty, string.Empty, maximumConnectorReflectance1, unitOfMeasurement,
                significantDigitForConnectorReflectance, minimumConnectorReflectance,
                maximumConnectorReflectance, defaultMaxConnectorReflectance);

            return maximumConnectorReflectanceField;
        }

        #endregion Calculations
        #endregion Public Static Functions
    }
}
