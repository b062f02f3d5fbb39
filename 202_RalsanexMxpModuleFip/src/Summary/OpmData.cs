/*
 * Turns optical power meter measurements and their fail thresholds into display strings for a
 * summary. Each method is stateless and hands the text layout to the PMFormatter it is given. The
 * methods here choose power or loss formatting from the measurement mode, and they return an empty
 * string for missing or non-finite values. The scaled unit goes back to the caller through out or
 * ref parameters, and the threshold lookups reuse the two threshold formatting helpers.
 */
using System;

using Ralsanex.Mxp.Module.Common.Summary;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;

namespace Ralsanex.Mxp.Module.Fip.Summary
{
    internal static class OpmData
    {
        #region Unified

        internal static string GetPowerStatus(PMMeasureData opm)
        {
            // A null measurement reports the NotApplicable state rather than throwing.
            return Services.GetStatus(opm != null ? opm.MeasureState : MeasureState.NotApplicable);
        }

        internal static string GetFormattedThresholdPower(PMFormatter pmFormatter, double powerValue, out Unit scaledUnit)
        {
            return pmFormatter.FormatThresholdPower(powerValue, false, out scaledUnit);
        }

        internal static string GetFormattedThresholdLoss(PMFormatter pmFormatter, double lossValue)
        {
            return pmFormatter.FormatThresholdLoss(lossValue);
        }

        #endregion//Unified

        #region Optical Power Meter

        /// <summary>
        /// Report variant with no out unit. Absolute power is formatted with no forced unit
        /// (Unit.None), and the scaled unit the formatter picks is thrown away. Every other mode is
        /// formatted as the loss of Power against ReferencePower.
        /// </summary>
        internal static string GetFormattedPowerForReport(PMFormatter pmFormatter,
                                                          PMMeasureData opm,
                                                          DetectorType detectorType)
        {
            if (opm.MeasurementMode == PMMeasurementMode.AbsolutePower)
            {
                Unit scaledUnit;
                return pmFormatter.FormatPower(opm.Power, detectorType, false, Unit.None, out scaledUnit);
            }
            
            // mode is Loss, we'll use FormatLoss()
            return pmFormatter.FormatLoss(opm.Power, opm.ReferencePower, detectorType, false);
        }

        /// <summary>
        /// A NaN or infinite corrected value gives an empty string with Unit.None, so the caller
        /// gets a blank value and the formatter is not called. Otherwise, in absolute mode the
        /// formatter chooses the scaled unit and reports it back. In loss mode scaledUnit is always
        /// Unit.None.
        /// </summary>
        internal static string GetFormattedPower(PMFormatter pmFormatter,
                                                 PMMeasureData opm,
                                                 DetectorType detectorType,
                                                 out Unit scaledUnit)
        {
            if (double.IsNaN(opm.Power.CorrectedValue)
                || double.IsInfinity(opm.Power.CorrectedValue))
            {
                scaledUnit = Unit.None;
                return string.Empty;
            }
            // Any mode other than AbsolutePower is formatted as a loss against the reference power.
            if (opm.MeasurementMode == PMMeasurementMode.AbsolutePower)
                return pmFormatter.FormatPower(opm.Power, detectorType, false, Unit.None, out scaledUnit);
            
            // mode is Loss, we'll use FormatLoss()
            scaledUnit = Unit.None;
            return pmFormatter.FormatLoss(opm.Power, opm.ReferencePower, detectorType, false);
        }

        /// <summary>
        /// Makes the same mode choice as GetFormattedPower but has no NaN or infinity check, so the
        /// value goes to the formatter unchanged. scaledUnit is Unit.None in loss mode.
        /// </summary>
        internal static string GetFormattedPowerForReport(PMFormatter pmFormatter,
                                                          PMMeasureData opm,
                                                          DetectorType detectorType,
                                                          out Unit scaledUnit)
        {
            if (opm.MeasurementMode == PMMeasurementMode.AbsolutePower)
                return pmFormatter.FormatPower(opm.Power, detectorType, false, Unit.None, out scaledUnit);
            
            // mode is Loss, we'll use FormatLoss()
            scaledUnit = Unit.None;
            return pmFormatter.FormatLoss(opm.Power, opm.ReferencePower, detectorType, false);
        }

        /// <summary>
        /// Gives an empty string in absolute mode, where no reference applies, or when no reference
        /// power was recorded. Otherwise only the reference is formatted, through the single-value
        /// FormatLoss overload.
        /// </summary>
        internal static string GetFormattedReferencePower(PMFormatter pmFormatter,
                                                          PMMeasureData opm,
                                                          DetectorType detectorType)
        {
            if (opm.MeasurementMode == PMMeasurementMode.AbsolutePower ||
                opm.ReferencePower == null)
                return string.Empty;
            
            // must be mode Loss
            return pmFormatter.FormatLoss(opm.ReferencePower, detectorType);
        }

        /// <summary>
        /// Returns the Fail limit of the first threshold whose wavelength is within 1E-18 of the
        /// requested one, which in practice needs an exact match. It reads MaximumPower in absolute
        /// mode and MaximumLoss otherwise. scaledUnit is passed by ref, so it keeps the caller's
        /// value when nothing writes it: a null or empty group, no wavelength match, or a match
        /// with no MaximumPower. Once a match lacks the needed limit, the method returns empty
        /// without checking later elements.
        /// </summary>
        internal static string GetMaxPowerThreshold(PMFormatter pmFormatter,
                                                    BasicPMThresholdGroup thresholds,
                                                    double wavelength,
                                                    bool isAbsolutePower,
                                                    ref Unit scaledUnit)
        {
            if (thresholds != null && thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold threshold in thresholds.Elements)
                {
                    if (Math.Abs(threshold.Wavelength - wavelength) < 1E-18)
                    {
                        if (isAbsolutePower)
                        {
                            return threshold.MaximumPower != null ?
                                   GetFormattedThresholdPower(pmFormatter, threshold.MaximumPower.Fail, out scaledUnit) : string.Empty;
                        }
                        else
                        {
                            scaledUnit = Unit.None;
                            return threshold.MaximumLoss != null ?
                                   GetFormattedThresholdLoss(pmFormatter, threshold.MaximumLoss.Fail) : string.Empty;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Works like GetMaxPowerThreshold but reads MinimumPower and MinimumLoss. The same
        /// first-match, empty-string and unchanged-unit rules apply.
        /// </summary>
        internal static string GetMinPowerThreshold(PMFormatter pmFormatter,
                                                    BasicPMThresholdGroup thresholds,
                                                    double wavelength,
                                                    bool isAbsolutePower,
                                                    ref Unit scaledUnit)
        {
            if (thresholds != null && thresholds.Elements.Count > 0)
            {
                foreach (BasicPMThreshold threshold in thresholds.Elements)
                {
                    if (Math.Abs(threshold.Wavelength - wavelength) < 1E-18)
                    {
                        if (isAbsolutePower)
                        {
                            return threshold.MinimumPower != null ?
                                   GetFormattedThresholdPower(pmFormatter, threshold.MinimumPower.Fail, out scaledUnit) : string.Empty;
                        }
                        else
                        {
                            scaledUnit = Unit.None;
                            return threshold.MinimumLoss != null ?
                                   GetFormattedThresholdLoss(pmFormatter, threshold.MinimumLoss.Fail) : string.Empty;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns the first unit that is not Unit.None and falls back to watts. For example,
        /// (None, None) gives Unit.W, and a set powerUnit wins over any measurementUnit.
        /// </summary>
        internal static Unit GetUnit(Unit powerUnit, Unit measurementUnit)
        {
            return powerUnit != Unit.None ? powerUnit
                : measurementUnit != Unit.None ? measurementUnit
                : Unit.W;
        }

        #endregion//Optical Power Meter
    }
}
