/*
 * Groups the channel results of one layer under a heading made of the layer name and its active or
 * inactive label. The upstream channel is added first and the downstream one second, each only
 * when it is present, so a group holds zero to two items.
 */
using Ralsanex.Common.Mobile.Collections;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.Measurements
{
    public class LayerResultViewModel : Group<ChannelResultViewModel>
    {
        private readonly LayerResult _layerResult;

        /// <summary>
        /// BuildGroupName is static because it runs in the base constructor call, before
        /// _layerResult is assigned.
        /// </summary>
        public LayerResultViewModel(LayerResult layerResult, IMeasurementViewModelFactory measurementViewModelFactory) : base(BuildGroupName(layerResult))
        {
            // This is assigned before the channels are added, because AddChannelResultToCollection
            // reads IsActive from it.
            _layerResult = layerResult;

            AddChannelResultToCollection(layerResult.UpstreamChannelResult, measurementViewModelFactory);
            AddChannelResultToCollection(layerResult.DownstreamChannelResult, measurementViewModelFactory);
        }

        private void AddChannelResultToCollection(IChannelResult channelResult, IMeasurementViewModelFactory measurementViewModelFactory)
        {
            if (channelResult != null)
                Add(measurementViewModelFactory.CreateChannelResultViewModel(channelResult, _layerResult.IsActive));
        }

        public bool IsActive => _layerResult.IsActive;
        public string LayerName => _layerResult.Name;

        private static string BuildGroupName(LayerResult layerResult)
        {
            return $"{layerResult.Name} ({(layerResult.IsActive ? AppResources.ActiveLabel : AppResources.InactiveLabel)})";
        }
    }
}
