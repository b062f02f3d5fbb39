/*
 * Builds the view models for live results: a layer with its upstream and downstream channels, a
 * single channel, or a take-measurement popup model. The session manager, message hub and
 * navigator it holds are passed only to the objects that need them.
 */
using Easy.MessageHub;
using Ralsanex.Opm.Devices.Connection;
using Ralsanex.Opm.MobileApp.Interactives.Navigation;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class RealtimeMeasurementsFactory : IRealtimeMeasurementsFactory
    {
        private readonly IMessageHub _messageHub;
        private readonly ISessionManager _sessionManager;
        private readonly INavigator _navigator;

        public RealtimeMeasurementsFactory(
            ISessionManager sessionManager,
            IMessageHub messageHub,
            INavigator navigator
        )
        {
            _sessionManager = sessionManager;
            _messageHub = messageHub;
            _navigator = navigator;
        }

        /// <summary>
        /// A direction without a channel result is passed as null rather than as an empty channel
        /// view model. A layer can therefore have upstream only, downstream only, both or neither,
        /// and consumers must handle null.
        /// </summary>
        public LayerViewModel CreateLayerViewModel(LayerResult layerResult)
        {
            return new LayerViewModel(
                _messageHub,
                layerResult,
                layerResult.UpstreamChannelResult != null
                    ? new ChannelViewModel(layerResult.UpstreamChannelResult)
                    : null,
                layerResult.DownstreamChannelResult != null
                    ? new ChannelViewModel(layerResult.DownstreamChannelResult)
                    : null
            );
        }

        /// <summary>
        /// A fresh instance comes back on every call, so each take-measurement popup starts with
        /// IsCompleted false and no Result.
        /// </summary>
        public ITakeMeasurementViewModel CreateTakeMeasurementViewModel()
        {
            return new TakeMeasurementViewModel(_sessionManager, _messageHub, _navigator);
        }

        public ChannelViewModel CreateChannelViewModel(IChannelResult channelResult)
        {
            return new ChannelViewModel(channelResult);
        }
    }
}
