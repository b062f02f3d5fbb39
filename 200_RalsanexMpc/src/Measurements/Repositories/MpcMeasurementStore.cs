/*
 * Runs SQLite queries for measurement rows through the base class's _connection. Every list read
 * is sorted newest first by Timestamp and wrapped in a Collection. Initialize must create the
 * table before any of these queries can run against it.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Ralsanex.Common.Persistence.SQLite;
using SQLite;

namespace Ralsanex.Mpc.Measurements.Repositories
{
    class MpcMeasurementStore : SQLiteStoreBase<MpcMeasurementSqLiteModel, Guid>, IMpcMeasurementStore
    {
        public MpcMeasurementStore(ISQLiteProvider sqlite) : base(sqlite)
        {
        }

        /// <summary>
        /// Reads the matching rows before the DELETE statement so they can still be returned to the
        /// caller once they are gone.
        /// </summary>
        public async Task<Collection<MpcMeasurementSqLiteModel>> DeleteByModuleId(string moduleId)
        {
            var result = await ReadByModuleId(moduleId);
            await _connection.ExecuteAsync("DELETE FROM MpcMeasurement WHERE MpcMeasurement.ModuleId = ?", moduleId);
            return result;
        }

        /// <summary>
        /// Fetches at most one row. Getting null back means the table has no rows.
        /// </summary>
        public async Task<bool> IsEmpty()
        {
            var result = await _connection.Table<MpcMeasurementSqLiteModel>().FirstOrDefaultAsync();
            return result == null;
        }

        /// <summary>
        /// Rows whose ModuleId equals the argument, newest first. The continuation reads x.Result,
        /// so a failed query surfaces as a faulted task holding an AggregateException.
        /// </summary>
        public Task<Collection<MpcMeasurementSqLiteModel>> ReadByModuleId(string moduleId)
        {
            return _connection.Table<MpcMeasurementSqLiteModel>()
                .Where(x => x.ModuleId == moduleId)
                .OrderByDescending(x => x.Timestamp)
                .ToListAsync().ContinueWith(x => new Collection<MpcMeasurementSqLiteModel>(x.Result));
        }

        /// <summary>
        /// The same as ReadByModuleId, but filtered on JobId.
        /// </summary>
        public Task<Collection<MpcMeasurementSqLiteModel>> ReadByJobId(Guid jobId)
        {
            return _connection.Table<MpcMeasurementSqLiteModel>()
                .Where(x => x.JobId == jobId)
                .OrderByDescending(x => x.Timestamp)
                .ToListAsync().ContinueWith(x => new Collection<MpcMeasurementSqLiteModel>(x.Result));
        }

        /// <summary>
        /// Overrides the base read only to add the newest-first ordering.
        /// </summary>
        public override Task<Collection<MpcMeasurementSqLiteModel>> ReadAll()
        {
            return _connection.Table<MpcMeasurementSqLiteModel>()
                .OrderByDescending(x => x.Timestamp)
                .ToListAsync().ContinueWith(x => new Collection<MpcMeasurementSqLiteModel>(x.Result));
        }

        /// <summary>
        /// AllImplicit lets sqlite-net infer the primary key and indexes from property names when
        /// it creates the table.
        /// </summary>
        public override Task Initialize() => _connection.CreateTableAsync<MpcMeasurementSqLiteModel>(CreateFlags.AllImplicit);
    }
}
