/*
 * Base view-model for one channel's measured result. It adds the threshold bounds, wavelength and
 * verdict read from the wrapped result. Whether the row shows as active, its direction and its
 * description are left to subclasses.
 */
using Ralsanex.Opm.Kernos;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public abstract class ChannelResultViewModel : ChannelValueViewModel
    {
        public string ThresholdUnit { get; }

        public string ReferenceUnit { get; }

        public ChannelResultViewModel(IChannelResult channelResult) : base(channelResult)
        {
            // The threshold unit follows the result's own value unit, while the reference unit is
            // always the text of dBm, whatever that value unit is.
            ThresholdUnit = Convert.ToString(channelResult.ValueUnit);
            ReferenceUnit = Convert.ToString(Unit.dBm);
        }

        #region Properties

        /// <summary>
        /// Joins with one space, e.g. a label value of "-20.5" and a unit of "dBm" give "-20.5
        /// dBm".
        /// </summary>
        public string LabelValueAndUnit => LabelValue + " " + ThresholdUnit;
        public double? MaximumValue => _channelResult.MaximumThreshold;
        public double? MinimumValue => _channelResult.MinimumThreshold;
        public string Wavelength => _channelResult.Wavelength.ToString();
        public Verdict Status => _channelResult.Verdict;

        public abstract bool ShowAsActive { get; }
        public abstract Direction? Direction { get; }

        public abstract string Description { get; }
        #endregion
    }
}
