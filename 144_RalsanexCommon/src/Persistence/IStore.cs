/*
 * Persistence contracts: a store that can be initialized, and a typed store that upserts, deletes
 * and reads items keyed by their IIdentity Id.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Ralsanex.Common.Models;

namespace Ralsanex.Common.Persistence
{
    public interface IStore
    {
        Task Initialize();
    }

    public interface IStore<T, TKey> : IStore where T : IIdentity<TKey>
    {
        Task<T> Upsert(T item);
        Task<T> Delete(T item);
        Task DeleteAll();
        Task<T> ReadById(TKey id);
        Task<Collection<T>> ReadAll();
    }
}
