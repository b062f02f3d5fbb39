using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Repositories;
using Ralsanex.Opm.Modules.Repositories;

namespace Ralsanex.Ppm.Measurements.Repositories
{
    /// <summary>
    /// Maps stored rows to PPM measurements with their meter's module.
    /// </summary>
    internal class PpmMeasurementRepository : RepositoryBase<PpmMeasurement, PpmMeasurementSqLiteModel, Guid>, IPpmMeasurementRepository
    {
        private readonly IPpmMeasurementStore _store;
        private readonly IMessageHub _hub;
        private readonly IModuleRepository _moduleRepository;

        public PpmMeasurementRepository(IPpmMeasurementStore store, IMessageHub hub, IModuleRepository moduleRepository) : base(store, hub)
        {
            _store = store;
            _hub = hub;
            _moduleRepository = moduleRepository;
        }

        public async Task DeleteByModuleId(string moduleId)
        {
            var deleted = await _store.DeleteByModuleId(moduleId);
            _hub.Publish(new ItemsDeleted<PpmMeasurement> { Items = await ToModel(deleted) });
        }

        public async Task<Collection<PpmMeasurement>> GetByModuleId(string moduleId)
        {
            return new Collection<PpmMeasurement>(await ToModel(await _store.ReadByModuleId(moduleId)));
        }

        public async Task<Collection<PpmMeasurement>> GetByJobId(Guid jobId)
        {
            return new Collection<PpmMeasurement>(await ToModel(await _store.ReadByJobId(jobId)));
        }

        protected override PpmMeasurementSqLiteModel ToDataModel(PpmMeasurement measurement) => measurement?.CreateDataModel();

        protected override async Task<PpmMeasurement> ToModel(PpmMeasurementSqLiteModel measurement)
        {
            return measurement != null ? new PpmMeasurement(measurement, await _moduleRepository.GetById(measurement.ModuleId)) : null;
        }
    }
}
