/*
 * Converts chromatic-dispersion thresholds between plain data objects and contract-layer threshold
 * items, which carry names, units, precision and allowed ranges. BuildCdThresholds pairs each
 * current value with its default, wraps the pair in a ThresholdInformation, and passes it to
 * BuildThresholdItemMinMax to produce a ThresholdItemMinMax. GetThresholdsData goes the other way:
 * it looks items up in a threshold collection by the same display names and copies their flags and
 * fail values into CdThresholdsData. The round trip only works while the names used in both
 * directions match exactly. SetMinThresholdNull returns a copy of an item with its minimum check
 * turned off.
 */
#nullable enable
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.Contracts.Classes;
using System;
using System.Globalization;
namespace Ralsanex.FastReporter.CdPlug.Classes
{
    /// <summary>
    /// Holds the eight built contract items. CoefficientAtLambdaZero is filled from the
    /// slope-coefficient settings (SlopeCoefficientAtLambdaZero on the data side).
    /// </summary>
    internal sealed class CdThresholds
    {
        public ThresholdItemMinMax DispersionOverRange { get; set; }
        public ThresholdItemMinMax DispersionAt1550 { get; set; }
        public ThresholdItemMinMax DispersionCoefficientAt1550 { get; set; }
        public ThresholdItemMinMax DispersionAtSecondaryWavelength { get; set; }
        public ThresholdItemMinMax DispersionCoefficientAtSecondaryWavelength { get; set; }
        public ThresholdItemMinMax LambdaZero { get; set; }
        public ThresholdItemMinMax SlopeAtLambdaZero { get; set; }
        public ThresholdItemMinMax CoefficientAtLambdaZero { get; set; }
    }

    /// <summary>
    /// Each property starts as an empty item (both flags false, both values null), so a freshly
    /// created instance has no null members.
    /// </summary>
    internal sealed class CdThresholdsData
    {
        public CdThresholdItemData DispersionOverRange { get; set; } = new();
        public CdThresholdItemData DispersionAt1550 { get; set; } = new();
        public CdThresholdItemData DispersionCoefficientAt1550 { get; set; } = new();
        public CdThresholdItemData DispersionAtSecondaryWavelength { get; set; } = new();
        public CdThresholdItemData DispersionCoefficientAtSecondaryWavelength { get; set; } = new();
        public CdThresholdItemData LambdaZero { get; set; } = new();
        public CdThresholdItemData SlopeAtLambdaZero { get; set; } = new();
        public CdThresholdItemData SlopeCoefficientAtLambdaZero { get; set; } = new();
    }

    internal sealed class CdThresholdItemData
    {
        /// <summary>
        /// Leaves both apply flags false and both fail values null. GetThresholdsData uses this
        /// when a threshold is absent from the collection.
        /// </summary>
        public CdThresholdItemData()
        {
        }
        /// <summary>
        /// Unboxes the apply flags as bool, so their Value must hold a boolean. The fail values are
        /// cast to double? and may be null.
        /// </summary>
        public CdThresholdItemData(ThresholdItemMinMax thresholdItemMinMax)
        {
            IsApplyMin = (bool)thresholdItemMinMax.IsApplyMin.Value;
            FailMinValue = (double?)thresholdItemMinMax.FailValueMin.Value;
            IsApplyMax = (bool)thresholdItemMinMax.IsApplyMax.Value;
            FailMaxValue = (double?)thresholdItemMinMax.FailValueMax.Value;
        }

        public bool IsApplyMin { get; set; }
        public double? FailMinValue { get; set; }
        public bool IsApplyMax { get; set; }
        public double? FailMaxValue { get; set; }
    }

    internal static class CdThresholdsInformation
    {
        /// <summary>
        /// Every item receives the same predefinedThresholdName. For each item, cdThresholdsData
        /// supplies the current value and defaultThresholdsData supplies the default, both taken
        /// from the same property.
        /// </summary>
        public static CdThresholds BuildCdThresholds(CdThresholdsData cdThresholdsData, CdThresholdsData defaultThresholdsData, string predefinedThresholdName)
        {
            var dispersionOverRange = new ThresholdInformation
            {
                Name = Properties.Resource.DispersionThresholdName,
                CdThresholdItemData = cdThresholdsData.DispersionOverRange,
                DefaultThresholdItemData = defaultThresholdsData.DispersionOverRange,
                Unit = "ps/nm",
                SignificantDigit = 2,
                ValueRange = CDPlug.ValueRange.CdDispersion,
            };
            // The name is built with the current culture from the DispersionAtWavelength format
            // and 1550. GetThresholdsData formats the same string as its lookup key, so changing
            // either call alone breaks the lookup.
            var dispersionAt1550 = new ThresholdInformation
            {
                Name = string.Format(CultureInfo.CurrentCulture, Properties.Resource.DispersionAtWavelength, 1550),
                CdThresholdItemData = cdThresholdsData.DispersionAt1550,
                DefaultThresholdItemData = defaultThresholdsData.DispersionAt1550,
                Unit = "ps/nm",
                SignificantDigit = 2,
                ValueRange = CDPlug.ValueRange.CdDispersion,
            };
            var dispersionCoefficientAt1550 = new ThresholdInformation
            {
                Name = Properties.Resource.DispersionCoeffat1550Name,
                CdThresholdItemData = cdThresholdsData.DispersionCoefficientAt1550,
                DefaultThresholdItemData = defaultThresholdsData.DispersionCoefficientAt1550,
                Unit = "ps/(nm*km)",
                SignificantDigit = 2,
                ValueRange = CDPlug.ValueRange.CdDispersionCoefficient,
            };
            var dispersionAtSecondaryWavelength = new ThresholdInformation
            {
                Name = Properties.Resource.DispersionAtSecondaryWavelength,
                CdThresholdItemData = cdThresholdsData.DispersionAtSecondaryWavelength,
                DefaultThresholdItemData = defaultThresholdsData.DispersionAtSecondaryWavelength,
                Unit = "ps/nm",
                SignificantDigit = 2,
                ValueRange = CDPlug.ValueRange.CdDispersion,
            };
            var dispersionCoefficientAtSecondaryWavelength = new ThresholdInformation
            {
                Name = Properties.Resource.DispersionCoeffatSecondaryWavelengthName,
                CdThresholdItemData = cdThresholdsData.DispersionCoefficientAtSecondaryWavelength,
                DefaultThresholdItemData = defaultThresholdsData.DispersionCoefficientAtSecondaryWavelength,
                Unit = "ps/(nm*km)",
                SignificantDigit = 2,
                ValueRange = CDPlug.ValueRange.CdDispersionCoefficient,
            };
            // Lambda zero is shown in nm with one significant digit, unlike the dispersion values,
            // which use two.
            var lambdaZero = new ThresholdInformation
            {
                Name = Properties.Resource.LambdaZero,
                CdThresholdItemData = cdThresholdsData.LambdaZero,
                DefaultThresholdItemData = defaultThresholdsData.LambdaZero,
                Unit = "nm",
                SignificantDigit = 1,
                ValueRange = CDPlug.ValueRange.CdLambdaZero,
            };
            // The slope values use four significant digits, because they are much smaller numbers
            // in ps/(nm^2).
            var slopeAtLambdaZero = new ThresholdInformation
            {
                Name = Properties.Resource.SlopeAtLambdaZero,
                CdThresholdItemData = cdThresholdsData.SlopeAtLambdaZero,
                DefaultThresholdItemData = defaultThresholdsData.SlopeAtLambdaZero,
                Unit = "ps/(nm^2)",
                SignificantDigit = 4,
                ValueRange = CDPlug.ValueRange.CdSlope0,
            };
            var slopeCoefficientAtLambdaZero = new ThresholdInformation
            {
                Name = Properties.Resource.SlopeCoefficientAtLambdaZero,
                CdThresholdItemData = cdThresholdsData.SlopeCoefficientAtLambdaZero,
                DefaultThresholdItemData = defaultThresholdsData.SlopeCoefficientAtLambdaZero,
                Unit = "ps/(nm^2*km)",
                SignificantDigit = 4,
                ValueRange = CDPlug.ValueRange.CdSlopeCoefficient,
            };
            // Each of the eight threshold descriptions becomes one ThresholdItemMinMax in the
            // result.
            return new CdThresholds
            {
                DispersionOverRange = BuildThresholdItemMinMax(dispersionOverRange, predefinedThresholdName),
                DispersionAt1550 = BuildThresholdItemMinMax(dispersionAt1550, predefinedThresholdName),
                DispersionCoefficientAt1550 = BuildThresholdItemMinMax(dispersionCoefficientAt1550, predefinedThresholdName),
                DispersionAtSecondaryWavelength = BuildThresholdItemMinMax(dispersionAtSecondaryWavelength, predefinedThresholdName),
                DispersionCoefficientAtSecondaryWavelength = BuildThresholdItemMinMax(dispersionCoefficientAtSecondaryWavelength, predefinedThresholdName),
                LambdaZero = BuildThresholdItemMinMax(lambdaZero, predefinedThresholdName),
                SlopeAtLambdaZero = BuildThresholdItemMinMax(slopeAtLambdaZero, predefinedThresholdName),
                CoefficientAtLambdaZero = BuildThresholdItemMinMax(slopeCoefficientAtLambdaZero, predefinedThresholdName),
            };
        }
        /// <summary>
        /// Builds four contract fields, each holding a current value and a default. Min and max
        /// each get an apply-flag Field and a fail-value RangeField. Both RangeFields share the
        /// unit, precision and allowed bounds of the threshold.
        /// </summary>
        private static ThresholdItemMinMax BuildThresholdItemMinMax(ThresholdInformation thresholdInformation, string predefinedThresholdName)
        {
            var isApplyMinContractsField = new ContractLayer.Field(string.Empty, thresholdInformation.CdThresholdItemData.IsApplyMin,
                thresholdInformation.DefaultThresholdItemData.IsApplyMin);
            // The current FailMinValue is passed as is, and may be null. A null default becomes
            // double.NaN; for example, a default item created by the empty constructor yields NaN
            // as the minimum default.
            var failMinContractsRangeField = new ContractLayer.RangeField(string.Empty, thresholdInformation.CdThresholdItemData.FailMinValue,
                                                                     thresholdInformation.Unit, thresholdInformation.SignificantDigit,
                                                                     thresholdInformation.ValueRange.MinAllowedValue, thresholdInformation.ValueRange.MaxAllowedValue,
                                                                     thresholdInformation.DefaultThresholdItemData.FailMinValue ?? double.NaN);
            var isApplyMaxContractsField = new ContractLayer.Field(string.Empty, thresholdInformation.CdThresholdItemData.IsApplyMax,
                                                                     thresholdInformation.DefaultThresholdItemData.IsApplyMax);

            // The same conversion as for the minimum: a null default FailMaxValue is passed on as
            // double.NaN.
            var failMaxContractsRangeField = new ContractLayer.RangeField(string.Empty, thresholdInformation.CdThresholdItemData.FailMaxValue,
                                                                     thresholdInformation.Unit, thresholdInformation.SignificantDigit,
                                                                     thresholdInformation.ValueRange.MinAllowedValue, thresholdInformation.ValueRange.MaxAllowedValue,
                                                                     thresholdInformation.DefaultThresholdItemData.FailMaxValue ?? double.NaN);
            // The constructor takes the fields in the order min flag, min value, max flag, max
            // value. Swapping any of them would attach values to the wrong side.
            return new ThresholdItemMinMax(thresholdInformation.Name, predefinedThresholdName,
                                            isApplyMinContractsField, failMinContractsRangeField,
                                            isApplyMaxContractsField, failMaxContractsRangeField);
        }

        /// <summary>
        /// Extension that works on a clone, so the caller's item keeps its minimum settings. The
        /// null-forgiving operators assume the clone has non-null IsApplyMin and FailValueMin
        /// fields.
        /// </summary>
        internal static ThresholdItemMinMax SetMinThresholdNull(this ThresholdItemMinMax thresholdItem)
        {
            var clonedThresholdItem = (ThresholdItemMinMax)thresholdItem.Clone();
            clonedThresholdItem.IsApplyMin!.Value = false;
            clonedThresholdItem.FailValueMin!.Value = null;
            return clonedThresholdItem;
        }

        /// <summary>
        /// Each key is the same name that BuildCdThresholds gives the matching item, including the
        /// culture-formatted 1550 name. A null entry gives an empty CdThresholdItemData instead of
        /// failing.
        /// </summary>
        internal static CdThresholdsData GetThresholdsData(ContractLayer.ThresholdItemCollection measurementThresholds) => new()
        {
            DispersionOverRange = CreateThresholdItemData((ThresholdItemMinMax)measurementThresholds[Properties.Resource.DispersionThresholdName]),
            DispersionAt1550 = CreateThresholdItemData((ThresholdItemMinMax)measurementThresholds[string.Format(CultureInfo.CurrentCulture, Properties.Resource.DispersionAtWavelength, 1550)]),
            DispersionCoefficientAt1550 = CreateThresholdItemData((ThresholdItemMinMax)measurementThresholds[Properties.Resource.DispersionCoeffat1550Name]),
            DispersionAtSecondaryWavelength = CreateThresholdItemData((ThresholdItemMinMax)measurementThresholds[Properties.Resource.DispersionAtSecondaryWavelength]),
            DispersionCoefficientAtSecondaryWavelength = CreateThresholdItemData((ThresholdItemMinMax)measurementThresholds[Properties.Resource.DispersionCoeffatSecondaryWavelengthName]),
            LambdaZero = CreateThresholdItemData((ThresholdItemMinMax)measurementThresholds[Properties.Resource.LambdaZero]),
            SlopeAtLambdaZero = CreateThresholdItemData((ThresholdItemMinMax)measurementThresholds[Properties.Resource.SlopeAtLambdaZero]),
            SlopeCoefficientAtLambdaZero = CreateThresholdItemData((ThresholdItemMinMax)measurementThresholds[Properties.Resource.SlopeCoefficientAtLambdaZero])
        };

        /// <summary>
        /// A null item produces an empty item with flags false and values null. Otherwise the flags
        /// and fail values are copied through the converting constructor.
        /// </summary>
        private static CdThresholdItemData CreateThresholdItemData(ThresholdItemMinMax measurementThreshold) => measurementThreshold is not null ? new CdThresholdItemData(measurementThreshold) : new CdThresholdItemData();
    }
    /// <summary>
    /// Carries one threshold's display name, its current and default data, and its unit, precision
    /// and allowed range into BuildThresholdItemMinMax. The data members start as empty items, so
    /// an unset default yields false flags and NaN default values.
    /// </summary>
    internal sealed class ThresholdInformation
    {
        public string Name { get; set; }
        public CdThresholdItemData CdThresholdItemData { get; set; } = new();
        public CdThresholdItemData DefaultThresholdItemData { get; set; } = new();
        public string Unit { get; set; }
        public ushort SignificantDigit { get; set; }
        /// <summary>
        /// Supplies the MinAllowedValue and MaxAllowedValue bounds given to both RangeFields.
        /// </summary>
        public CDPlug.Range ValueRange { get; set; }
    }
}
