namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    #region References

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    
    using Ralsanex.Kernos;
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Kernos.Threshold;
    using Ralsanex.Olm;
    using Ralsanex.Otdr;
    using Ralsanex.Otdr.Globalization.Properties;
    using Ralsanex.Otdr.Threshold;
    using Ralsanex.Otdr.Threshold.Standard;
    using Ralsanex.Otdr.Value;
    using Ralsanex.Mxp.Module.Common.Summary;
    using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;

    #endregion

    /// <summary>
    /// Data used in Parameters Summary.
    /// </summary>
    internal static class ParametersData
    {
        #region Constants and Fields

        /// <summary>
        /// Loopback value for Test Method.
        /// </summary>
        private static readonly string loopback = "Loopback";

        /// <summary>
        /// Standard value for Test Method.
        /// </summary>
        private static readonly string standard = "Standard";

        /// <summary>
        /// Shared generator for ids created without a record of issued values.
        /// </summary>
        private static readonly Random sharedRandom = new Random();

        #endregion

        #region Methods

        /// <summary>
        /// Gets the attenuation unit value.
        /// </summary>
        /// <returns>Attenuation unit as 'dB/km'.</returns>
        internal static string GetAttenuationUnit()
        {
            // Produces the unit text, for example "dB/km", from the shared unit names.
            return string.Format("{0}/{1}", Unit.dB, Unit.km);
        }

        /// <summary>
        /// Gets the length value.
        /// </summary>
        /// <param name = "length">Length value.</param>
        /// <returns>As string representation of length.</returns>
        internal static string GetLength(double length)
        {
            // Distances are formatted by the current OTDR formatter and then passed through the
            // common summary value formatting.
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatDistance(length, false));
        }

        /// <summary>
        /// Gets the loss value.
        /// </summary>
        /// <param name = "loss">Loss value.</param>
        /// <returns>As string representation of loss.</returns>
        internal static string GetLoss(double loss)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatLoss(loss, false));
        }

        /// <summary>
        /// Gets the reflectance value.
        /// </summary>
        /// <param name = "reflectance">Reflectance value.</param>
        /// <returns>As string representation of reflectance.</returns>
        internal static string GetReflectance(double reflectance)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatReflectance(reflectance, false));
        }

        /// <summary>
        /// Gets the ORL value.
        /// </summary>
        /// <param name = "orl">Orl value.</param>
        /// <returns>As string representation of orl.</returns>
        internal static string GetOrl(double orl)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatOrl(orl, false));
        }

        /// <summary>
        /// Gets the attenuation value.
        /// </summary>
        /// <param name = "attenuation">Attenuation value.</param>
        /// <returns>As string representation of attenuation.</returns>
        internal static string GetAttenuation(double attenuation)
        {
            return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatAttenuation(attenuation, false));
        }
        
        /// <summary>
        /// Gets the parameter wavelength value.
        /// </summary>
        /// <param name = "otdrParametersCollection">Otdr parameters collection.</param>
        /// <returns>As string representation of parameter Wavelength.</returns>
        internal static string GetParameterWavelength(OtdrParametersCollection otdrParametersCollection)
        {
            if (otdrParametersCollection == null)
            {
                return string.Empty;
            }

            // Only the first non-null parameters entry is used. A collection that is empty or
            // holds only nulls gives an empty string.
            foreach (OtdrParameters otdrParameters in otdrParametersCollection)
            {
                if (otdrParameters != null)
                {
                    // Wavelengths are stored in metres, so 1.55e-6 m becomes 1550 and is shown as
                    // "1550 nm". The invariant culture keeps the decimal point the same in every
                    // locale.
                    var convertedValue = Ralsanex.Kernos.Convert.ToUnit(otdrParameters.Wavelength, Unit.m, Unit.nm);
                    return Services.FormatValue(convertedValue.ToString(CultureInfo.InvariantCulture)) + " " + Unit.nm;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets Ior value.
        /// </summary>
        /// <param name = "otdrParametersCollection">Otdr parameters collection.</param>
        /// <returns>As string representation of Ior.</returns>
        internal static string GetIor(OtdrParametersCollection otdrParametersCollection)
        {
            if (otdrParametersCollection == null)
            {
                return string.Empty;
            }

            foreach (OtdrParameters otdrParameters in otdrParametersCollection)
            {
                // Uses the first characteristics entry of the first parameters entry that has any.
                // Entries without characteristics are skipped.
                if (otdrParameters != null && otdrParameters.PhysicalFiberCharacteristics != null && otdrParameters.PhysicalFiberCharacteristics.Count != 0)
                {
                    return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatIor(otdrParameters.PhysicalFiberCharacteristics[0].Ior));
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets Backscatter value.
        /// </summary>
        /// <param name = "otdrParametersCollection">Otdr parameters collection.</param>
        /// <returns>As string representation of backscatter.</returns>
        internal static string GetBackscatter(OtdrParametersCollection otdrParametersCollection)
        {
            if (otdrParametersCollection == null)
            {
                return string.Empty;
            }

            foreach (OtdrParameters otdrParameters in otdrParametersCollection)
            {
                if (otdrParameters != null && otdrParameters.PhysicalFiberCharacteristics != null && otdrParameters.PhysicalFiberCharacteristics.Count != 0)
                {
                    return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatRbs(otdrParameters.PhysicalFiberCharacteristics[0].Rbs));
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the fiber core size.
        /// </summary>
        /// <param name = "otdrParametersCollection">Otdr Parameters collection.</param>
        /// <returns>As string representation of fiber core size.</returns>
        internal static string GetFiberCoreSize(OtdrParametersCollection otdrParametersCollection)
        {
            if (otdrParametersCollection == null)
            {
                return string.Empty;
            }

            foreach (OtdrParameters otdrParameters in otdrParametersCollection)
            {
                if (otdrParameters != null && otdrParameters.PhysicalFiberCharacteristics != null && otdrParameters.PhysicalFiberCharacteristics.Count != 0)
                {
                    return Services.FormatValue(OtdrFormatter.CurrentFormatter.FormatFiberCode(otdrParameters.PhysicalFiberCharacteristics[0].FiberCode));
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the direction.
        /// </summary>
        /// <param name = "fiberInfo">The fiber info to get the direction from</param>
        /// <returns>As string representation of direction.</returns>
        internal static string GetDirection(FiberInformation fiberInfo)
        {
            if (fiberInfo == null)
            {
                return "A-B";
            }

            // Any direction other than BA, including a missing fiber info, is reported as A-B.
            return fiberInfo.LocationsDirection != LocationsDirection.BToA ? "A-B" : "B-A";
        }

        /// <summary>
        /// Gets Measurement type value.
        /// </summary>
        /// <param name="measurementType">
        /// The measurement type value.
        /// </param>
        /// <returns>
        /// As string representation of measurement type.
        /// </returns>
        public static string GetMeasurementType(string measurementType)
        {
            // A null or empty measurement type falls back to "Standard".
            if (!string.IsNullOrEmpty(measurementType))
            {
                return measurementType;
            }

            return standard;
        }

        /// <summary>
        /// Gets Test Method value.
        /// </summary>
        /// <param name = "olm">The measurement.</param>
        /// <returns>As string representation of test method.</returns>
        internal static string GetTestMethod(OlmMeasurement olm)
        {
            // Loopback extraction is the only case reported as "Loopback". The olm must not be
            // null.
            if (!olm.LoopbackExtract)
            {
                return standard;
            }

            return loopback;
        }

        /// <summary>
        /// Gets the threshold applicability.
        /// </summary>
        /// <param name="thresholdValue">
        /// The thesholdvalue.
        /// </param>
        /// <returns>
        /// True if possible.
        /// </returns>
        internal static bool GetThresholdApplicable(ThresholdValue thresholdValue)
        {
            // A missing threshold counts as not applicable.
            return thresholdValue != null && thresholdValue.Applicable;
        }

        /// <summary>
        /// Returns the length threshold.
        /// </summary>
        /// <param name="thresholdValue">
        /// The thresholdValue.
        /// </param>
        /// <returns>
        /// The length type.
        /// </returns>
        internal static string GetLengthThresholdValue(ThresholdValue thresholdValue)
        {
            if (thresholdValue != null)
            {
                // Only the Fail limit is shown. A missing threshold gives an empty string rather
                // than a formatted zero.
                return GetLength(thresholdValue.Fail);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets Loss Threshold value.
        /// </summary>
        /// <param name = "thresholdValue">Threshold value.</param>
        /// <returns>
        /// As string representation of loss.
        /// </returns>
        internal static string GetLossThresholdValue(ThresholdValue thresholdValue)
        {
            if (thresholdValue != null)
            {
                return GetLoss(thresholdValue.Fail);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets Reflectance Threshold value.
        /// </summary>
        /// <param name = "thresholdValue">Threshold value.</param>
        /// <returns>
        /// As string representation of reflectance.
        /// </returns>
        internal static string GetReflectanceThresholdValue(ThresholdValue thresholdValue)
        {
            if (thresholdValue != null)
            {
                return GetReflectance(thresholdValue.Fail);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets ORL Threshold value.
        /// </summary>
        /// <param name = "thresholdValue">Threshold value.</param>
        /// <returns>
        /// As string representation of ORL.
        /// </returns>
        internal static string GetOrlThresholdValue(ThresholdValue thresholdValue)
        {
            if (thresholdValue != null)
            {
                return GetOrl(thresholdValue.Fail);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets Attenuation Threshold value.
        /// </summary>
        /// <param name = "thresholdValue">Threshold value.</param>
        /// <returns>As string representation of attenuation.</returns>
        internal static string GetAttenuationThresholdValue(ThresholdValue thresholdValue)
        {
            if (thresholdValue != null)
            {
                return GetAttenuation(thresholdValue.Fail);
            }

            return string.Empty;
        }

        /// <summary>
        /// Gets the threshold applicability.
        /// </summary>
        /// <param name="namedThreshold">
        /// The namedthreshold.
        /// </param>
        /// <returns>
        /// True if applicable.
        /// </returns>
        internal static bool GetThresholdApplicable(NamedThreshold namedThreshold)
        {
            // Both the named threshold and its value must exist for it to count as applicable.
            return namedThreshold != null && namedThreshold.Value != null && namedThreshold.Value.Applicable;
        }

        /// <summary>
        /// Gets Loss Threshold value.
        /// </summary>
        /// <param name = "namedThreshold">Threshold value.</param>
        /// <returns>
        /// As string representation of loss.
        /// </returns>
        internal static string GetLossThresholdValue(NamedThreshold namedThreshold)
        {
            if (namedThreshold == null || namedThreshold.Value == null)
            {
                return string.Empty;
            }

            return GetLoss(namedThreshold.Value.Fail);
        }

        /// <summary>
        /// Gets Reflectance Threshold value.
        /// </summary>
        /// <param name = "namedThreshold">Threshold value.</param>
        /// <returns>
        /// As string representation of Reflectance.
        /// </returns>
        internal static string GetReflectanceThresholdValue(NamedThreshold namedThreshold)
        {
            if (namedThreshold == null || namedThreshold.Value == null)
            {
                return string.Empty;
            }

            return GetReflectance(namedThreshold.Value.Fail);
        }

        /// <summary>
        /// Gets the threshold applicability.
        /// </summary>
        /// <param name="splitterThreshold">
        /// The spliterThreshold.
        /// </param>
        /// <returns>
        /// True if applicable.
        /// </returns>
        internal static bool GetThresholdApplicable(SplitterThreshold splitterThreshold)
        {
            // Splitter applicability depends solely on its loss threshold.
            return splitterThreshold != null && splitterThreshold.Loss != null && splitterThreshold.Loss.Applicable;
        }

        /// <summary>
        /// Gets Loss Threshold value.
        /// </summary>
        /// <param name = "splitterThreshold">Threshold value.</param>
        /// <returns>
        /// As string representation of loss.
        /// </returns>
        internal static string GetLossThresholdValue(SplitterThreshold splitterThreshold)
        {
            if (splitterThreshold == null || splitterThreshold.Loss == null)
            {
                return string.Empty;
            }

            return GetLoss(splitterThreshold.Loss.Fail);
        }

        /// <summary>
        /// Gets Custom Name for Custom Threshold.
        /// </summary>
        /// <param name = "namedThreshold">Named Threshold value.</param>
        /// <returns>
        /// As string representation of custom Threshold name.
        /// </returns>
        internal static string GetCustomName(NamedThreshold namedThreshold)
        {
            // The name is only returned when a value is present. A name with no value shows as
            // empty.
            if (namedThreshold == null || namedThreshold.Value == null)
            {
                return string.Empty;
            }

            return namedThreshold.Name;
        }

        /// <summary>
        /// Gets the Splitter Ratio.
        /// </summary>
        /// <param name = "splitterThreshold">Splitter Threshold value.</param>
        /// <returns>
        /// As string representation of Splitter ratio.
        /// </returns>
        internal static string GetSplitterRatio(SplitterThreshold splitterThreshold)
        {
            // The ratio is hidden when no loss threshold is set, even if a ratio exists.
            if (splitterThreshold == null || splitterThreshold.Loss == null)
            {
                return string.Empty;
            }

            return splitterThreshold.Ratio.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the Thresholds Name array from Thresholds.
        /// </summary>
        /// <param name = "thresholds">The thresholds.</param>
        /// <returns>
        /// The Thresholds Name from Thresholds.
        /// </returns>
        internal static string[] GetThresholdsName(Thresholds thresholds)
        {
            string[] thresholdsName = new string[0];

            if (thresholds != null)
            {
                // A non-empty Names array takes precedence over the single Name. The result is
                // never null, and it is an empty array when neither is set.
                if (thresholds.Names != null && thresholds.Names.Length != 0)
                {
                    thresholdsName = thresholds.Names;
                }
                else if (!string.IsNullOrEmpty(thresholds.Name))
                {
                    thresholdsName = new[] { thresholds.Name };
                }
            }

            return thresholdsName;
        }

        /// <summary>
        /// Updates the fiber type of the measurement.
        /// </summary>
        /// <param name="thresholds">The certifications</param>
        /// <param name="wavelength">The wavelength</param>
        /// <param name="previousFiberType">The previous fiber type</param>
        /// <returns>The fiber type of the measurement.</returns>
        internal static FiberTypes UpdateOlmMeasurementFiberType(Thresholds thresholds, double wavelength, FiberTypes previousFiberType)
        {
            FiberTypes fiberType = FiberTypes.None;

            var fixedThresholds = thresholds.Otdr;
            var ANywavelength = Wavelength.Any;
            // A fiber type is resolved only when there is a fixed threshold for any wavelength or
            // at least one certification name. Otherwise the result is None, whatever the previous
            // type was.
            if (fixedThresholds.FindByWavelength(ANywavelength.Value) != null || GetThresholdsName(thresholds).Length != 0)
            {
                fiberType = previousFiberType;

                // A known previous type is kept as is. Only Unknown or None is replaced, and a NaN
                // wavelength leaves it unchanged.
                if ((fiberType == FiberTypes.Unknown || fiberType == FiberTypes.None) && !double.IsNaN(wavelength))
                {
                    // For example, a wavelength that IsSingleMode accepts gives SingleMode. Every
                    // other non-NaN wavelength falls back to MultiMode.
                    if (Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength))
                    {
                        fiberType = FiberTypes.SingleMode;
                    }
                    else
                    {
                        fiberType = FiberTypes.MultiMode;
                    }
                }
            }

            return fiberType;
        }

        /// <summary>
        /// Returns true if one of the thresholds of the measurement is a certification threshold.
        /// </summary>
        /// <param name="olm">The measurement</param>
        /// <returns>True if one of the thresholds of the measurement is a certification threshold. False otherwise.</returns>
        internal static bool IsThresholdsCertified(OlmMeasurement olm)
        {
            bool isCertified = false;

            List<Wavelength> wavelengths = new List<Wavelength>();
            foreach (var waveLes in olm.WavelengthsUsed)
            {
                wavelengths.Add(new Wavelength(waveLes));
            }

            foreach (var certificationName in GetThresholdsName(olm.Thresholds))
            {
                Standard standard = StandardsRepository.Instance.FindStandardByKey(certificationName);

                if (standard != null)
                {
                    // Requires olm.WavelengthsUsed to hold at least one entry. The fiber type is
                    // resolved from the first wavelength only, while applicability is tested
                    // against every used wavelength. Any single applicable standard sets the
                    // result, and later standards cannot clear it.
                    isCertified |= standard.Values.IsAnyApplicable(UpdateOlmMeasurementFiberType(olm.Thresholds, (double)wavelengths[0], olm.FiberTypes), wavelengths.ToArray(), true);
                }
            }

            return isCertified;
        }

        /// <summary>
        /// Gets a value indicating whether the olm has at least one dynamic threshold.
        /// </summary>
        /// <param name="thresholds">The thresholds.</param>
        /// <returns>True if the thresholds has at least one dynamic threshold.</returns>
        internal static bool HasAtLeastOneDynamicThreshold(Thresholds thresholds)
        {
            // Custom thresholds are checked first. This also means the standards are not looked up
            // when the custom check already succeeds.
            if (IsCustomPassFailThresholdDynamic(thresholds))
            {
                return true;
            }

            return HasAtleastOneStandardDynamic(thresholds);
        }

        /// <summary>
        /// Gets a value indicating whether Custom pass fail threshold is Dynamic.
        /// </summary>
        /// <param name="thresholds">The thresholds.</param>
        /// <returns>True if Custom pass fail is Dynamic.</returns>
        internal static bool IsCustomPassFailThresholdDynamic(Thresholds thresholds)
        {
            // Needs non-null thresholds carrying OTDR values. A dynamic budget only counts while
            // the custom thresholds are enabled.
            return thresholds.Enabled && thresholds.Otdr.DynamicBudgetLossStatus;
        }

        /// <summary>
        /// Gets a value indicating whether at least one threshold among international thresholds is dynamic.
        /// </summary>
        /// <param name="thresholds">The thresholds.</param>
        /// <returns>True if at least one international thresholds is Dynamic.</returns>
        internal static bool HasAtleastOneStandardDynamic(Thresholds thresholds)
        {
            // Names is enumerated directly here, so it must be non-null. GetThresholdsName is the
            // method that tolerates a missing list.
            foreach (var certificationName in thresholds.Names)
            {
                // Returns at the first certification whose OTDR thresholds use a dynamic budget
                // loss.
                var standard = Ralsanex.Olm.ThresholdsConfigHelper.GetCertifiedThresholdsFromName(certificationName, true);

                if (standard.Otdr.DynamicBudgetLossStatus)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true if one fixed threshold is applicable on the OLM.
        /// </summary>
        /// <param name="olm">The OLM.</param>
        /// <param name="thresholds">The thresholds</param>
        /// <returns>True if one fixed threshold is applicable on the OLM, false otherwise.</returns>
        internal static bool IsFixedThresholds(OlmMeasurement olm, Thresholds thresholds)
        {
            // Check custom thresholds first
            if (thresholds.Enabled)
            {
                foreach (double wavelength in olm.WavelengthsUsed)
                {
                    BasicThreshold threshold = GetThresholdByWavelength(olm, thresholds, wavelength);

                    if (threshold != null)
                    {
                        if (threshold.MinimumSpanLoss != null && threshold.MinimumSpanLoss.Applicable)
                        {
                            return true;
                        }

                        if (threshold.MaximumSpanLoss != null && threshold.MaximumSpanLoss.Applicable)
                        {
                            return true;
                        }
                    }
                }
            }

            // Then check international certifications
            List<Wavelength> wavelengths = new List<Wavelength>();
            foreach (var waveLes in olm.WavelengthsUsed)
            {
                wavelengths.Add(new Wavelength(waveLes));
            }

            foreach (var certificationName in thresholds.Names)
            {
                Standard standard = StandardsRepository.Instance.FindStandardByKey(certificationName);

                // Standards whose category is None are not counted as fixed certifications, even
                // when their values would apply.
                if (standard != null && standard.Category != StandardCategory.None)
                {
                    // As in IsThresholdsCertified, the fiber type comes from the first used
                    // wavelength, so WavelengthsUsed must not be empty once this point is reached.
                    // The first standard that applies ends the search.
                    if (standard.Values.IsAnyApplicable(UpdateOlmMeasurementFiberType(olm.Thresholds, (double)wavelengths[0], olm.FiberTypes), wavelengths.ToArray(), true))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the status of an element.
        /// </summary>
        /// <param name="olm">The fiber measurement.</param>
        /// <param name="thresholds">The thresholds</param>
        /// <returns>Whether the splice loss threshold is applicable for the given inputs.</returns>
        internal static bool IsApplicableOnElements(OlmMeasurement olm, Thresholds thresholds)
        {
            // For events, the splice loss of the first wavelength is used
            if (olm.OtdrTraceType == OtdrTraceType.EVENT && olm.OtdrParameters.Count > 0)
            {
                // Event traces look up the wavelength of the first OTDR parameters first. If that
                // threshold defines a splice loss, its applicability is the answer and the loop
                // below is not reached.
                var threshold = GetThresholdByWavelength(olm, thresholds, olm.OtdrParameters[0].Wavelength);

                if (threshold != null)
                {
                    var spliceLossValue = threshold.GetSpliceLoss(null);
                    if (spliceLossValue != null)
                    {
                        return spliceLossValue.Applicable;
                    }
                }
            }

            // The first used wavelength whose threshold defines a splice loss decides the result,
            // even when that loss is not applicable. Later wavelengths are then never checked.
            foreach (var wavelength in olm.WavelengthsUsed)
            {
                BasicThreshold threshold = GetThresholdByWavelength(olm, thresholds, wavelength);

                if (threshold != null)
                {
                    var spliceLossValue = threshold.GetSpliceLoss(null);
                    if (spliceLossValue != null)
                    {
                        return spliceLossValue.Applicable;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the status of an element.
        /// </summary>
        /// <param name="olm">The fiber measurement.</param>
        /// <param name="thresholds">The thresholds</param>
        /// <returns>Whether custom thresholds are applicable on elements.</returns>
        internal static bool IsCustomThresholdsApplicableOnElements(OlmMeasurement olm, Thresholds thresholds)
        {
            // A dynamic budget loss makes custom thresholds count as applicable on elements, even
            // when no splice loss applies.
            return IsApplicableOnElements(olm, thresholds) || (thresholds != null && thresholds.Otdr != null && thresholds.Otdr.DynamicBudgetLossStatus);
        }

        /// <summary>
        /// Determines whether the custom thresholds for bidirectional are defined and active
        /// </summary>
        /// <param name="olmBidir">The OLM bidirectionnal measurement</param>
        /// <returns>True if the bidir thresholds is defined and active, else false</returns>
        internal static bool IsCustomThresholdsBidirUsed(OlmBidirectionalMeasurement olmBidir)
        {
            // Applicability is checked with the bidirectional measurement's thresholds, but the
            // Bidir list is read from the AB measurement's own thresholds.
            return IsApplicableOnElements(olmBidir.MeasurementAB, olmBidir.Thresholds) && olmBidir.MeasurementAB.Thresholds.Bidir != null && olmBidir.MeasurementAB.Thresholds.Bidir.Count > 0;
        }

        /// <summary>
        /// Gets a unique id created from a random
        /// </summary>
        /// <param name="dictionary">The input dictionary</param>
        /// <param name="key">The key</param>
        /// <returns>The id associated to the key</returns>
        internal static string GetExistingIdValue(Dictionary<int, int> dictionary, int key)
        {
            int value;
            // A stored value is returned without any new draw. A missing key gets a new unique id,
            // which is also recorded in the dictionary.
            if (dictionary.TryGetValue(key, out value))
            {
                return value.ToString();
            }
            else
            {
                return ParametersData.CreateUniqueRandomID(dictionary, key);
            }
        }

        /// <summary>
        /// Creates a unique id from a random
        /// </summary>
        /// <param name="list">The list</param>
        /// <returns>The id value</returns>
        internal static string CreateUniqueRandomID(IList list)
        {
            // Each call creates its own clock-seeded generator.
            Random rand = new Random();
            int value = rand.Next(int.MaxValue);
            bool isValid = false;
            while (isValid == false)
            {
                // Draws again until the value is absent from the list. The accepted value is then
                // added, so the list grows by exactly one.
                if (list.Contains(value))
                {
                    value = rand.Next(int.MaxValue);
                    continue;
                }

                list.Add(value);
                isValid = true;
            }

            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Creates a unique id from a random
        /// </summary>
        /// <typeparam name="T">The kay type</typeparam>
        /// <param name="dictionary">The dictionary</param>
        /// <param name="key">The key</param>
        /// <returns>The id value</returns>
        internal static string CreateUniqueRandomID<T>(Dictionary<T, int> dictionary, T key)
        {
            Random rand = new Random();
            int value = rand.Next(int.MaxValue);
            bool isValid = false;
            int id = 0;
            // When the key already has an id, that id is returned and the dictionary is left
            // unchanged.
            if (dictionary.TryGetValue(key, out id))
            {
                return id.ToString(CultureInfo.InvariantCulture);
            }

            while (isValid == false)
            {
                // Draws again until the value is not already held by another key. This keeps ids
                // unique across the whole dictionary, and each draw falls in the range 0 to
                // int.MaxValue - 1.
                if (dictionary.ContainsValue(value))
                {
                    value = rand.Next(int.MaxValue);
                    continue;
                }

                // The new id is stored under the key, so later calls with the same key return it.
                dictionary.Add(key, value);
                isValid = true;
            }

            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Creates the unique random ID.
        /// </summary>
        /// <returns>The id value</returns>
        internal static string CreateUniqueRandomID()
        {
            // This overload keeps no record of issued ids, so uniqueness is not checked.
            lock (sharedRandom)
            {
                return sharedRandom.Next(int.MaxValue).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Retrieves the basic threshold from the certified thresholds from the thresholds key name.
        /// </summary>
        /// <param name="olm">The OLM measurement.</param>
        /// <param name="wavelength">The wavelength.</param>
        /// <param name="certificationName">Then amem of the threshold</param>
        /// <returns>Either the basic threshold or null if no matches wavelength+name</returns>
        internal static BasicThreshold GetBasicThreshold(OlmMeasurement olm, double wavelength, string certificationName)
        {
            // The certified thresholds are searched using the fiber type resolved for this
            // wavelength. The result is null when no entry matches both the wavelength and the
            // fiber type.
            var fibertype = UpdateOlmMeasurementFiberType(olm.Thresholds, wavelength, olm.FiberTypes);
            return ThresholdsConfigHelper.GetCertifiedThresholdsFromName(certificationName, true).Otdr.FindByWavelength(wavelength, fibertype);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removes the CustomFileName from the customIDList
        /// </summary>
        /// <param name="customIDList">The customIDList</param>
        internal static void RemoveCustomFileName(CustomIDCollection customIDList)
        {
            if (customIDList == null || customIDList.Count == 0)
            {
                return;
            }

            // Only the first entry named with the invariant custom filename is removed. Any
            // duplicates stay in the list.
            CustomID customIdCustomFile = customIDList.FirstOrDefault(i => string.Equals(i.Name, Resources.INVARIANT_CUSTOM_FILENAME));
            if (customIdCustomFile != null)
            {
                customIDList.Remove(customIdCustomFile);
            }
        }

        /// <summary>
        /// Removes the custom Ids with the value none.
        /// </summary>
        /// <param name="customIDList">The custom Ids</param>
        internal static void RemoveNoneCustomIdentification(CustomIDCollection customIDList)
        {
            if (customIDList == null || customIDList.Count == 0)
            {
                return;
            }

            // Matches are collected first and removed afterwards, so the collection is not changed
            // while it is being indexed.
            List<CustomID> noneIDList = new List<CustomID>();

            for (int i = 0; i < customIDList.Count; i++)
            {
                if (string.Equals(customIDList[i].Name, Resources.INVARIANT_NONE))
                {
                    noneIDList.Add(customIDList[i]);
                }
            }

            foreach (var customId in noneIDList)
            {
                customIDList.Remove(customId);
            }
        }

        /// <summary>
        /// Removes the custom Id configurations with the value none.
        /// </summary>
        /// <param name="customIdConfigCollection">The customIdConfigurations</param>
        internal static void RemoveNoneCustomIdConfig(CustomIDConfigurationCollection customIdConfigCollection)
        {
            if (customIdConfigCollection == null || customIdConfigCollection.Count == 0)
            {
                return;
            }

            // As with custom ids, matching configurations are gathered before removal so that the
            // indexing loop stays valid.
            CustomIDConfigurationCollection noneIDConfigList = new CustomIDConfigurationCollection();

            for (int i = 0; i < customIdConfigCollection.Count; i++)
            {
                if (string.Equals(customIdConfigCollection[i].Name, Resources.INVARIANT_NONE))
                {
                    noneIDConfigList.Add(customIdConfigCollection[i]);
                }
            }

            foreach (var customIdConfig in noneIDConfigList)
            {
                customIdConfigCollection.Remove(customIdConfig);
            }
        }

        /// <summary>
        /// Gets basic threshold by wavelength.
        /// </summary>
        /// <param name="olm">OLM Measurement.</param>
        /// <param name="thresholds">Thresholds.</param>
        /// <param name="wavelength">Wavelength.</param>
        /// <returns>Basic Threshold.</returns>
        private static BasicThreshold GetThresholdByWavelength(OlmMeasurement olm, Thresholds thresholds, double wavelength)
        {
            FiberTypes fiberType = olm.FiberTypes;

            // Unlike UpdateOlmMeasurementFiberType, only Unknown is resolved from the wavelength
            // here. None is passed through unchanged to FindByWavelength.
            if (fiberType == FiberTypes.Unknown && !double.IsNaN(wavelength))
            {
                if (Ralsanex.Otdr.Helper.Wavelength.IsSingleMode(wavelength))
                {
                    fiberType = FiberTypes.SingleMode;
                }
                else
                {
                    fiberType = FiberTypes.MultiMode;
                }
            }

            // Reads thresholds.Otdr without a null check, so callers must pass thresholds that
            // carry OTDR values.
            return thresholds.Otdr.FindByWavelength(wavelength, fiberType);
        }

        #endregion
    }
}
