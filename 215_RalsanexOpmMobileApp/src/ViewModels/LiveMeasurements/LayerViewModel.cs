/*
 * Pairs an upstream and a downstream channel view model under one layer's name and active flag.
 * The name and flag are copied from the layer result once, at construction, and do not follow
 * later changes.
 */
using Easy.MessageHub;
using Ralsanex.Opm.Kernos;
using Ralsanex.Common.Mobile.ViewModels;
using Ralsanex.Ppm.Measurements;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class LayerViewModel: ViewModelBase
    {
        public string Name { get; }

        public ChannelViewModel Upstream { get; }

        public ChannelViewModel Downstream { get; }

        public bool IsActive { get; }

        public LayerViewModel(IMessageHub hub, LayerResult layerResult, ChannelViewModel upstream, ChannelViewModel downstream) : base(hub)
        {
            Name = layerResult.Name;
            Upstream = upstream;
            Downstream = downstream;
            IsActive = layerResult.IsActive;
        }
    }
}
