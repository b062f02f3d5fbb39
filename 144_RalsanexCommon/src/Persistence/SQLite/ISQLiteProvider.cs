/*
 * Disposable contract that hands out an async SQLite connection for a database name and deletes
 * databases by name.
 */
using System;
using SQLite;

namespace Ralsanex.Common.Persistence.SQLite
{
    public interface ISQLiteProvider : IDisposable
    {
        SQLiteAsyncConnection GetAmbientConnection(string dbName);
        bool DeleteDatabase(string dbName);
    }
}
