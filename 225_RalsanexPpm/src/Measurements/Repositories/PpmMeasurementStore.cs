using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Ralsanex.Common.Persistence.SQLite;
using SQLite;

namespace Ralsanex.Ppm.Measurements.Repositories
{
    /// <summary>
    /// PPM measurements in SQLite, newest first.
    /// </summary>
    internal class PpmMeasurementStore : SQLiteStoreBase<PpmMeasurementSqLiteModel, Guid>, IPpmMeasurementStore
    {
        public PpmMeasurementStore(ISQLiteProvider sqlite) : base(sqlite)
        {
        }

        public async Task<Collection<PpmMeasurementSqLiteModel>> DeleteByModuleId(string moduleId)
        {
            var result = await ReadByModuleId(moduleId);
            foreach (var measurement in result)
            {
                await _connection.DeleteAsync<PpmMeasurementSqLiteModel>(measurement.Id);
            }
            return result;
        }

        public Task<Collection<PpmMeasurementSqLiteModel>> ReadByModuleId(string moduleId)
        {
            return _connection.Table<PpmMeasurementSqLiteModel>()
                .Where(x => x.ModuleId == moduleId)
                .OrderByDescending(x => x.Timestamp)
                .ToListAsync().ContinueWith(x => new Collection<PpmMeasurementSqLiteModel>(x.Result));
        }

        public Task<Collection<PpmMeasurementSqLiteModel>> ReadByJobId(Guid jobId)
        {
            return _connection.Table<PpmMeasurementSqLiteModel>()
                .Where(x => x.JobId == jobId)
                .OrderByDescending(x => x.Timestamp)
                .ToListAsync().ContinueWith(x => new Collection<PpmMeasurementSqLiteModel>(x.Result));
        }

        public override Task<Collection<PpmMeasurementSqLiteModel>> ReadAll()
        {
            return _connection.Table<PpmMeasurementSqLiteModel>()
                .OrderByDescending(x => x.Timestamp)
                .ToListAsync().ContinueWith(x => new Collection<PpmMeasurementSqLiteModel>(x.Result));
        }

        public override Task Initialize() => _connection.CreateTableAsync<PpmMeasurementSqLiteModel>(CreateFlags.AllImplicit);
    }
}
