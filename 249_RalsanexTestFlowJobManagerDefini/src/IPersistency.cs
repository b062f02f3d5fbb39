/*
 * Common persistency surface: a name and a SynchroState.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IPersistency
    {
        string Name { get; }
        SynchroState SynchroState { get; }
    }
}
