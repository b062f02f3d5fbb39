/*
 * Extends the generic store for PpmMeasurementSqLiteModel records keyed by Guid with queries by
 * module id and job id.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Ralsanex.Common.Persistence;

namespace Ralsanex.Ppm.Measurements.Repositories
{
    internal interface IPpmMeasurementStore : IStore<PpmMeasurementSqLiteModel, Guid>
    {
        /// <summary>
        /// Returns a collection of models even though it deletes, whereas the repository's
        /// DeleteByModuleId returns a plain Task.
        /// </summary>
        Task<Collection<PpmMeasurementSqLiteModel>> DeleteByModuleId(string moduleId);

        Task<Collection<PpmMeasurementSqLiteModel>> ReadByModuleId(string moduleId);

        Task<Collection<PpmMeasurementSqLiteModel>> ReadByJobId(Guid jobId);
    }
}
