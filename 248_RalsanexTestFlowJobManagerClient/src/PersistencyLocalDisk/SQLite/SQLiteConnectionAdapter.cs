namespace Ralsanex.TestFlow.PersistencyLocalDisk.SQLite
{
    using System.Data;
    using System.Data.SQLite;
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// A connection to one database file.
    /// </summary>
    internal sealed class SQLiteConnectionAdapter : ISQLiteConnectionAdapter
    {
        private readonly string m_databasePath;
        private readonly SQLiteConnection m_connection;

        public SQLiteConnectionAdapter(string databasePath)
        {
            m_databasePath = databasePath;
            m_connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = databasePath }.ConnectionString);
        }

        public bool Open()
        {
            if (m_connection.State != ConnectionState.Open)
            {
                m_connection.Open();
            }

            return m_connection.State == ConnectionState.Open;
        }

        public bool Close()
        {
            m_connection.Close();
            return m_connection.State == ConnectionState.Closed;
        }

        public ISQLiteTransactionAdapter BeginTransaction()
        {
            return new SQLiteTransactionAdapter(m_connection.BeginTransaction());
        }

        public ISQLiteCommandAdapter CreateSQLiteCommand(string cmdText)
        {
            return new SQLiteCommandAdapter(new SQLiteCommand(cmdText, m_connection));
        }

        public ISQLiteCommandAdapter CreateSQLiteCommand()
        {
            return new SQLiteCommandAdapter(m_connection.CreateCommand());
        }

        public bool IsSQLiteConnectionActive()
        {
            return m_connection.State == ConnectionState.Open;
        }

        public string GetDatabasePath()
        {
            return m_databasePath;
        }

        public void Dispose()
        {
            m_connection.Dispose();
        }
    }
}
