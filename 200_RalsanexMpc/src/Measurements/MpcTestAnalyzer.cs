/*
 * Turns one measured channel into a channel result with a verdict. Power and reference power are
 * each graded against the detector kind's power range. Limits come from the test config entry with
 * the channel's wavelength, and the inherited GetVerdict combines them. Loss channels use loss
 * limits and a zero-based scale, while power channels use power limits and the detector range
 * itself.
 */
using Ralsanex.Mpc.Instruments.Optical;
using Ralsanex.Mpc.TestConfigurations;
using Ralsanex.Opm.Measurements;

using System;
using System.Linq;

namespace Ralsanex.Mpc.Measurements
{
    class MpcTestAnalyzer : TestAnalyzer, IMpcTestAnalyzer
    {
        public IChannelResult Analyze(
            MpcChannel channel,
            IMpcTestConfig testConfig,
            DetectorKind detectorKind)
        {
            // Undefined is rejected up front; otherwise it would fall into the power branch below.
            if (channel.MeasurementType == MeasurementType.Undefined)
            {
                throw new ArgumentException("The value cannot be undefined.", nameof(channel.MeasurementType));
            }

            var detectorKindPowerRangedBm = detectorKind.GetMpc100PowerRangedBm();
            var validity = GetValidity(detectorKindPowerRangedBm, channel.Power);
            var referenceValidity = GetValidity(detectorKindPowerRangedBm, channel.ReferencePower);

            // With no entry for this wavelength, mpcThresholds is null, so both limits become null
            // instead of throwing. If several entries share the wavelength, the first one wins.
            var mpcThresholds = testConfig.Thresholds.FirstOrDefault(thresholds => thresholds.Wavelength == channel.Wavelength);

            Common.Models.Range<double?> thresholds;
            Common.Models.Range<double> scaleRange;
            if (channel.MeasurementType == MeasurementType.Loss)
            {
                thresholds = new Common.Models.Range<double?>(mpcThresholds?.MinLoss, mpcThresholds?.MaxLoss);
                // The loss scale is as wide as the detector range: for example, a range of -50 to
                // +10 dBm gives a scale of 0 to 60.
                scaleRange = new Common.Models.Range<double>(0, detectorKindPowerRangedBm.Maximum - detectorKindPowerRangedBm.Minimum);
            }
            else
            {
                thresholds = new Common.Models.Range<double?>(mpcThresholds?.MinPower, mpcThresholds?.MaxPower);
                scaleRange = detectorKindPowerRangedBm;
            }

            var verdict = GetVerdict(channel.MeasurementType, validity, channel.Power, referenceValidity, channel.ReferencePower, thresholds.Minimum, thresholds.Maximum);
            // Direction, signal and the two flags are fixed here. Only the measured values, their
            // validities, limits, scale, verdict and type vary between channels.
            return ChannelResult.From(
                channel.Wavelength,
                channel.Power,
                validity,
                channel.ReferencePower,
                referenceValidity,
                thresholds.Minimum,
                thresholds.Maximum,
                scaleRange,
                Direction.Out,
                Signal.Cw,
                true,
                verdict,
                false,
                channel.MeasurementType);
        }

        /// <summary>
        /// NaN counts as not measured and is checked first, because comparisons with NaN are always
        /// false and would otherwise report Valid.
        /// </summary>
        private static Validity GetValidity(Common.Models.Range<double> range, double value)
        {
            if (double.IsNaN(value))
            {
                return Validity.NotMeasured;
            }

            // Detector kind ranges should be a proper range, meaning min <= max, since this is the PMs capabilities.
            if (value < range.Minimum)
            {
                // Values on either bound count as Valid; only values strictly outside count as
                // over-range.
                return Validity.Underrange;
            }

            if (value > range.Maximum)
            {
                return Validity.Overrange;
            }

            return Validity.Valid;
        }
    }
}
