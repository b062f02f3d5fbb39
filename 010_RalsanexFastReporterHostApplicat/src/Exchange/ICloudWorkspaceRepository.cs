/*
 * It has the same shape as the organization repository, but holds Workspace items.
 */
using System.Collections.Generic;


namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    public interface ICloudWorkspaceRepository
    {
        ICollection<Workspace> GetAll();
        void Add(Workspace item);
    }
}
