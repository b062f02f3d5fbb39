/*
 * Generic MarcelloDB-backed store working on one named collection in one file, reached through the
 * process-wide session of the base class. Every operation runs synchronously under the shared
 * session lock and returns an already completed task. Awaiting it never yields, and callers on any
 * thread are serialized with all other Marcello stores. Subclasses reach other collections in the
 * same file through the WithSession overloads that take a collection name and a key function.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Easy.MessageHub;
using MarcelloDB.Platform;
using Ralsanex.Common.Models;

namespace Ralsanex.Common.Persistence.Marcello
{
    public abstract class MarcelloStoreBase<T, TKey> : MarcelloStoreBase, IStore<T, TKey> where T : IIdentity<TKey>
    {
        /// <summary>
        /// Extracts an item's key; passed to MarcelloDB with every collection lookup.
        /// </summary>
        private Func<T, TKey> _keyExpression;

        public MarcelloStoreBase(MarcelloDB.Platform.IPlatform platform, string fileName, string collectionName, System.Func<T, TKey> keyExpression) : base(platform)
        {
            Filename = fileName;
            CollectionName = collectionName;
            _keyExpression = keyExpression;
        }

        /// <summary>
        /// The file lies in the store directory of the provider.
        /// </summary>
        public MarcelloStoreBase(IPlatform platform, IStoreFileProvider storeFileProvider, string fileName, string collectionName, System.Func<T, TKey> keyExpression)
            : this(platform, System.IO.Path.Combine(storeFileProvider.GetStoreDirectoryPath(), fileName), collectionName, keyExpression)
        {
        }

        #region Public Properties
        /// <summary>
        /// A full path when the provider constructor was used; otherwise the name as given.
        /// </summary>
        public string Filename { get; private set; }
        public string CollectionName { get; private set; }

        #endregion

        #region IStore<T,TKey>

        public virtual Task<T> Upsert(T item)
        {
            WithSession(collection =>
            {
                collection.Persist(item);
            });

            return Task<T>.FromResult(item);
        }

        public virtual Task<T> Delete(T item)
        {
            WithSession(collection =>
            {
                // Removal uses item.Id from IIdentity rather than the key function, so both must
                // yield the same key.
                collection.Destroy(item.Id);
            });

            return Task.FromResult(item);
        }

        public virtual Task DeleteAll()
        {
            WithSession(collection =>
            {
                // The list is taken first so that no item is destroyed while the collection is
                // still being enumerated.
                var all = collection.All.ToList();
                foreach (var entry in all)
                {
                    collection.Destroy(entry.Id);
                }
            });

            return Task.CompletedTask;
        }

        public virtual Task<T> ReadById(TKey id)
        {
            var ret = WithSession(collection => collection.Find(id));

            return Task.FromResult(ret);
        }

        public virtual Task<Collection<T>> ReadAll()
        {
            // Items are copied into a list inside the lock, so the returned collection is detached
            // from the session.
            var ret = WithSession(collection => new Collection<T>(collection.All.ToList()));

            return Task.FromResult(ret);
        }

        #endregion

        // Session access functions
        #region Session Access

        protected TRet WithSession<TRet>(Func<MarcelloDB.Collections.Collection<T, TKey>, TRet> execute)
        {
            lock (_sessionLock)
            {
                var collection = Session[Filename].Collection<T, TKey>(CollectionName, _keyExpression);

                return execute(collection);
            }
        }

        protected void WithSession(Action<MarcelloDB.Collections.Collection<T, TKey>> execute)
        {
            lock (_sessionLock)
            {
                var collection = Session[Filename].Collection<T, TKey>(CollectionName, _keyExpression);

                execute(collection);
            }
        }

        /// <summary>
        /// Opens another collection in the same file; the item and key types stay T and TKey.
        /// </summary>
        protected TRet WithSession<TRet>(Func<MarcelloDB.Collections.Collection<T, TKey>, TRet> execute, string collectionName, System.Func<T, TKey> keyExpression)
        {
            lock (_sessionLock)
            {
                var collection = Session[Filename].Collection<T, TKey>(collectionName, keyExpression);

                return execute(collection);
            }
        }

        protected void WithSession(Action<MarcelloDB.Collections.Collection<T, TKey>> execute, string collectionName, System.Func<T, TKey> keyExpression)
        {
            lock (_sessionLock)
            {
                var collection = Session[Filename].Collection<T, TKey>(collectionName, keyExpression);

                execute(collection);
            }
        }

        #endregion

        /// <summary>
        /// Nothing to prepare; subclasses override when setup is needed.
        /// </summary>
        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }
    }
}
