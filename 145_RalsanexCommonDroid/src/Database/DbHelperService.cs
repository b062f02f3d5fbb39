/*
 * Supplies local database file paths and sqlite-net connections on Android. Every database file is
 * kept in a Databases folder inside the personal folder.
 */
using System;
using System.IO;
using Ralsanex.Common.Database;
using SQLite;

namespace Ralsanex.Common.Droid.Database
{
    internal class DbHelperService : IDbHelperService
    {
        public string GetLocalDatabasePath(string fileName)
        {
            var dbFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var dbFolderPath = Path.Combine(dbFolder, "Databases");
            // The folder is created on first use, so callers can open a connection on the returned
            // path without checking.
            if (!Directory.Exists(dbFolderPath))
            {
                Directory.CreateDirectory(dbFolderPath);
            }

            return Path.Combine(dbFolderPath, fileName);
        }

        public SQLiteConnection CreateDatabaseConnection(string dbPath)
        {
            // In sqlite-net, true makes the connection store DateTime values as ticks.
            return new SQLiteConnection(dbPath, true);
        }

        /// <summary>
        /// Any exception, including one from creating the folder, gives false. File.Delete does not
        /// throw for a missing file, so an absent database still returns true.
        /// </summary>
        public bool RemoveDatabase(string fileName)
        {
            try
            {
                var dbPath = GetLocalDatabasePath(fileName);
                File.Delete(dbPath);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
