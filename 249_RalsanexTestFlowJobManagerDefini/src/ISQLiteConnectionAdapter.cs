/*
 * Wraps a SQLite connection so callers can open and close it, start transactions and create
 * commands. It also reports whether the connection is active and gives its database path.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ISQLiteConnectionAdapter : IDisposable
    {
        bool Open();
        bool Close();
        ISQLiteTransactionAdapter BeginTransaction();
        ISQLiteCommandAdapter CreateSQLiteCommand(string cmdText);
        ISQLiteCommandAdapter CreateSQLiteCommand();
        bool IsSQLiteConnectionActive();
        string GetDatabasePath();
    }
}
