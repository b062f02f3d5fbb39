using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Ralsanex.Opm.Jobs.Repositories
{
    public interface IJobRepository
    {
        Task<Job> Save(Job job);
        Task<bool> Delete(Job job);
        Task<Job> GetById(Guid id);
        Task<Collection<Job>> GetAll();
    }
}
