/*
 * Wraps a SQLite transaction that can be committed or rolled back, and disposed.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ISQLiteTransactionAdapter : IDisposable
    {
        void Commit();
        void Rollback();
    }
}
