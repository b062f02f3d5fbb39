using System;
using Ralsanex.Catalog.Jobs;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Job element provider interface.
    /// </summary>
    public interface IJobElementProvider : IDisposable
    {
        /// <summary>
        /// Create ajob element.
        /// </summary>
        /// <param name="job">The parent job.</param>
        /// <param name="name">The element name.</param>
        /// <param name="user">The element user.</param>
        /// <param name="identicationScheme">The element identication ischeme.</param>
        /// <returns>The job element created.</returns>
        JobElement Create(Job job, String name, String user, String identicationScheme);
    }
}
