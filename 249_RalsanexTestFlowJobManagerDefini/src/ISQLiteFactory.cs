/*
 * Creates connection adapters from a connection string and can copy itself.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ISQLiteFactory : ICopy<ISQLiteFactory>
    {
        ISQLiteConnectionAdapter CreateConnection(string connectionString);
    }
}
