/*
 * Binds named, typed parameter values to a command before it executes.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ISQLiteParametersAdapter
    {
        void AddWithValue<T>(string parameterName, T value);
    }
}
