namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Options of the file server operations.
    /// </summary>
    public interface ITFSOptions : ICopy<ITFSOptions>
    {
    }
}
