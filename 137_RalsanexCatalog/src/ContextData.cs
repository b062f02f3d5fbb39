using System.Collections.Generic;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// An abstract base for context data.
    /// </summary>
    public abstract class ContextData
    {
        private static readonly object InstallLock = new object();

        /// <summary>
        /// Creates context data delegate.
        /// </summary>
        /// <returns>A context data.</returns>
        protected delegate ContextData CreateNewDelegate();

        /// <summary>
        /// Gets the data for the specified key.
        /// </summary>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <param name="key">The key.</param>
        /// <returns>the matching context data.</returns>
        protected static TData Get<TData>(string key) where TData : ContextData
        {
            return Get<TData>(key, true);
        }

        /// <summary>
        /// Gets the data for the specified key.
        /// </summary>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="throwIfNotFound">if set to <c>true</c> throw an exception if the data does not exist.</param>
        /// <returns>the matching context data.</returns>
        protected static TData Get<TData>(string key, bool throwIfNotFound) where TData : ContextData
        {
            // A stored value of another type makes this cast throw InvalidCastException.
            var data = (TData)Context.DataContainer.Get(key);
            if (data == null && throwIfNotFound)
            {
                throw new KeyNotFoundException(string.Format("Context data '{0}' not installed.", key));
            }

            return data;
        }

        /// <summary>
        /// Gets or installs the data for the specified key.
        /// </summary>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="createDelegate">The delegate used to create the data instance if it does not exist.</param>
        /// <returns>the matching context data.</returns>
        protected static TData GetOrInstall<TData>(string key, CreateNewDelegate createDelegate) where TData : ContextData
        {
            lock (InstallLock)
            {
                var data = Get<TData>(key, false);
                if (data == null)
                {
                    // The check and the add run under a lock, so concurrent calls for the same key
                    // share one instance.
                    data = (TData)createDelegate();
                    Context.DataContainer.Add(key, data);
                }

                return data;
            }
        }

        /// <summary>
        /// Installs the data for the specified key.
        /// </summary>
        /// <typeparam name="TData">The type of the data.</typeparam>
        /// <param name="key">The key.</param>
        /// <param name="createDelegate">The delegate used to create the data instance.</param>
        /// <returns>the matching context data.</returns>
        protected static TData Install<TData>(string key, CreateNewDelegate createDelegate) where TData : ContextData
        {
            if (Context.DataContainer.ContainsKey(key))
            {
                // Install refuses to replace existing data; use GetOrInstall to reuse it.
                throw new System.ArgumentException(string.Format("Context data '{0}' already installed.", key));
            }

            var data = (TData)createDelegate();
            Context.DataContainer.Add(key, data);
            return data;
        }
    }
}
