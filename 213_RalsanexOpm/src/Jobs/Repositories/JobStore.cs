using System;
using MarcelloDB.Platform;
using Ralsanex.Common.Persistence;
using Ralsanex.Common.Persistence.Marcello;

namespace Ralsanex.Opm.Jobs.Repositories
{
    internal class JobStore : MarcelloStoreBase<Job, Guid>, IJobStore
    {
        /// <summary>
        /// The file name "ppm.dat" and the collection name together locate existing stored jobs.
        /// Changing either one leaves the old data unreachable.
        /// </summary>
        private const string COLLECTION_NAME = "jobs"; // do not change, otherwise you will not find your old data collection

        public JobStore(IPlatform platform, IStoreFileProvider storeFileProvider)
            : base(platform, storeFileProvider, "ppm.dat", COLLECTION_NAME, job => job.Id)
        {
        }
    }
}
