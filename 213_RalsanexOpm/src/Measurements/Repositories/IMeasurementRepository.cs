/*
 * Reads stored Measurement records asynchronously, selected by the Guid of a job.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Ralsanex.Opm.Measurements.Repositories
{
    public interface IMeasurementRepository
    {
        Task<Collection<Measurement>> GetByJobId(Guid id);
    }
}
