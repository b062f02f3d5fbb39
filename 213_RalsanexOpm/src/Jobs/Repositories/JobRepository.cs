/*
 * Job repository where the stored type and the model type are both Job, so both conversions return
 * the same instance. GetById also attaches each of the job's measurements to the test point with
 * the matching id.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Repositories;
using Ralsanex.Opm.Measurements.Repositories;

namespace Ralsanex.Opm.Jobs.Repositories
{
    internal class JobRepository : RepositoryBase<Job, Job, Guid>, IJobRepository
    {
        private readonly IMeasurementRepository _measurementRepository;

        public JobRepository(IMeasurementRepository measurementRepository, IJobStore store, IMessageHub hub)
            : base(store, hub)
        {
            _measurementRepository = measurementRepository;
        }

        public override async Task<Job> GetById(Guid id)
        {
            // A missing job returns null before any measurement lookup.
            var job = await base.GetById(id);
            if (job == null)
            {
                return null;
            }

            // A measurement whose TestPointId matches no test point is skipped, and a test point
            // with no measurement keeps its current Measurement. TestPoints must be non-null
            // whenever measurements exist.
            var measurements = await _measurementRepository.GetByJobId(id);
            foreach (var measurement in measurements)
            {
                var testPoint = job.TestPoints.FirstOrDefault(x => x.Id == measurement.TestPointId);
                if (testPoint != null)
                {
                    testPoint.Measurement = measurement;
                }
            }

            return job;
        }
        
        protected override Job ToDataModel(Job job)
        {
            return job;
        }

        protected override Task<Job> ToModel(Job job)
        {
            return Task.FromResult(job);
        }
    }
}
