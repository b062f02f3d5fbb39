/*
 * Internal store of SQLite measurement models keyed by Guid. It adds to IStore an emptiness check
 * and queries by module and by job, and deleting by module returns a collection of models.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Ralsanex.Common.Persistence;

namespace Ralsanex.Mpc.Measurements.Repositories
{
    internal interface IMpcMeasurementStore : IStore<MpcMeasurementSqLiteModel, Guid>
    {
        Task<bool> IsEmpty();
        Task<Collection<MpcMeasurementSqLiteModel>> DeleteByModuleId(string moduleId);
        Task<Collection<MpcMeasurementSqLiteModel>> ReadByModuleId(string moduleId);
        Task<Collection<MpcMeasurementSqLiteModel>> ReadByJobId(Guid jobId);
    }
}
