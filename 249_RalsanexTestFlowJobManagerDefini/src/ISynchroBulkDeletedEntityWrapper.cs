using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A class that derives from this interface can be sent to the service layer when several entities belonging to the same Parent
    /// have to be deleted within the JobManager
    /// </summary>
    public interface ISynchroBulkDeletedEntityWrapper : ISynchroEntityWrapper
    {
        /// <summary>
        /// Identifiers of the deleted children, all sharing the same parent.
        /// </summary>
        List<Guid> DeletedEntities { get; }
    }
}
