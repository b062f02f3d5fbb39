namespace Ralsanex.TestFlow.PersistencyLocalDisk.SQLite
{
    using System.Data.SQLite;
    using Ralsanex.TestFlow.JobManager.Definitions;

    /// <summary>
    /// A transaction on one connection.
    /// </summary>
    internal sealed class SQLiteTransactionAdapter : ISQLiteTransactionAdapter
    {
        public SQLiteTransactionAdapter(SQLiteTransaction transaction)
        {
            Transaction = transaction;
        }

        internal SQLiteTransaction Transaction { get; }

        public void Commit()
        {
            Transaction.Commit();
        }

        public void Rollback()
        {
            Transaction.Rollback();
        }

        public void Dispose()
        {
            Transaction.Dispose();
        }
    }
}
