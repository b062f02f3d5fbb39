/*
 * Shows one PPM channel result inside a layer. Its activity flag comes from the caller, and its
 * description is a direction word followed by a measurement type word, built once at construction.
 */
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class PpmChannelResultViewModel : ChannelResultViewModel
    {
        public override bool ShowAsActive { get; }

        public override string Description { get; }

        public PpmChannelResultViewModel(IChannelResult channelResult, bool showAsActive) : base(channelResult)
        {
            ShowAsActive = showAsActive;
            Description = BuildDescription(channelResult);
        }

        /// <summary>
        /// Read from the result on each access, unlike the description.
        /// </summary>
        public override Direction? Direction => _channelResult.Direction;

        /// <summary>
        /// Any direction other than Down, Out included, is labelled Upstream.
        /// </summary>
        private static string BuildDescription(IChannelResult channelResult)
        {
            var direction = channelResult.Direction == global::Ralsanex.Opm.Measurements.Direction.Down ? AppResources.Downstream : AppResources.Upstream;

            return BuildNameWithTypeSuffix(channelResult, direction);
        }

        private static string BuildNameWithTypeSuffix(IChannelResult channelResult, string prefix)
        {
            // Loss maps to the Loss text and any other type to Power. For example, direction Down
            // with type Loss gives the Downstream text, a space, then the Loss text. A blank
            // prefix leaves the suffix alone.
            var suffix = channelResult.MeasurementType == global::Ralsanex.Opm.Measurements.MeasurementType.Loss ? AppResources.Loss : AppResources.Power;

            return string.IsNullOrWhiteSpace(prefix) ? suffix : $"{prefix} {suffix}";
        }
    }
}
