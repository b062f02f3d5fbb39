namespace Ralsanex.TestFlow.PersistencyLocalDisk.SQLite
{
    using System.Data.SQLite;
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// Reads the rows of one query.
    /// </summary>
    internal sealed class SQLiteDataReaderAdapter : ISQLiteDataReaderAdapter
    {
        private readonly SQLiteDataReader m_reader;

        public SQLiteDataReaderAdapter(SQLiteDataReader reader)
        {
            m_reader = reader;
        }

        public object this[int i]
        {
            get { return m_reader[i]; }
        }

        public object this[string name]
        {
            get { return m_reader[name]; }
        }

        public bool Read()
        {
            return m_reader.Read();
        }

        public void Close()
        {
            m_reader.Close();
        }

        public int GetOrdinal(string name)
        {
            return m_reader.GetOrdinal(name);
        }

        public string GetString(int ordinal)
        {
            return m_reader.GetString(ordinal);
        }

        public void Dispose()
        {
            m_reader.Dispose();
        }
    }
}
