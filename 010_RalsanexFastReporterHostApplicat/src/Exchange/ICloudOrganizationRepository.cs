/*
 * A repository contract for Organization items that can fetch all of them as a collection or add
 * one.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.HostApplication.Exchange
{
    public interface ICloudOrganizationRepository
    {
        ICollection<Organization> GetAll();
        void Add(Organization item);
    }
}
