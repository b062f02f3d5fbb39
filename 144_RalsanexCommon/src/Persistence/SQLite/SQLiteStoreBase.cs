/*
 * Generic sqlite-net store with one table per item type. Every such store uses the single pooled
 * connection that the provider returns for a fixed database name, so they all share one file.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using Ralsanex.Common.Models;
using SQLite;

namespace Ralsanex.Common.Persistence.SQLite
{
    public abstract class SQLiteStoreBase<T,TKey> : IStore<T,TKey> where T : IIdentity<TKey>, new()
    {
        protected SQLiteAsyncConnection _connection;

        public SQLiteStoreBase(ISQLiteProvider sqlite)
        {
            this._connection = sqlite.GetAmbientConnection("ppm");
        }

        public virtual async Task<T> Upsert(T item)
        {
            // Inserts the row or replaces the one with the same primary key.
            await this._connection.InsertOrReplaceAsync(item);
            return item;
        }

        public virtual async Task<T> Delete(T item)
        {
            await this._connection.DeleteAsync(item);
            return item;
        }

        public virtual async Task DeleteAll()
        {
            // Dropping and recreating resets the table, so Initialize, including any override,
            // runs again.
            await this._connection.DropTableAsync<T>();
            await this.Initialize();
        }
        
        public virtual Task<T> ReadById(TKey id)
        {
            return this._connection.FindAsync<T>(id);
        }

        public virtual Task<Collection<T>> ReadAll()
        {
            return this._connection.Table<T>()
                .ToListAsync()
                .ContinueWith(x => new Collection<T>(x.Result));
        }

        public virtual async Task Initialize()
        {
            // AllImplicit makes a property named Id the primary key, auto-incremented when it is
            // an integer, and indexes names ending in Id.
            await this._connection.CreateTableAsync<T>(CreateFlags.AllImplicit);
        }
    }
}
