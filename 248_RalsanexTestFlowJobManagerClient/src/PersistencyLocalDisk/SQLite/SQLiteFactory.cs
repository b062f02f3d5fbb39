namespace Ralsanex.TestFlow.PersistencyLocalDisk.SQLite
{
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// Opens the local job databases with System.Data.SQLite; each connection is given the database file path.
    /// </summary>
    public sealed class SQLiteFactory : ISQLiteFactory
    {
        public ISQLiteConnectionAdapter CreateConnection(string connectionString)
        {
            return new SQLiteConnectionAdapter(connectionString);
        }

        public ISQLiteFactory Copy()
        {
            return new SQLiteFactory();
        }
    }
}
