namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// A configuration file attached to a job.
    /// </summary>
    public interface IConfigurationFile : IAttachmentFile
    {
        new IConfigurationFile Copy();
    }
}
