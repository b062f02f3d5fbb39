using System;
using Ralsanex.Common.Persistence;

namespace Ralsanex.Opm.Jobs.Repositories
{
    public interface IJobStore : IStore<Job, Guid>
    {
    }
}
