/*
 * Local storage options: a path and whether history is required; copyable.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ILocalPersistencyOptions : IPersistencyOptions,ICopy<ILocalPersistencyOptions>
    {
        string Path { get; set; }
        bool IsHistoryRequire { get; set; }
    }
}
