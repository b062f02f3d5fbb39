namespace Ralsanex.TestFlow.PersistencyLocalDisk.SQLite
{
    using System.Data.SQLite;
    using System.Text.RegularExpressions;
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// One SQL command with its named parameters. A parameter is matched to the command's placeholder
    /// (:name, @name or $name) whatever the case of its name, as the persistency handlers write them.
    /// </summary>
    internal sealed class SQLiteCommandAdapter : ISQLiteCommandAdapter, ISQLiteParametersAdapter
    {
        private readonly SQLiteCommand m_command;

        public SQLiteCommandAdapter(SQLiteCommand command)
        {
            m_command = command;
        }

        public string CommandText
        {
            get { return m_command.CommandText; }
            set { m_command.CommandText = value; }
        }

        public ISQLiteTransactionAdapter Transaction
        {
            set { m_command.Transaction = ((SQLiteTransactionAdapter)value).Transaction; }
        }

        public ISQLiteParametersAdapter Parameters
        {
            get { return this; }
        }

        public void AddWithValue<T>(string parameterName, T value)
        {
            m_command.Parameters.AddWithValue(parameterName, value);
        }

        public int ExecuteNonQuery()
        {
            MatchParameterNames();
            return m_command.ExecuteNonQuery();
        }

        public ISQLiteDataReaderAdapter ExecuteReader()
        {
            MatchParameterNames();
            return new SQLiteDataReaderAdapter(m_command.ExecuteReader());
        }

        public object ExecuteScalar()
        {
            MatchParameterNames();
            return m_command.ExecuteScalar();
        }

        private void MatchParameterNames()
        {
            foreach (SQLiteParameter parameter in m_command.Parameters)
            {
                var name = parameter.ParameterName.TrimStart(':', '@', '$');
                var placeholder = Regex.Match(m_command.CommandText ?? string.Empty, "[:@$]" + Regex.Escape(name) + @"\b", RegexOptions.IgnoreCase);
                if (placeholder.Success)
                {
                    parameter.ParameterName = placeholder.Value;
                }
            }
        }

        public void Dispose()
        {
            m_command.Dispose();
        }
    }
}
