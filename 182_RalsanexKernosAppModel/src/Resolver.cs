using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Maps keys to factories or ready instances; stored instances take precedence over factories
    /// in Get.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Register", Target = "Ralsanex.Kernos.AppModel.Resolver`1.#Register(!0,System.Func`1<System.Object>)"), SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public abstract class Resolver<TKey> where TKey : class
    {

        public void Register(TKey key, Func<object> factory)
        {
            lock (_syncRoot)
            {
                // The lambda wraps the factory; Add throws if the key is already registered.
                _factories.Add(key, () => factory());
            }
        }

        public void RegisterInstance(TKey key, object instance)
        {
            // The locking here is mandatory to make sure multiple threads cannot set _instances
            // to a different intance (only one of which would be the one to survive).
            lock (_syncRoot)
            {
                if (_instances == null)
                {
                    _instances = new Dictionary<TKey, object>();
                }
                // Add throws on a duplicate key, so registering the same instance key twice fails.
                _instances.Add(key, instance);
            }
        }
        public void UnregisterInstance(TKey key, bool dispose)
        {
            // Locked to make sure we don't dispose something that is also being resolved by another thread
            lock (_syncRoot)
            {
                object value;
                if (_instances != null && _instances.TryGetValue(key, out value))
                {
                    _instances.Remove(key);
                    if (dispose)
                    {
                        try
                        {
                            IDisposable disposable = value as IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }
                        catch
                        {
                        } // don't let exception propagate up if an object fails to dispose of itself
                    }
                }
            }
        }

        /// <summary>
        /// Only keys that have a factory are visited; instances registered without a factory stay.
        /// </summary>
        public void UnregisterAllInstances(bool dispose)
        {
            lock (_syncRoot)
            {
                foreach (TKey key in _factories.Keys)
                {
                    this.UnregisterInstance(key, dispose);
                }
            }
        }

        /// <summary>
        /// Unlike UnregisterInstance, an exception from Dispose propagates here, and the factory is
        /// removed too.
        /// </summary>
        public void Unregister(TKey key, bool dispose)
        {
            lock (_syncRoot)
            {
                object value;
                if (_instances != null && _instances.TryGetValue(key, out value))
                {
                    _instances.Remove(key);
                    if (dispose)
                    {
                        IDisposable disposable = value as IDisposable;
                        if (disposable != null)
                        {
                            disposable.Dispose();
                        }
                    }
                }

                if (_factories.ContainsKey(key))
                {
                    _factories.Remove(key);
                }
            }
        }

        public bool IsRegistered(TKey key)
        {
            return _factories.ContainsKey(key) || (_instances != null && _instances.ContainsKey(key));
        }

        protected readonly object _syncRoot = new object();

        private Dictionary<TKey, object> _instances;
        private readonly Dictionary<TKey, Func<object>> _factories;
        private readonly bool _caching;
        protected Resolver(bool caching)
        {
            _caching = caching;
            _factories = new Dictionary<TKey, Func<object>>();
        }

        public object Get(TKey key, bool throwIfNotFound)
        {
            object result = null;
            Func<object> factory;
            bool found;
            // Read under the lock, so it cannot race with register and unregister calls on other
            // threads.
            lock (_syncRoot)
            {
                if (_instances != null && _instances.TryGetValue(key, out result))
                {
                    return result;
                }
                found = _factories.TryGetValue(key, out factory);
            }

            if (found)
            {
                result = factory();
                // With caching, two threads resolving the same key at once can both run the
                // factory; the instance stored first is returned to both.
                if (_caching)
                {
                    lock (_syncRoot)
                    {
                        object existing;
                        if (_instances != null && _instances.TryGetValue(key, out existing))
                        {
                            return existing;
                        }
                        RegisterInstance(key, result);
                    }
                }
                return result;
            }
            if (throwIfNotFound)
            {
                throw new InvalidOperationException(string.Format("Cannot resolve key '{0}'.", key));
            }
            return null;
        }
    }
}
