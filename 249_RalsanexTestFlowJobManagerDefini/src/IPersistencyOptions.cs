namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Name given to a store.
    /// </summary>
    public interface IPersistencyOptions
    {
        string Name { get; set; }
    }
}
