/*
 * Wraps the SQLite measurement store so callers work with MpcMeasurement objects instead of stored
 * rows. Each row is turned into a model by looking up its module in the module repository, and
 * each model is turned back into a row by asking it for its own data model. The base repository
 * drives the general save, read and delete work through the ToDataModel and ToModel overrides.
 * This class adds deletion and lookup by module or job. Whenever a delete leaves the store empty,
 * it also deletes the stored measurement index setting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Repositories;
using Ralsanex.Opm.AppSettings;
using Ralsanex.Opm.Modules;
using Ralsanex.Opm.AppSettings.Repositories;
using Ralsanex.Opm.Modules.Repositories;

namespace Ralsanex.Mpc.Measurements.Repositories
{
    /// <summary>
    /// Uses Guid ids. Adds module and job queries, and the index reset on empty, to the generic
    /// repository.
    /// </summary>
    class MpcMeasurementRepository : RepositoryBase<MpcMeasurement, MpcMeasurementSqLiteModel, Guid>, IMpcMeasurementRepository
    {
        /// <summary>
        /// Typed store reference, needed for the measurement-specific calls (IsEmpty,
        /// DeleteByModuleId, ReadByModuleId, ReadByJobId) that the base store type does not expose
        /// here.
        /// </summary>
        private readonly IMpcMeasurementStore _mpcMeasurementStore;
        private readonly IMessageHub _hub;
        private readonly IAppSettingRepository _appSettingRepository;
        private readonly IModuleRepository _moduleRepository;

        public MpcMeasurementRepository(
            IMpcMeasurementStore store,
            IMessageHub hub,
            IAppSettingRepository appSettingRepository,
            IModuleRepository moduleRepository) : base(store, hub)
        {
            _mpcMeasurementStore = store;
            _hub = hub;
            _appSettingRepository = appSettingRepository;
            _moduleRepository = moduleRepository;
        }

        /// <summary>
        /// The index is reset only if the base delete reports success and no rows remain
        /// afterwards. A failed delete, or one that leaves other rows, keeps the current index.
        /// </summary>
        public override async Task<bool> Delete(MpcMeasurement item)
        {
            var result = await base.Delete(item);
            if (result && await _mpcMeasurementStore.IsEmpty())
            {
                await ResetMeasurementIndex();
            }
            return result;
        }

        /// <summary>
        /// Resets the index every time, with no emptiness check, because deleting every row always
        /// leaves the store empty.
        /// </summary>
        public override async Task DeleteAll()
        {
            await base.DeleteAll();
            await ResetMeasurementIndex();
        }

        /// <summary>
        /// The store returns the rows it removed. They are converted to models so subscribers get
        /// full measurements in the ItemsDeleted message. The message is published even when the
        /// module had no rows and the collection is empty.
        /// </summary>
        public async Task DeleteByModuleId(string moduleId)
        {
            var deleted = await _mpcMeasurementStore.DeleteByModuleId(moduleId);
            var measurements = await ToModel(deleted);
            _hub.Publish(new ItemsDeleted<MpcMeasurement>{ Items = measurements});
            if (await _mpcMeasurementStore.IsEmpty())
            {
                await ResetMeasurementIndex();
            }
        }

        /// <summary>
        /// Removes the setting by id alone. Only Id is filled in on the AppSetting passed to
        /// Delete.
        /// </summary>
        private Task ResetMeasurementIndex()
        {
            return _appSettingRepository.Delete(new AppSetting { Id = _appSettingRepository.MeasurementIndexId });
        }

        public async Task<Collection<MpcMeasurement>> GetByModuleId(string moduleId)
        {
            var measurements = await _mpcMeasurementStore.ReadByModuleId(moduleId);
            return new Collection<MpcMeasurement>(await ToModel(measurements));
        }

        public async Task<Collection<MpcMeasurement>> GetByJobId(Guid jobId)
        {
            var measurements = await _mpcMeasurementStore.ReadByJobId(jobId);
            return new Collection<MpcMeasurement>(await ToModel(measurements));
        }

        protected override MpcMeasurementSqLiteModel ToDataModel(MpcMeasurement measurement)
        {
            return measurement?.CreateDataModel();
        }

        /// <summary>
        /// A null row maps to null. Otherwise one module lookup is made for this single row.
        /// </summary>
        protected override async Task<MpcMeasurement> ToModel(MpcMeasurementSqLiteModel measurement)
        {
            if (measurement != null)
            {
                var module = await _moduleRepository.GetById(measurement.ModuleId);
                return new MpcMeasurement(measurement, module);
            }

            return null;
        }

        /// <summary>
        /// Fetches all modules in one GetByIds call instead of one call per row. It then indexes
        /// the result by each row's ModuleId, keeping the input order. Rows that share a module
        /// pass the same id more than once.
        /// </summary>
        protected override async Task<MpcMeasurement[]> ToModel(IReadOnlyCollection<MpcMeasurementSqLiteModel> measurements)
        {
            var moduleDictionary = await _moduleRepository.GetByIds(measurements.Select(measurement => measurement.ModuleId));

            return measurements.Select(measurement => new MpcMeasurement(measurement, moduleDictionary[measurement.ModuleId])).ToArray();
        }
    }
}
