/*
 * Extends the channel display with activity, unit, verdict and threshold data, so a view can draw
 * limits and flag readings outside them.
 */
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Kernos;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class ChannelViewModel : ChannelValueViewModel
    {
        public ChannelViewModel(IChannelResult channelResult) : base(channelResult)
        {
            // The unit text is fixed at construction and does not follow later unit changes on the
            // result.
            DisplayUnit = Convert.ToString(channelResult.ValueUnit);
        }

        public bool IsActive => _channelResult.IsActive;

        public bool IsHearthbeat => _channelResult.IsHeartbeat;

        public string DisplayUnit { get; }

        /// <summary>
        /// Falls back from the set threshold to the device range bound, then to 0. For example, no
        /// minimum threshold and a range minimum of -50 yields -50, while HasMinimumThreshold stays
        /// false.
        /// </summary>
        public double MinimumThreshold => _channelResult.MinimumThreshold ?? _channelResult.DeviceRange?.Minimum ?? 0;

        public double MaximumThreshold => _channelResult.MaximumThreshold ?? _channelResult.DeviceRange?.Maximum ?? 0;

        public bool HasMaximumThreshold => _channelResult.MaximumThreshold.HasValue;

        public bool HasMinimumThreshold => _channelResult.MinimumThreshold.HasValue;

        public bool HasThreshold => HasMaximumThreshold || HasMinimumThreshold;

        public Verdict Verdict => _channelResult.Verdict;

        /// <summary>
        /// False whenever no minimum threshold is set, whatever the value.
        /// </summary>
        public bool IsValueUnderMinimumThreshold => _channelResult.MinimumThreshold.HasValue && Value < _channelResult.MinimumThreshold;

        public bool IsValueOverMaximumThreshold => _channelResult.MaximumThreshold.HasValue && Value > _channelResult.MaximumThreshold;
    }
}
