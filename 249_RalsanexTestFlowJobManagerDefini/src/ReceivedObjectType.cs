/*
 * Distinguishes objects received during a job download, a job sync or an add.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public enum ReceivedObjectType
    {
        JobDownload,
        JobSync,
        Add
    }
}
