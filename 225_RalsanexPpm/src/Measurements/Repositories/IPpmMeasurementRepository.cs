/*
 * Declares asynchronous persistence of PpmMeasurement items, covering saving, several kinds of
 * deletion, and lookups by id, module id, job id or all items.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Ralsanex.Ppm.Measurements.Repositories
{
    public interface IPpmMeasurementRepository
    {
        Task<PpmMeasurement> Save(PpmMeasurement item);

        /// <summary>
        /// Returns a Boolean, unlike DeleteByModuleId and DeleteAll, which return a plain Task.
        /// </summary>
        Task<Boolean> Delete(PpmMeasurement item);

        Task DeleteByModuleId(string moduleId);

        Task DeleteAll();

        Task<PpmMeasurement> GetById(Guid id);

        Task<Collection<PpmMeasurement>> GetByModuleId(string moduleId);

        Task<Collection<PpmMeasurement>> GetByJobId(Guid jobId);
        
        Task<Collection<PpmMeasurement>> GetAll();
    }
}
