/*
 * Loss variant of a channel result. It reports the difference between the reference and the
 * measured power in dB and counts as valid only when both inputs are valid. It always reports that
 * a reference is present.
 */
using System;
using Ralsanex.Common.Models;
using Ralsanex.Opm.Settings;

namespace Ralsanex.Opm.Measurements
{
    public class LossChannelResult : ChannelResult, IChannelResult
    {
        public LossChannelResult(
            int wavelength,
            double powerValue,
            Validity powerValidity,
            double referenceValue,
            Validity referenceValidity,
            double? minimumThreshold,
            double? maximumThreshold,
            Range<double> deviceRange,
            Direction direction,
            Signal signal,
            bool isActive,
            Verdict verdict,
            bool isHeartbeat) : base(
                wavelength,
                powerValue,
                powerValidity,
                referenceValue,
                referenceValidity,
                minimumThreshold,
                maximumThreshold,
                deviceRange,
                direction,
                signal,
                isActive,
                verdict,
                isHeartbeat)
        {
        }

        public LossChannelResult(ChannelResultJsonModel channelResult) : base(channelResult)
        {
        }

        public override MeasurementType MeasurementType => MeasurementType.Loss;

        /// <summary>
        /// Loss is reference minus power: a reference of -5.0 and a power of -12.5 give 7.5 dB. If
        /// either validity is not Valid, the result is NaN.
        /// </summary>
        public override double Value => HasValidLossValue() ? ReferenceValue - PowerValue : double.NaN;

        public override Validity Validity => HasValidLossValue() ? Validity.Valid : Validity.Invalid;

        public override Kernos.Unit ValueUnit => Kernos.Unit.dB;

        public override bool HasReference => true;

        /// <summary>
        /// Validity and Value both rely on this check, so an invalid result always comes with a NaN
        /// value.
        /// </summary>
        private bool HasValidLossValue() =>
            PowerValidity == Validity.Valid &&
            ReferenceValidity == Validity.Valid;
    }
}
