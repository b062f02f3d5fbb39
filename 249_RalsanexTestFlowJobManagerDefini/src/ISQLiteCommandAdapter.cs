using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ISQLiteCommandAdapter : IDisposable
    {
        /// <summary>
        /// Text of the SQL statement; set before executing, or pass it to CreateSQLiteCommand.
        /// </summary>
        string CommandText { get; set; }
        /// <summary>
        /// Transaction in which the command is executed
        /// </summary>
        ISQLiteTransactionAdapter Transaction { set; }

        /// <summary>
        /// Returns the count of affected rows for statements that return no rows.
        /// </summary>
        int ExecuteNonQuery();

        /// <summary>
        /// Caller owns the returned reader and must dispose it.
        /// </summary>
        ISQLiteDataReaderAdapter ExecuteReader();

        /// <summary>
        /// Execute Scalar for adapter.
        /// </summary>
        /// <returns></returns>
        object ExecuteScalar();

        /// <summary>
        /// Parameters are bound by name, which keeps values out of the command text.
        /// </summary>
        ISQLiteParametersAdapter Parameters { get; }
    }
}
