/*
 * Internal setters for attachment fields; each new set-only member hides the read-only public
 * property of the same name.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IAttachmentFileInternal : IAttachmentFile, ISynchroObjectInternal
    {
        new string FileLogicalName { set; }
        new string FileName { set; }
        new long FileSize { set; }    
    }
}
