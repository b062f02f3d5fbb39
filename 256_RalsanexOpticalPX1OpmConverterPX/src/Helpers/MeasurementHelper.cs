/*
 * Copies a parsed meter measurement, with its readings, thresholds, reference and wavelength, into
 * the model types under Com.Dorlerex.Models. Each Get method reads one part of the measurement and
 * builds new model objects. Enum values are converted through the PX1EnumsHelper extensions or
 * GetReadingKind, and formatted text is copied through GetFormattedIntensity. Several methods
 * return null when the part they read is absent, but GetThresholdFromMeasurement always returns an
 * object. Every method taking a measurement, except GetWavelengthFromMeasurement, uses it without
 * a null check. The methods share no state and can be called in any order.
 */
using OpmMeasurements = Ralsanex.Optical.PX1OpmConverter.PX1;
using Com.Dorlerex.Models.Opm;
using Ralsanex.Optical.PX1OpmConverter.PX1.Converters;
using Ralsanex.Optical.PX1OpmConverter.PX1.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Optical.PX1OpmConverter.PX1.Helpers
{
    public static class MeasurementHelper
    {
        /// <summary>
        /// Builds a link loss result from the first Live reading that has formatted log text. The
        /// loss is the number before the first space, and the verdict comes from the reading's
        /// status. Returns null when there are no readings or none qualifies. For example, readings
        /// Max "1.0 dB", Live without Formatted, and Live "2.5 dB" give Loss "2.5", taken from the
        /// third reading.
        /// </summary>
        public static Com.Dorlerex.Models.Core.LinkResult GetLossValueFromReadings(OpmMeasurement measurement, string wavelength = "")
        {
            Com.Dorlerex.Models.Core.LinkResult result = null;   

            if (measurement.Readings != null && measurement.Readings.Count > 0)
            {
                foreach (OpmReading reading in measurement.Readings)
                {
                    if (reading.Kind == Enums.ReadingKind.Live)
                    {
                        if (reading.Formatted != null && reading.Formatted.Log != null)
                        {
                            result = new Com.Dorlerex.Models.Core.LinkResult();
                            // Split always returns at least one element, so element 0 exists. Text
                            // with no space is taken whole, and text starting with a space gives
                            // an empty loss.
                            result.Loss = (string)reading.Formatted.Log.Split(" ".ToCharArray()).GetValue(0);

                            // Same mapping as PX1EnumsHelper.FromOpmResultStatus, written out
                            // inline.
                            switch (reading.Status)
                            {
                                case Enums.ResultStatus.None:
                                    result.LossVerdict = Com.Dorlerex.Models.Core.Verdict.None;
                                    break;
                                case Enums.ResultStatus.Pass:
                                    result.LossVerdict = Com.Dorlerex.Models.Core.Verdict.Pass;
                                    break;
                                case Enums.ResultStatus.Fail:
                                    result.LossVerdict = Com.Dorlerex.Models.Core.Verdict.Fail;
                                    break;
                                case Enums.ResultStatus.Unknown:
                                    result.LossVerdict = Com.Dorlerex.Models.Core.Verdict.Unknown;
                                    break;
                                case Enums.ResultStatus.Undetermined:
                                    result.LossVerdict = Com.Dorlerex.Models.Core.Verdict.Undetermined;
                                    break;

                                // NotApplicable, NotDefined and any undefined status become None.
                                default:
                                    result.LossVerdict = Com.Dorlerex.Models.Core.Verdict.None;
                                    break;
                            }

                            result.Wavelength = wavelength;
                            // Stops at the first qualifying reading, so later readings cannot
                            // overwrite it.
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Always returns an object carrying the wavelength. Each of the maximum and minimum link
        /// loss thresholds is created only when the measurement has that threshold.
        /// </summary>
        public static Com.Dorlerex.Models.Core.ThresholdPerWL GetThresholdFromMeasurement(OpmMeasurement measurement, string wavelength = "")
        {
            Com.Dorlerex.Models.Core.ThresholdPerWL result = new Com.Dorlerex.Models.Core.ThresholdPerWL();
            result.Wavelength = wavelength;

            if (measurement.Thresholds != null && measurement.Thresholds.Max != null)
            {
                result.MaximumLinkLoss = new Com.Dorlerex.Models.Core.LinkLossThreshold();
                // Applicable is set as soon as the threshold exists, even when no formatted text
                // follows and Fail is left unassigned.
                result.MaximumLinkLoss.Applicable = true;

                if (measurement.Thresholds.Max.Formatted != null && !String.IsNullOrEmpty(measurement.Thresholds.Max.Formatted.Log))
                {
                    // Only the part before the first space is kept; for example, "10.00 dB" gives
                    // "10.00".
                    result.MaximumLinkLoss.Fail = (string)measurement.Thresholds.Max.Formatted.Log.Split(" ".ToCharArray()).GetValue(0);
                }
            }

            if (measurement.Thresholds != null && measurement.Thresholds.Min != null)
            {
                result.MinimumLinkLoss = new Com.Dorlerex.Models.Core.LinkLossThreshold();
                result.MinimumLinkLoss.Applicable = true;

                if (measurement.Thresholds.Min.Formatted != null && !String.IsNullOrEmpty(measurement.Thresholds.Min.Formatted.Log))
                {
                    result.MinimumLinkLoss.Fail = (string)measurement.Thresholds.Min.Formatted.Log.Split(" ".ToCharArray()).GetValue(0);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null when the measurement has no reference. Otherwise it copies the value and
        /// timestamp and maps unit, origin, method and cord type through the PX1EnumsHelper
        /// extensions.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.Reference GetReferenceFromMeasurement(OpmMeasurement measurement)
        {
            if (measurement.Reference == null)
            {
                return null;
            }

            Com.Dorlerex.Models.Opm.Reference result = new Com.Dorlerex.Models.Opm.Reference()
            {
                Value = measurement.Reference.Value,
                Unit = measurement.Reference.Unit.FromPowerBaseUnit(),
                From = measurement.Reference.From.FromReferenceOrigin(),
                Timestamp = measurement.Reference.Timestamp,
                Method = measurement.Reference.Method.FromReferenceMethod(),
                ReferenceCordType = measurement.Reference.ReferenceCordType.FromReferenceCordType()
            };

            // Formatted and SourceInfo are assigned only when present and are left unassigned
            // otherwise.
            if (measurement.Reference.Formatted != null)
            {
                result.Formatted = GetFormattedIntensity(measurement.Reference.Formatted);
            }

            if (measurement.Reference.SourceInfo != null)
            {
                // Copied field by field into a new UnitInfo, so the result does not hold the
                // measurement's own source object.
                result.SourceInfo = new Com.Dorlerex.Models.Core.UnitInfo()
                {
                    ModelName = measurement.Reference.SourceInfo.ModelName,
                    SerialNumber = measurement.Reference.SourceInfo.SerialNumber,
                    LastCalibrationDate = measurement.Reference.SourceInfo.LastCalibrationDate
                };
            }

            return result;
        }

        /// <summary>
        /// Returns null, not an empty array, when there are no readings. Otherwise it returns one
        /// model reading per input reading, in the same order.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.Reading[] GetReadingsFromMeasurement(OpmMeasurement measurement)
        {
            if (measurement.Readings == null || measurement.Readings.Count == 0)
            {
                return null;
            }

            List<Com.Dorlerex.Models.Opm.Reading> result = new List<Com.Dorlerex.Models.Opm.Reading>();

            foreach(OpmReading reading in measurement.Readings)
            {
                Com.Dorlerex.Models.Opm.Reading newReading = new Com.Dorlerex.Models.Opm.Reading();

                // GetFormattedIntensity returns null for a missing Formatted, so no check is
                // needed here.
                newReading.Formatted = GetFormattedIntensity(reading.Formatted);
                // Kind goes through GetReadingKind in this class; the other enums go through the
                // PX1EnumsHelper extensions.
                newReading.Kind = GetReadingKind(reading.Kind);
                newReading.Status = reading.Status.FromOpmResultStatus();
                newReading.Timestamp = reading.Timestamp;
                newReading.Unit = reading.Unit.FromReadingUnit();
                newReading.Validity = reading.Validity.FromReadingValidity();
                newReading.Value = reading.Value;

                result.Add(newReading);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Returns null when the measurement has no thresholds; otherwise Max and Min are filled
        /// only for the thresholds present.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.OpmThresholds GetThresholdsFromMeasurement(OpmMeasurement measurement)
        {
            if (measurement.Thresholds == null)
            {
                return null;
            }

            Com.Dorlerex.Models.Opm.OpmThresholds thresholds = new Com.Dorlerex.Models.Opm.OpmThresholds();

            if (measurement.Thresholds.Max != null)
            {
                thresholds.Max = GetThreshold(measurement.Thresholds.Max);
            }
            
            if (measurement.Thresholds.Min != null)
            {
                thresholds.Min = GetThreshold(measurement.Thresholds.Min);
            }

            return thresholds;
        }

        /// <summary>
        /// Copies one threshold into a new object with its own formatted copy; an undefined unit
        /// maps to dB through FromReadingUnit.
        /// </summary>
        private static Com.Dorlerex.Models.Opm.Threshold GetThreshold(Threshold origin)
        {
            return new Com.Dorlerex.Models.Opm.Threshold()
            {
                Unit = origin.Unit.FromReadingUnit(),
                Value = origin.Value,
                Formatted = origin.Formatted == null ? null : new Com.Dorlerex.Models.Opm.FormattedIntensity()
                {
                    Linear = origin.Formatted.Linear,
                    Log = origin.Formatted.Log
                }
            };
        }

        /// <summary>
        /// Copies log and linear text into a new model object; null in gives null out.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.FormattedIntensity GetFormattedIntensity(OpmMeasurements.FormattedIntensity intensity)
        {
            if (intensity == null)
            {
                return null;
            }

            return new Com.Dorlerex.Models.Opm.FormattedIntensity()
            {
                Log = intensity.Log,
                Linear = intensity.Linear
            };
        }

        /// <summary>
        /// Maps reading kinds member for member; an undefined value gives Live.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.ReadingKind GetReadingKind(Enums.ReadingKind kind)
        {
            switch (kind)
            {
                case Enums.ReadingKind.Live:
                    return Com.Dorlerex.Models.Opm.ReadingKind.Live;

                case Enums.ReadingKind.Min:
                    return Com.Dorlerex.Models.Opm.ReadingKind.Min;

                case Enums.ReadingKind.Max:
                    return Com.Dorlerex.Models.Opm.ReadingKind.Max;

                case Enums.ReadingKind.Hold:
                    return Com.Dorlerex.Models.Opm.ReadingKind.Hold;

                default:
                    return Com.Dorlerex.Models.Opm.ReadingKind.Live;
            }
        }

        /// <summary>
        /// Returns null when the measurement or its wavelength is missing. Name, CF and value are
        /// copied as they are.
        /// </summary>
        public static Com.Dorlerex.Models.Opm.Wavelength GetWavelengthFromMeasurement(OpmMeasurement measurement)
        {
            if (measurement != null && measurement.Wavelength != null)
            {
                var wavelength = new Com.Dorlerex.Models.Opm.Wavelength
                {
                    Name = measurement.Wavelength.Name,
                    CF = measurement.Wavelength.CF,
                    Value = measurement.Wavelength.Value
                };

                // The formatted frequency and length are attached only when present.
                if (measurement.Wavelength.Formatted != null)
                {
                    var formatted = new Com.Dorlerex.Models.Opm.FormattedWavelength
                    {
                        Frequency = measurement.Wavelength.Formatted.Frequency,
                        Length = measurement.Wavelength.Formatted.Length
                    };

                    wavelength.Formatted = formatted;
                }

                return wavelength;
            }

            return null;
        }       
    }
}
