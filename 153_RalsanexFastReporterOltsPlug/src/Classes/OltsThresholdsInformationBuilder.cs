/*
 * Turns the custom thresholds in an OLTS measurement's test configuration into a
 * ThresholdItemCollection for a report. BuildThresholdInformation is the only public entry point.
 * It reads the fiber types, measured wavelengths and custom thresholds, then filters the
 * thresholds for each value kind with one of two selector methods. Each filtered list goes to a
 * Build method that appends ThresholdItem entries to one shared collection. Every item is stamped
 * with the identifier that the entry call stores in an instance field, so that field must be set
 * before any Build method runs. All builders except the max dynamic loss one also add disabled
 * placeholder rows where no threshold applies.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.OltsPlug.Properties;
using Ralsanex.Kernos.Optical;
using Ralsanex.Oltsx;
using Ralsanex.Oltsx.Thresholds;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.FastReporter.OltsPlug.Classes
{
    /// <summary>
    /// The private methods keep no state between calls except the identifier field, which each
    /// BuildThresholdInformation call overwrites. The threshold lists and the result collection are
    /// created fresh on every call.
    /// </summary>
    internal class OltsThresholdsInformationBuilder
    {
        /// <summary>
        /// Identifier written into every ThresholdItem this class creates. The entry method assigns
        /// it from its argument, and all Build methods read this field rather than a parameter.
        /// </summary>
        string thresholdIdentifier = string.Empty;
        StandardsRepository standardRepositoryInstance = StandardsRepository.Instance;

        /// <summary>
        /// Builds the threshold information.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        public ThresholdItemCollection BuildThresholdInformation(OltsxMeasurement measurement, string thresholdIdentier)
        {
            // This assignment must come first, because every Build call below tags its items from
            // the field.
            thresholdIdentifier = thresholdIdentier;
            ThresholdItemCollection measurementThresholds = new ThresholdItemCollection();

            // The reader object must be an OltsMeasurement: with any other type the as-cast gives
            // null and reading TestConfiguration throws. Fiber types and custom thresholds come
            // from this configuration, while the certification flag passed further down is read
            // from measurement.TestConfiguration.
            var testConfiguration = (measurement.MeasurementReaderObject as OltsMeasurement).TestConfiguration;
            FiberTypes fiberType = testConfiguration.FiberTypes;
            // The measured wavelengths are compared by exact double equality against threshold
            // wavelengths in every selector and builder below.
            double[] wavelengthUsed = measurement.WavelengthsUsed;
            var oltsThresholds = testConfiguration.CustomThresholds;

            // The call order fixes the row order in the returned collection: max link loss, min
            // link loss, max dynamic loss, ORL, length, splice, attenuation, then the three
            // connector variants. This kind uses the wavelength-aware selector, so thresholds for
            // wavelengths that were not measured are dropped before building.
            var foundValueKindMaxLinkLoss = GetWavelengthDedependentApplicableThresholds(oltsThresholds, ValueKind.LinkLoss, fiberType, wavelengthUsed);
            BuildMaxLinkLossField(wavelengthUsed, foundValueKindMaxLinkLoss, measurementThresholds);

            var foundValueKindMinLinkLoss = GetWavelengthDedependentApplicableThresholds(oltsThresholds, ValueKind.MinLinkLoss, fiberType, wavelengthUsed);
            BuildMinLinkLossField(wavelengthUsed, foundValueKindMinLinkLoss, measurementThresholds);

            var foundValueKindAverageAndWorstLoss = GetWavelengthDedependentApplicableThresholds(oltsThresholds, ValueKind.ConnectorLoss, fiberType, wavelengthUsed);
            // The builder receives the whole threshold set and the measurement as well, because
            // its fail value is calculated rather than copied from the threshold.
            BuildMaxDynamicLossField(oltsThresholds, wavelengthUsed, foundValueKindAverageAndWorstLoss, measurementThresholds, measurement);

            // ORL, length, splice and connector kinds use the wavelength-independent selector, and
            // their builders repeat the wavelength test themselves before adding a row.
            var foundValueKindMinLinkORL = GetWavelengthIndependentApplicableThresholds(oltsThresholds, ValueKind.LinkOrl, fiberType);
            BuildLinkOrlField(wavelengthUsed, foundValueKindMinLinkORL, measurementThresholds);

            var foundValueKindMaxLinkLength = GetWavelengthIndependentApplicableThresholds(oltsThresholds, ValueKind.LinkLength, fiberType);
            BuildLinkLength(wavelengthUsed, foundValueKindMaxLinkLength, measurementThresholds);

            var foundValueKindSpliceLoss = GetWavelengthIndependentApplicableThresholds(oltsThresholds, ValueKind.SpliceLoss, fiberType);
            BuildSpliceLossField(wavelengthUsed, foundValueKindSpliceLoss, measurementThresholds, measurement.TestConfiguration.ActiveCertification);

            var foundValueKindFiberAttenuation = GetWavelengthDedependentApplicableThresholds(oltsThresholds, ValueKind.Attenuation, fiberType, wavelengthUsed);
            // Attenuation goes through the wavelength-aware selector like the link-loss kinds, and
            // its builder also adds one placeholder per uncovered measured wavelength.
            BuildAttenuationField(wavelengthUsed, foundValueKindFiberAttenuation, measurementThresholds, measurement.TestConfiguration.ActiveCertification);

            var foundValueKindConnectorLoss = GetWavelengthIndependentApplicableThresholds(oltsThresholds, ValueKind.ConnectorLoss, fiberType);
            // One builder serves all three connector kinds. The ValueKind argument only chooses
            // the category label, and each call adds at least one row for its kind.
            BuildConnectorLossField(wavelengthUsed, foundValueKindConnectorLoss, measurementThresholds, ValueKind.ConnectorLoss, measurement.TestConfiguration.ActiveCertification);

            var foundValueKindConnectorLossFirst = GetWavelengthIndependentApplicableThresholds(oltsThresholds, ValueKind.DynamicFirstConnectorLoss, fiberType);
            BuildConnectorLossField(wavelengthUsed, foundValueKindConnectorLossFirst, measurementThresholds, ValueKind.DynamicFirstConnectorLoss, measurement.TestConfiguration.ActiveCertification);

            var foundValueKindConnectorLossLast = GetWavelengthIndependentApplicableThresholds(oltsThresholds, ValueKind.DynamicLastConnectorLoss, fiberType);
            BuildConnectorLossField(wavelengthUsed, foundValueKindConnectorLossLast, measurementThresholds, ValueKind.DynamicLastConnectorLoss, measurement.TestConfiguration.ActiveCertification);
            // The collection always holds at least one row each for ORL, length, splice and the
            // three connector kinds, because those builders fall back to placeholders.
            return measurementThresholds;
        }

        /// <summary>
        /// GET WAVELENGTH INDEPENDENT APPLICABLE THRESHOLDS
        /// </summary>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="valueType">Type of the value.</param>
        /// <param name="types">The types.</param>
        private List<ThresholdValue> GetWavelengthIndependentApplicableThresholds(OltsThresholds thresholds, ValueKind valueType, FiberTypes types)
        {
            // Keeps thresholds of the given kind whose fiber-type flags contain every flag in
            // types. For example, with types = A|B, a threshold marked A|B|C passes but one marked
            // only A fails. If types is zero, every threshold of that kind passes. A null or empty
            // threshold set returns an empty list, never null.
            List<ThresholdValue> foundThresholds = new List<ThresholdValue>();
            if (thresholds != null && thresholds.Values.Count > 0)
            {
                foreach (ThresholdValue th in thresholds.Values)
                {
                    if (th.Kind == valueType && (th.FiberTypes & types) == types)
                        foundThresholds.Add(th);
                }
            }
            return foundThresholds;
        }

        /// <summary>
        /// GET WAVELENGTH DEPENDENT APPLICABLE THRESHOLDS
        /// </summary>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="valueType">Type of the value.</param>
        /// <param name="types">The types.</param>
        /// <param name="wavelengths">The wavelengths.</param>
        private List<ThresholdValue> GetWavelengthDedependentApplicableThresholds(OltsThresholds thresholds, ValueKind valueType, FiberTypes types, double[] wavelengths)
        {
            // Applies the same kind and fiber-type test as the independent selector, plus a
            // wavelength test. A null or empty threshold set again returns an empty list.
            List<ThresholdValue> foundThresholds = new List<ThresholdValue>();
            if (thresholds != null && thresholds.Values.Count > 0)
            {
                foreach (ThresholdValue th in thresholds.Values)
                {
                    if (th.Kind == valueType && (th.FiberTypes & types) == types)
                    {
                        // A threshold passes if it is marked as applying to any wavelength, or if
                        // its wavelength exactly equals a measured value. A value that differs
                        // only by rounding does not match. wavelengths must be non-null once any
                        // threshold passes the kind test.
                        if (th.Wavelength.IsAny() || wavelengths.Contains(th.Wavelength.Value))
                            foundThresholds.Add(th);
                    }
                }
            }
            return foundThresholds;
        }

        /// <summary>
        /// Builds the link orl field.
        /// </summary>
        /// <param name="wavelengthUsed">The wavelength used.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The meaasurement thresholds.</param>
        private void BuildLinkOrlField(double[] wavelengthUsed, List<ThresholdValue> thresholds, ThresholdItemCollection measurementThresholds)
        {
            // failV starts as NaN and is assigned only together with found = true. So when the
            // fallback runs it is still NaN, and the placeholder always receives 50.
            bool found = false;
            double failV = double.NaN;
            if (thresholds != null && thresholds.Count > 0)
            {
                foreach (ThresholdValue threshold in thresholds)
                {
                    // The list came from the wavelength-independent selector, so this is the only
                    // wavelength filter for ORL. One item is added per matching threshold, so two
                    // matching thresholds give two ORL rows.
                    if (threshold.Wavelength.IsAny() || wavelengthUsed.Any(w => w == threshold.Wavelength.Value))
                    {
                        failV = threshold.Fail;
                        bool isEnabled = threshold.IsEnabled;

                        RangeField rangeField = new RangeField(Resource.MINIMUM_LINK_ORL, failV, "dB",
                            2, 0d, 60d, 50d);

                        Field ap = new Field("IsApply", isEnabled, true);

                        // The sixth argument is null here, where the per-wavelength builders pass
                        // a scaled wavelength, so ORL rows are not tied to a wavelength.
                        ThresholdItem thresholdItem = new ThresholdItem(Resource.MINIMUM_LINK_ORL,
                            Resource.Custom_File, ap, rangeField, null, null,
                            ThresholdComparator.LessThen, ThresholdType.Basic)
                        {
                            Identifier = thresholdIdentifier
                        };
                        measurementThresholds.Add(thresholdItem);
                        found = true;
                    }
                }
            }
            // Guarantees one ORL row in the report: when nothing matched, a disabled item is added
            // with the same constants as the matched case.
            if (!found)
            {
                if (double.IsNaN(failV))
                {
                    failV = 50;
                }
                RangeField rangeField = new RangeField(Resource.MINIMUM_LINK_ORL, failV, "dB",
                    2, 0d, 60d, 50d);

                Field ap = new Field("IsApply", false, true);

                ThresholdItem thresholdItem = new ThresholdItem(Resource.MINIMUM_LINK_ORL,
                    Resource.Custom_File, ap, rangeField, null, null,
                    ThresholdComparator.LessThen, ThresholdType.Basic)
                {
                    Identifier = thresholdIdentifier
                };
                measurementThresholds.Add(thresholdItem);
            }
        }
        /// <summary>
        /// Builds the length of the link.
        /// </summary>
        /// <param name="wavelengthsUsed">The wavelengths used.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The meaasurement thresholds.</param>
        private void BuildLinkLength(double[] wavelengthsUsed, List<ThresholdValue> thresholds, ThresholdItemCollection measurementThresholds)
        {
            // Configures the shared formatter instance. Auto-formatting and the application
            // distance unit stay set on CurrentFormatter after this method returns, so later users
            // of the formatter see them too.
            OltsFormatter cf = OltsFormatter.CurrentFormatter;
            cf.AutoFormatDistance = true;
            cf.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            double defValue = Convert.ToDouble(cf.FormatDistance(10000, false));

            bool found = false;
            if (thresholds != null && thresholds.Count > 0)
            {
                foreach (ThresholdValue threshold in thresholds)
                {
                    // A threshold tied to a wavelength that is not in the measurement is skipped.
                    // A threshold marked Any always passes, so several Any thresholds give several
                    // length rows.
                    if (!threshold.Wavelength.IsAny())
                    {
                        if (!wavelengthsUsed.ToList().Contains(threshold.Wavelength.Value))
                            continue;
                    }

                    // The fail value is passed to RangeField as the formatted string, not as a
                    // number. Its significant digits are derived from the raw fail value using the
                    // same formatter, so the displayed precision follows the chosen unit.
                    string failV = cf.FormatDistance(threshold.Fail, false);

                    ushort significantDigits = OltsFileProcessing.GetSignificantDigitForLinkLength
                        (threshold.Fail, cf);

                    bool isEnabled = threshold.IsEnabled;

                    Field ap = new Field("IsApply", isEnabled, true);

                    RangeField rangeField = new RangeField(Resource.MaximumLinkLength, failV,
                        ServiceRepository.ApplicationSetting.DistanceUnit.ToString(),
                        significantDigits, Convert.ToDouble(cf.FormatDistance(0, false)),
                        Convert.ToDouble(cf.FormatDistance(300000, false)), Convert.ToDouble(defValue));

                    ThresholdItem thresholdItem = new ThresholdItem(Resource.MaximumLinkLength,
                        Resource.Custom_File, ap, rangeField, null, null,
                        ThresholdComparator.LessThen, ThresholdType.Basic)
                    {
                        Identifier = thresholdIdentifier
                    };
                    measurementThresholds.Add(thresholdItem);
                    found = true;
                }
            }
            // Fallback row: disabled, showing the formatted default distance with one significant
            // digit and the same bounds as matched rows.
            if (!found)
            {
                double failV = Convert.ToDouble(cf.FormatDistance(10000, false));

                Field ap = new Field("IsApply", false, true);

                RangeField rangeField = new RangeField(Resource.MaximumLinkLength,
                    failV, ServiceRepository.ApplicationSetting.DistanceUnit.ToString(), 1,
                    Convert.ToDouble(cf.FormatDistance(0, false)),
                    Convert.ToDouble(cf.FormatDistance(300000, false)), defValue);

                ThresholdItem thresholdItem = new ThresholdItem(Resource.MaximumLinkLength,
                    Resource.Custom_File, ap, rangeField, null, null,
                    ThresholdComparator.LessThen, ThresholdType.Basic)
                {
                    Identifier = thresholdIdentifier
                };
                measurementThresholds.Add(thresholdItem);
            }
        }

        /// <summary>
        /// Builds the min link loss field.
        /// </summary>
        /// <param name="wavelengthsUsed">The wavelengths used.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The meaasurement thresholds.</param>
        private void BuildMinLinkLossField(double[] wavelengthsUsed,
            List<ThresholdValue> thresholds, ThresholdItemCollection measurementThresholds)
        {
            // Records which wavelengths received an item, so that the second loop adds
            // placeholders only for measured wavelengths still uncovered.
            List<double> lstWavelengthFound = new List<double>();
            if (thresholds != null && thresholds.Count > 0)
            {
                foreach (ThresholdValue threshold in thresholds)
                {
                    if (!threshold.Wavelength.IsAny())
                    {
                        if (!wavelengthsUsed.ToList().Contains(threshold.Wavelength.Value))
                            continue;
                    }
                    double failV = threshold.Fail;
                    // A NaN fail value becomes 0 before display. The max link loss builder does
                    // not do this and passes NaN through unchanged.
                    failV = double.IsNaN(failV) ? 0 : failV;
                    bool isEnabled = threshold.IsEnabled;

                    RangeField rangeField = new RangeField(Resource.MinimumLinkLoss, failV, "dB", 2, 0.0, 50.0, 0.0);

                    Field ap = new Field("IsApply", isEnabled, true);

                    // The wavelength is multiplied by 10^9 before being given to the item. For
                    // example, a stored 1.31e-6 becomes about 1310, subject to floating-point
                    // rounding.
                    ThresholdItem thresholdItem = new ThresholdItem(Resource.MinimumLinkLoss,
                        Resource.Custom_File, ap, rangeField, null,
                        threshold.Wavelength.Value * Math.Pow(10, 9),
                        ThresholdComparator.LessThen, ThresholdType.Basic)
                    {
                        Identifier = thresholdIdentifier
                    };
                    measurementThresholds.Add(thresholdItem);

                    lstWavelengthFound.Add((double)threshold.Wavelength);
                }
            }
            // Each measured wavelength without a matched row gets a disabled 0 dB row. Duplicates
            // in wavelengthsUsed produce duplicate placeholders, because this loop does not update
            // the found list.
            foreach (double wave in wavelengthsUsed)
            {
                if (!lstWavelengthFound.Contains(wave))
                {
                    RangeField rangeField = new RangeField(Resource.MinimumLinkLoss, 0,
                        "dB", 2, 0.0, 50.0, 0.0);

                    Field ap = new Field("IsApply", false, true);

                    ThresholdItem thresholdItem = new ThresholdItem(Resource.MinimumLinkLoss,
                        Resource.Custom_File, ap, rangeField, null, wave * Math.Pow(10, 9),
                        ThresholdComparator.LessThen, ThresholdType.Basic)
                    {
                        Identifier = thresholdIdentifier
                    };
                    measurementThresholds.Add(thresholdItem);
                }
            }
        }

        /// <summary>
        /// Builds the max dynamic loss field.
        /// </summary>
        /// <param name="oltsThresholds">The olts thresholds.</param>
        /// <param name="wavelengthsUsed">The wavelengths used.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The meaasurement thresholds.</param>
        /// <param name="measurement">The measurement.</param>
        private void BuildMaxDynamicLossField(OltsThresholds oltsThresholds, double[] wavelengthsUsed,
            List<ThresholdValue> thresholds, ThresholdItemCollection measurementThresholds, OltsxMeasurement measurement)
        {
            // Changes the shared validator: average and worst loss is switched on and the distance
            // unit is set, and both settings persist for later users of CurrentValidator.
            // Validation runs on every call, even when no threshold matches or no calculation is
            // wanted.
            OltsValidator.CurrentValidator.AverageAndWorstLossEnabled = true;
            OltsValidator oltsValidator = OltsValidator.CurrentValidator;
            oltsValidator.DistanceUnit = ServiceRepository.ApplicationSetting.DistanceUnit;

            // Validates the duplex measurement in the main unit role and keeps only its length
            // info, whose value feeds the dynamic loss calculation below.
            MeterInfo info = oltsValidator.ValidateMeasure(measurement.DuplexMeasurement, true, UnitRole.Main).LengthInfo;
            // The calculated limit is shown only when custom thresholds, custom dynamic link loss
            // and active certification are all on. If any one is off, every row from this builder
            // carries NaN as its fail value.
            bool calculateAndDisplay = measurement.TestConfiguration.ApplyCustomThresholds &&
                measurement.TestConfiguration.CustomDynamicLinkLoss && measurement.TestConfiguration.ActiveCertification;
            // Unlike the other builders, this one adds no placeholder: with no matching threshold,
            // the collection gets no max dynamic loss row at all.
            if (thresholds != null && thresholds.Count > 0)
            {
                foreach (ThresholdValue threshold in thresholds)
                {
                    if (threshold.Wavelength.IsAny() || wavelengthsUsed.ToList().Contains((double)threshold.Wavelength))
                    {
                        // GetMaxDynamicLoss receives the full threshold set, this threshold's
                        // wavelength and the validated length, so the limit can differ between
                        // wavelengths of the same measurement.
                        double failV = calculateAndDisplay ? OltsFileProcessing.GetMaxDynamicLoss(measurement,
                            oltsThresholds, threshold.Wavelength, info.Value) : double.NaN;
                        bool isEnabled = threshold.IsEnabled;

                        // The label comes from the common resource manager by key rather than from
                        // Resource, and the same key is looked up again for the item's name.
                        RangeField rangeField = new RangeField(OltsProjectPropertiesSetting.CommonResourceManager.
                            GetString("MaxDynamicLoss"), failV, "dB", 2, 0, 50, 0);

                        Field ap = new Field("IsApply", isEnabled, true);

                        ThresholdItem thresholdItem = new ThresholdItem(OltsProjectPropertiesSetting.CommonResourceManager.GetString("MaxDynamicLoss"), Resource.Custom_File, ap, rangeField, null,
                            threshold.Wavelength.Value * Math.Pow(10, 9), ThresholdComparator.LessThen, ThresholdType.Basic)
                        {
                            Identifier = thresholdIdentifier
                        };
                        measurementThresholds.Add(thresholdItem);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the max link loss field.
        /// </summary>
        /// <param name="wavelengthsUsed">The wavelengths used.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The meaasurement thresholds.</param>
        private void BuildMaxLinkLossField(double[] wavelengthsUsed, List<ThresholdValue> thresholds, ThresholdItemCollection measurementThresholds)
        {
            // Tracks wavelengths that got a row, with the same role as in the min link loss
            // builder.
            List<double> lstWavelengthFound = new List<double>();
            if (thresholds != null && thresholds.Count > 0)
            {
                foreach (ThresholdValue threshold in thresholds)
                {
                    if (!threshold.Wavelength.IsAny())
                    {
                        if (!wavelengthsUsed.ToList().Contains(threshold.Wavelength.Value))
                            continue;
                    }
                    // The fail value is used as is: a NaN here reaches the RangeField unchanged.
                    double failV = threshold.Fail;
                    bool isEnabled = threshold.IsEnabled;

                    RangeField rangeField = new RangeField(Resource.MaximumLinkLoss, failV, "dB", 2, 0.0, 50.0, 1.0);

                    Field ap = new Field("IsApply", isEnabled, true);

                    ThresholdItem thresholdItem = new ThresholdItem(Resource.MaximumLinkLoss,
                        Resource.Custom_File, ap, rangeField, null, threshold.Wavelength.Value *
                        Math.Pow(10, 9), ThresholdComparator.LessThen, ThresholdType.Basic)
                    {
                        Identifier = thresholdIdentifier
                    };
                    // Rows are added in threshold order, so a measured wavelength with two
                    // matching thresholds gets two max link loss rows.
                    measurementThresholds.Add(thresholdItem);

                    lstWavelengthFound.Add((double)threshold.Wavelength);
                }
            }
            // Uncovered measured wavelengths get a disabled placeholder with fail value 1 dB.
            // Duplicate measured wavelengths give duplicate placeholders.
            foreach (double wave in wavelengthsUsed)
            {
                if (!lstWavelengthFound.Contains(wave))
                {
                    RangeField rangeField = new RangeField(Resource.MaximumLinkLoss, 1,
                        "dB", 2, 0.0, 50.0, 1.0);

                    Field ap = new Field("IsApply", false, true);

                    ThresholdItem thresholdItem = new ThresholdItem(Resource.MaximumLinkLoss,
                        Resource.Custom_File, ap, rangeField, null, wave * Math.Pow(10, 9),
                        ThresholdComparator.LessThen, ThresholdType.Basic)
                    {
                        Identifier = thresholdIdentifier
                    };
                    measurementThresholds.Add(thresholdItem);
                }
            }
        }

        /// <summary>
        /// Builds the connector loss field.
        /// </summary>
        /// <param name="wavelengthsUsed">The wavelengths used.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The meaasurement thresholds.</param>
        /// <param name="valueType">Type of the value.</param>
        /// <param name="certificationApplied">if set to <c>true</c> [certification applied].</param>
        private void BuildConnectorLossField(double[] wavelengthsUsed, List<ThresholdValue> thresholds,
            ThresholdItemCollection measurementThresholds, ValueKind valueType, bool certificationApplied)
        {
            // A kind other than the three handled ones leaves the category as an empty string for
            // both the range field and the item.
            string category = string.Empty;
            if (valueType == ValueKind.ConnectorLoss)
            {
                category = Resource.ConnectorLoss;
            }
            else if (valueType == ValueKind.DynamicFirstConnectorLoss)
            {
                category = Resource.Connector_First;
            }
            else if (valueType == ValueKind.DynamicLastConnectorLoss)
            {
                category = Resource.Connector_Last;
            }

            // These locals live outside the loop. failV stays 0 until a threshold matches, so the
            // fallback row always shows 0. isEnabled stays false unless certification is applied.
            bool isEnabled = false;
            double defVal = 0.0;
            double failV = 0;
            double minV = -5;
            double maxV = 5;
            bool found = false;

            if (thresholds != null && thresholds.Count > 0)
            {
                foreach (ThresholdValue threshold in thresholds)
                {
                    // The list is wavelength-independent, so this test drops thresholds tied to a
                    // wavelength that was not measured. The cast on the wavelength is only
                    // evaluated when it is not Any.
                    if (threshold.Wavelength.IsAny() || wavelengthsUsed.ToList().Contains((double)threshold.Wavelength))
                    {
                        // Without active certification the enabled flag stays false, whatever the
                        // threshold says. certificationApplied is also passed as the Field's third
                        // argument, where placeholder rows pass true.
                        if (certificationApplied)
                            isEnabled = threshold.IsEnabled;
                        failV = threshold.Fail;

                        RangeField rangeField = new RangeField(category, failV, "dB", 2, minV, maxV, defVal);

                        Field ap = new Field("IsApply", isEnabled, certificationApplied);

                        ThresholdItem thresholdItem = new ThresholdItem(category, Resource.Custom_File, ap, rangeField,
                            null, null, ThresholdComparator.LessThen, ThresholdType.Basic)
                        {
                            Identifier = thresholdIdentifier
                        };
                        measurementThresholds.Add(thresholdItem);
                        found = true;
                    }
                }
            }
            // When nothing matched, one disabled row is added for this kind. So each of the three
            // connector categories always appears, even with an empty threshold set.
            if (!found)
            {
                RangeField rangeField = new RangeField(category, failV, "dB", 2, minV, maxV, defVal);
                Field ap = new Field("IsApply", false, true);

                ThresholdItem thresholdItem = new ThresholdItem(category, Resource.Custom_File, ap, rangeField,
                    null, null, ThresholdComparator.LessThen, ThresholdType.Basic)
                {
                    Identifier = thresholdIdentifier
                };
                measurementThresholds.Add(thresholdItem);
            }
        }
        /// <summary>
        /// Builds the splice loss field.
        /// </summary>
        /// <param name="wavelengthsUsed">The wavelengths used.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The meaasurement thresholds.</param>
        /// <param name="certificationApplied">if set to <c>true</c> [certification applied].</param>
        private void BuildSpliceLossField(double[] wavelengthsUsed, List<ThresholdValue> thresholds,
            ThresholdItemCollection measurementThresholds, bool certificationApplied)
        {
            // Follows the same pattern as the connector-loss builder, with a fixed category and
            // the same -5 to 5 constants.
            string category = Resource.SpliceLoss;

            bool isEnabled = false;
            // failV stays 0 unless a threshold matches, so the fallback row always carries 0.
            double failV = 0;
            bool found = false;
            if (thresholds != null && thresholds.Count > 0)
            {
                foreach (ThresholdValue threshold in thresholds)
                {
                    if (threshold.Wavelength.IsAny() || wavelengthsUsed.ToList().Contains((double)threshold.Wavelength))
                    {
                        // The enabled state is taken from the threshold only while certification
                        // is active; otherwise every matched row is disabled.
                        if (certificationApplied)
                            isEnabled = threshold.IsEnabled;
                        failV = threshold.Fail;

                        RangeField rangeField = new RangeField(category, failV, "dB", 2, -5, 5, 0.0);

                        Field ap = new Field("IsApply", isEnabled, certificationApplied);

                        ThresholdItem thresholdItem = new ThresholdItem(category, Resource.Custom_File, ap,
                            rangeField, null, null, ThresholdComparator.LessThen, ThresholdType.Basic)
                        {
                            Identifier = thresholdIdentifier
                        };
                        measurementThresholds.Add(thresholdItem);
                        found = true;
                    }
                }
            }
            // A single disabled splice row is added when no threshold matched, so the category is
            // always present.
            if (!found)
            {
                RangeField rangeField = new RangeField(category, failV, "dB", 2, -5, 5, 0.0);
                Field ap = new Field("IsApply", false, true);

                ThresholdItem thresholdItem = new ThresholdItem(category, Resource.Custom_File, ap,
                    rangeField, null, null, ThresholdComparator.LessThen, ThresholdType.Basic)
                {
                    Identifier = thresholdIdentifier
                };
                measurementThresholds.Add(thresholdItem);
            }
        }
        /// <summary>
        /// Builds the attenuation field.
        /// </summary>
        /// <param name="wavelengthsUsed">The wavelengths used.</param>
        /// <param name="thresholds">The thresholds.</param>
        /// <param name="measurementThresholds">The meaasurement thresholds.</param>
        /// <param name="certificationApplied">if set to <c>true</c> [certification applied].</param>
        private void BuildAttenuationField(double[] wavelengthsUsed, List<ThresholdValue> thresholds,
            ThresholdItemCollection measurementThresholds, bool certificationApplied)
        {
            // Collects the wavelengths that got a row, so that afterwards placeholders are added
            // only for the remaining measured wavelengths.
            List<double> lstWavelengthFound = new List<double>();
            if (thresholds != null && thresholds.Count > 0)
            {
                foreach (ThresholdValue threshold in thresholds)
                {
                    if (!threshold.Wavelength.IsAny())
                    {
                        // Uses LINQ Contains on the array directly, with the same exact-equality
                        // rule as the other builders.
                        if (!wavelengthsUsed.Contains(threshold.Wavelength.Value))
                            continue;
                    }
                    bool isEnabled = false;
                    double failV = threshold.Fail;
                    // As with splice and connector loss, a row is enabled only when certification
                    // is active and the threshold itself is enabled.
                    if (certificationApplied)
                        isEnabled = threshold.IsEnabled;

                    // The fail value is multiplied by 1000 for display in dB/km. For example, a
                    // stored 0.0004 shows as 0.4.
                    RangeField rangeField = new RangeField(Resource.FiberAttenuation,
                        failV * 1000, "dB/km", 2, 0.0, 5.0, 0.4);

                    Field ap = new Field("IsApply", isEnabled, certificationApplied);

                    ThresholdItem thresholdItem = new ThresholdItem(Resource.FiberAttenuation,
                        Resource.Custom_File, ap, rangeField, null, threshold.Wavelength.Value *
                        Math.Pow(10, 9), ThresholdComparator.LessThen, ThresholdType.Basic)
                    {
                        Identifier = thresholdIdentifier
                    };
                    measurementThresholds.Add(thresholdItem);

                    lstWavelengthFound.Add((double)threshold.Wavelength);
                }
            }
            // Placeholders use 0.4 dB/km with 3 significant digits, while rows from thresholds use
            // 2. Duplicate measured wavelengths yield duplicate placeholders.
            foreach (double wave in wavelengthsUsed)
            {
                if (!lstWavelengthFound.Contains(wave))
                {
                    RangeField rangeField = new RangeField(Resource.FiberAttenuation,
                        0.4, "dB/km", 3, 0.0, 5.0, 0.4);

                    Field ap = new Field("IsApply", false, true);

                    ThresholdItem thresholdItem = new ThresholdItem(Resource.FiberAttenuation,
                        Resource.Custom_File, ap, rangeField, null, wave * Math.Pow(10, 9),
                        ThresholdComparator.LessThen, ThresholdType.Basic)
                    {
                        Identifier = thresholdIdentifier
                    };
                    measurementThresholds.Add(thresholdItem);
                }
            }
        }
    }
}
