/*
 * Holds a feeder calibration outcome whose length and loss come in as strings. A string may carry
 * a leading < or > and may be a NaN or --- placeholder. Display properties pass placeholders
 * through unchanged and format numbers with localized templates, switching to kilometres above
 * 1000. The numeric properties parse with en-US rules and yield 0 when a value is empty or cannot
 * be parsed.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
using Ralsanex.CalvaVel.App.Resources;
using System;
using System.Globalization;

namespace Ralsanex.CalvaVel.App.Models
{
    public class FeederCalibrationResult
    {
        public string RouteId { get; set; } = string.Empty;
        public string Length { get; set; }
        public MeasurementStatus LengthVerdict { get; set; }
        /// <summary>
        /// The setter is internal, so only code in this assembly can mark a limit as applicable.
        /// </summary>
        public bool MinimumLengthApplicable { get; internal set; }
        public double? MinimumLength { get; set; }
        public bool MaximumLengthApplicable { get; internal set; }
        public double? MaximumLength { get; set; }
        public string Loss { get; set; }
        public MeasurementStatus LossVerdict { get; set; }
        public bool MaximumLossApplicable { get; internal set; }
        public double? MaximumLoss { get; set; }
        public MeasurementStatus GlobalVerdict { get; set; } = MeasurementStatus.Unknown;
        public DateTime? TestTime { get; set; }      // Date/Time of the acquired measurements
        public DateTime ExpirationTime { get; set; } // Date/Time at which this measurement will be considered out-of-date
        public FeederCalibrationState State { get; set; }
        public string FormattedTestTime => TestTime?.ToLocalTime().ToString("G");       // Formatted time
        public string Wavelength { get; set; }
        public string FormattedLoss
        {
            get
            {
                // Empty, NaN and --- are returned as they are, skipping the localized format.
                if (string.IsNullOrEmpty(Loss) || Loss == "NaN" || Loss == "---")
                {
                    return Loss;
                }
                return string.Format(Localization.FORMAT_DB_WAVELENGTH, Loss, Wavelength);
            }
        }
        public string FormattedLossThresholds {
            get {
                if (!MaximumLoss.HasValue) {
                    return string.Empty;
                }
                // Empty when no maximum is set, so the caller can hide the threshold text.
                return String.Format( Localization.FORMAT_MAXIMUM_LOSS , MaximumLoss );
            }
	    }

        public string FormattedLength
        {
            get
            {
                if (string.IsNullOrEmpty(Length) || Length == "NaN" || Length == "---")
                {
                    return Length;
                }
                string prefix = string.Empty;
                string stringValue = Length;
                // A bound marker such as the < in <1500 is kept as a prefix and removed before
                // parsing; the earlier empty check guarantees Length[0] exists.
                if (Length[0] == '<' || Length[0] == '>')
                {
                    prefix = Length[0].ToString();
                    stringValue = Length.Substring(1, Length.Length - 1);
                }

                // en-US parsing accepts thousands separators, so 1,200 reads as 1200; an
                // unparsable string leaves 0, which is shown as metres.
                double.TryParse(stringValue, NumberStyles.Number, CultureInfo.CreateSpecificCulture("en-US"), out double doubleValue);
                // The test is strictly greater than, so 1000 stays in metres while <1500 becomes <
                // followed by 1.5 in FORMAT_KM.
                if (doubleValue > 1000)
                {
                    return prefix + string.Format(Localization.FORMAT_KM, doubleValue / 1000);
                }
                return prefix + string.Format(Localization.FORMAT_M, doubleValue);
            }
        }
        public string FormattedLengthThresholds
        {
            get
            {
                string maximunThresholds, minimumThresholds, separator, lengthThresholds;

                // Merge Strings
                minimumThresholds = MinimumLength.HasValue ? string.Format(Localization.FORMAT_MINIMUM, MinimumLength > 1000 ? string.Format(Localization.FORMAT_KM, MinimumLength / 1000) : string.Format(Localization.FORMAT_M, MinimumLength)) : string.Empty;
                maximunThresholds = MaximumLength.HasValue ? string.Format(Localization.FORMAT_MAXIMUM, MaximumLength > 1000 ? string.Format(Localization.FORMAT_KM, MaximumLength / 1000) : string.Format(Localization.FORMAT_M, MaximumLength)) : string.Empty;
                // A comma is added only when both parts exist: a minimum of 500 and a maximum of
                // 2500 give the minimum in metres, a comma, then the maximum as 2.5 km; with only
                // one limit set, no separator appears.
                separator = string.IsNullOrEmpty(minimumThresholds) || string.IsNullOrEmpty(maximunThresholds) ? string.Empty : ", ";
                lengthThresholds = minimumThresholds + separator + maximunThresholds;

                return lengthThresholds;
            }
        }
        public double NumericLoss
        {
            get
            {
                // Empty reads as 0; a failed parse also yields 0, because TryParse writes 0 to its
                // out value on failure.
                if (string.IsNullOrEmpty(Loss))
                {
                    return 0;
                }
                double.TryParse(Loss, NumberStyles.Number, CultureInfo.CreateSpecificCulture("en-US"), out double value);
                return value;
            }
        }
        public double NumericLength
        {
            get
            {
                if (string.IsNullOrEmpty(Length))
                {
                    return 0;
                }
                string stringValue = Length;
                // As in FormattedLength, a leading < or > is removed first, so >2000 yields 2000.
                if (Length[0] == '<' || Length[0] == '>')
                {
                    stringValue = Length.Substring(1, Length.Length - 1);
                }
                double.TryParse(stringValue, NumberStyles.Number, CultureInfo.CreateSpecificCulture("en-US"), out double value);
                return value;
            }
        }
    }
}
