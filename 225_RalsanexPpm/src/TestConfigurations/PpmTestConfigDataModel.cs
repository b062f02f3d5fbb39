using System.Collections.ObjectModel;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.Measurements;

namespace Ralsanex.Ppm.TestConfigurations
{
    /// <summary>
    /// Persisted, exported and device form of a PPM test setup: up to three layers.
    /// </summary>
    public class PpmTestConfigDataModel : TestConfigDataModel
    {
        public int Order
        {
            get => Get<int>(nameof(Order));
            set => Set(value);
        }

        public bool IsFromJob
        {
            get => Get<bool>(nameof(IsFromJob));
            set => Set(value);
        }

        public UpstreamStatus UpstreamStatus
        {
            get => Get<UpstreamStatus>(nameof(UpstreamStatus));
            set => Set(value);
        }

        public Location Location
        {
            get => Get<Location>(nameof(Location));
            set => Set(value);
        }

        public Collection<LayerConfigDataModel> Layers
        {
            get => Get<Collection<LayerConfigDataModel>>(nameof(Layers));
            set => Set(value);
        }
    }
}
