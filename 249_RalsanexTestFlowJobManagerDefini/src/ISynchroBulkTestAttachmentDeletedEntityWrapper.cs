using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A class that derives from this interface can be sent to the service layer when several Test Attachment entities belonging to the same Test Parent
    /// have to be deleted within the JobManager
    /// </summary>
    public interface ISynchroBulkTestAttachmentDeletedEntityWrapper : ISynchroBulkDeletedEntityWrapper
    {
       /// <summary>
       /// Parent test whose attachments are listed in DeletedEntities.
       /// </summary>
       Guid TestId { get; }
    }
}
