/*
 * Asynchronous storage for MPC measurements. They are queried by Guid, by module id or by job
 * Guid. They can be deleted one at a time, by module, or all together. Queries that return several
 * results give a Collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Ralsanex.Mpc.Measurements.Repositories
{
    public interface IMpcMeasurementRepository
    {
        Task<MpcMeasurement> Save(MpcMeasurement item);
        Task<bool> Delete(MpcMeasurement item);
        Task DeleteByModuleId(string moduleId);
        Task DeleteAll();
        Task<MpcMeasurement> GetById(Guid id);
        Task<Collection<MpcMeasurement>> GetByModuleId(string moduleId);
        Task<Collection<MpcMeasurement>> GetByJobId(Guid jobId);
        Task<Collection<MpcMeasurement>> GetAll();
    }
}
