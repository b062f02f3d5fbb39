/*
 * Base file entity: a file name plus synchronization, version and copy contracts.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IFile : ISynchroObject, IVersionSynchroObject, ICopy<IFile>
    {
        string FileName { get; }
    }
}
