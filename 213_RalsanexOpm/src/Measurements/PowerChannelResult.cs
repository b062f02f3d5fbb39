/*
 * Presents a channel result as a power reading in dBm. All constructor data is passed to
 * ChannelResult, and the power value and its validity are exposed as the result.
 */
namespace Ralsanex.Opm.Measurements
{
    public class PowerChannelResult : ChannelResult
    {
        public PowerChannelResult(int wavelength, double powerValue,
            Validity powerValidity, double referenceValue, Validity referenceValidity,
            double? minimumThreshold, double? maximumThreshold, Common.Models.Range<double> deviceRange,
            Direction direction, Signal signal,
            bool isActive, Verdict verdict, bool isHeartbeat)
            : base(wavelength, powerValue, powerValidity, referenceValue, referenceValidity, minimumThreshold,
                maximumThreshold,
                deviceRange, direction, signal, isActive, verdict, isHeartbeat)
        {
        }

        public PowerChannelResult(ChannelResultJsonModel channelResult) : base(channelResult)
        {
        }

        public override MeasurementType MeasurementType => MeasurementType.Power;

        /// <summary>
        /// An Invalid reading yields NaN instead of the stored power. Underrange or Overrange
        /// validity still returns PowerValue.
        /// </summary>
        public override double Value => PowerValidity == Validity.Invalid ? double.NaN : PowerValue;

        public override Validity Validity => PowerValidity;

        public override Kernos.Unit ValueUnit => Kernos.Unit.dBm;

        /// <summary>
        /// Reference data is still passed to the base, but this result reports having no reference.
        /// </summary>
        public override bool HasReference => false;
    }
}
