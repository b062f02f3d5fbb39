using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.TestConfigurations;
using Ralsanex.Ppm.Measurements;
using Ralsanex.Ppm.TestConfigurations.Repositories;

namespace Ralsanex.Ppm.TestConfigurations
{
    /// <summary>
    /// PPM test setup as pulled from the meter or imported from a file. Its layers are fixed; it is
    /// neither a default setup nor editable in the app.
    /// </summary>
    public class PpmTestConfig : TestConfig, IPpmTestConfig
    {
        public const string DeviceTypeName = "PPM-350D";

        private readonly IPpmTestConfigRepository _repository;

        public PpmTestConfig(PpmTestConfigDataModel testConfigData, IPpmTestConfigRepository repository) : base(testConfigData)
        {
            Order = testConfigData.Order;
            IsFromJob = testConfigData.IsFromJob;
            UpstreamStatus = testConfigData.UpstreamStatus;
            Location = testConfigData.Location;
            Layers = (testConfigData.Layers ?? new Collection<LayerConfigDataModel>())
                .Select(layerConfigData => new LayerConfig(layerConfigData)).ToList();

            _repository = repository;
        }

        public int Order
        {
            get => Get<int>(nameof(Order));
            set => Set(value);
        }

        public bool IsFromJob { get; }

        public UpstreamStatus UpstreamStatus
        {
            get => Get<UpstreamStatus>(nameof(UpstreamStatus));
            set => Set(value, nameof(UpstreamStatus), nameof(IsConfiguredForUpstream));
        }

        public Location Location
        {
            get => Get<Location>(nameof(Location));
            set => Set(value);
        }

        public IEnumerable<LayerConfig> Layers { get; }

        public string DeviceType => DeviceTypeName;

        public bool IsDefault => false;

        public bool IsEditable => false;

        public bool IsConfiguredForUpstream => UpstreamStatus == UpstreamStatus.Enabled;

        public Task Save()
        {
            return _repository.Save(this);
        }

        public Task Delete()
        {
            return _repository.Delete(this);
        }

        public PpmTestConfigDataModel CreateDataModel()
        {
            var testConfigData = new PpmTestConfigDataModel
            {
                Order = Order,
                IsFromJob = IsFromJob,
                UpstreamStatus = UpstreamStatus,
                Location = Location,
                Layers = new Collection<LayerConfigDataModel>(Layers.Select(layer => layer.CreateDataModel()).ToList())
            };

            FillDataModel(testConfigData);
            return testConfigData;
        }

        Guid ITestConfig.Id => Id;

        string ITestConfig.Name
        {
            get => Name;
            set => Name = value;
        }

        string ITestConfig.Description
        {
            get => Description;
            set => Description = value;
        }

        MeasurementType ITestConfig.MeasurementType
        {
            get => MeasurementType;
            set => MeasurementType = value;
        }
    }
}
