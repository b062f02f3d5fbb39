/*
 * Presets an IOLM payload for feeder tests. Top-level maximum and minimum link length are switched
 * on at 35000 and 50, replacing the base values of 80000 and 0. The base initializers fill
 * Thresholds.Otdr with OS1 and OS2 before a constructor body runs. Each of those entries then gets
 * maximum length, maximum loss, minimum length and last-connector loss switched on; their Fail
 * values equal the Otdr defaults.
 */
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.CalvaVel.App.Models.Payloads;

[ExcludeFromCodeCoverage]
public class FeederCalibrationPayload : IolmPayload
{
    public FeederCalibrationPayload()
    {
        Thresholds.MaximumLinkLength.Applicable = true;
        Thresholds.MaximumLinkLength.Fail = 35000;
        Thresholds.MinimumLinkLength.Applicable = true;
        Thresholds.MinimumLinkLength.Fail = 50;
        Thresholds.Otdr.ForEach(otdr =>
        {
            otdr.MaximumLinkLength.Applicable = true;
            otdr.MaximumLinkLength.Fail = 35000;
            otdr.MaximumLinkLoss.Applicable = true;
            otdr.MaximumLinkLoss.Fail = 15;
            otdr.MinimumLinkLength.Applicable = true;
            otdr.MinimumLinkLength.Fail = 50;
            otdr.LastConnectorLoss.Applicable = true;
            otdr.LastConnectorLoss.Fail = 1;
        });
    }

    /// <summary>
    /// Applies the same presets and also sets each threshold entry's Wavelength, but not the
    /// OtdrParameters wavelength.
    /// </summary>
    public FeederCalibrationPayload(double selectedWavelength)
    {
        Thresholds.MaximumLinkLength.Applicable = true;
        Thresholds.MaximumLinkLength.Fail = 35000;
        Thresholds.MinimumLinkLength.Applicable = true;
        Thresholds.MinimumLinkLength.Fail = 50;
        Thresholds.Otdr.ForEach(otdr =>
        {
            otdr.MaximumLinkLength.Applicable = true;
            otdr.MaximumLinkLength.Fail = 35000;
            otdr.MaximumLinkLoss.Applicable = true;
            otdr.MaximumLinkLoss.Fail = 15;
            otdr.MinimumLinkLength.Applicable = true;
            otdr.MinimumLinkLength.Fail = 50;
            otdr.LastConnectorLoss.Applicable = true;
            otdr.LastConnectorLoss.Fail = 1;
            otdr.Wavelength = selectedWavelength; // override defaults
        });
    }
}
