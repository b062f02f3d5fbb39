namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Writable view used inside this assembly to fill configuration file fields.
    /// </summary>
    internal interface IConfigurationFileInternal : IConfigurationFile, IAttachmentFileInternal
    {
    }
}
