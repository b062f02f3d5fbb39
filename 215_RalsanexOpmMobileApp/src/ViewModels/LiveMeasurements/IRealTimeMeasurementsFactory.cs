/*
 * Declares creation of live measurement view models: one per layer result, one per channel result,
 * and a take-measurement view model exposed through its interface.
 */
using Ralsanex.Opm.Measurements;
using Ralsanex.Ppm.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public interface IRealtimeMeasurementsFactory
    {
        LayerViewModel CreateLayerViewModel(LayerResult layerResult);

        ITakeMeasurementViewModel CreateTakeMeasurementViewModel();

        ChannelViewModel CreateChannelViewModel(IChannelResult channelResult);
    }
}
