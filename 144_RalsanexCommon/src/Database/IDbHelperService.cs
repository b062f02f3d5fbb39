/*
 * Contract for locating, opening and removing local SQLite database files by name.
 */
using SQLite;

namespace Ralsanex.Common.Database
{
    public interface IDbHelperService
    {
        string GetLocalDatabasePath(string fileName);
        SQLiteConnection CreateDatabaseConnection(string dbPath);
        bool RemoveDatabase(string fileName);
    }
}
