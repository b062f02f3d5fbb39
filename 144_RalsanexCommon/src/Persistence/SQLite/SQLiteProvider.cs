/*
 * Hands out one pooled sqlite-net async connection per database name, each backed by a .db3 file
 * in the store directory, and deletes such files on request. Repeated calls for one name return
 * the same connection until DeleteDatabase or Dispose removes it from the dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Ralsanex.Common.Collections;

namespace Ralsanex.Common.Persistence.SQLite
{
    public class SQLiteProvider : ISQLiteProvider
    {
        private Dictionary<string, global::SQLite.SQLiteAsyncConnection> _connections = new Dictionary<string, global::SQLite.SQLiteAsyncConnection>();
        private readonly IStoreFileProvider _storeFileProvider;

        public SQLiteProvider(IStoreFileProvider storeFileProvider)
        {
            _storeFileProvider = storeFileProvider;
        }

        /// <summary>
        /// Any failure, including one while closing the connection, yields false; a missing file
        /// still yields true, since File.Delete ignores it.
        /// </summary>
        public bool DeleteDatabase(string dbName)
        {
            try
            {
                // The pooled connection is closed too: a new one for the same path would
                // otherwise reuse it and keep reading and writing the deleted file.
                if (_connections.TryGetValue(dbName, out var connection))
                {
                    connection.CloseAsync().Wait();
                    _connections.Remove(dbName);
                }
                File.Delete(GetLocalDatabasePath(dbName));
                return true;
            }
            catch
            {
                return false;
            }
        }

        public global::SQLite.SQLiteAsyncConnection GetAmbientConnection(string dbName)
        {
            return this._connections.FindOrCreate(dbName, () =>
            {
                // FullMutex serializes use of the connection across threads; the final true stores
                // DateTime values as ticks.
                var asyncConn = new global::SQLite.SQLiteAsyncConnection(GetLocalDatabasePath(dbName),
                    global::SQLite.SQLiteOpenFlags.ReadWrite | global::SQLite.SQLiteOpenFlags.Create |
                    global::SQLite.SQLiteOpenFlags.FullMutex,
                    true); 
                
                return asyncConn;
            });
        }

        private string GetLocalDatabasePath(string dbName)
        {
            // The store directory, where the app's private-store migration moves the database.
            var folderPath = _storeFileProvider.GetStoreDirectoryPath();
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }

            // For example, the name "notes" maps to notes.db3 inside the store directory.
            return Path.Combine(folderPath, $"{dbName}.db3");
        }

        public void Dispose()
        {
            // Only empties the pool; the connections are not closed here.
            _connections.Clear();
        }
    }
}
