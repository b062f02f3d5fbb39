using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// A context data container.
    /// </summary>
    public class ContextDataContainer : MarshalByRefObject
    {
        /// <summary>
        /// Synchronization root.
        /// </summary>
        private object syncRoot = new object();

        /// <summary>
        /// The container.
        /// </summary>
        private readonly IDictionary<string, object> container = new Dictionary<string, object>();

        /// <summary>
        /// Gets the container keys.
        /// </summary>
        internal ICollection<string> Keys
        {
            // The live key collection is returned; enumerating it while another thread adds keys
            // can throw.
            get { return container.Keys; }
        }

        /// <summary>
        /// Sets context data.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void Set(string key, object value)
        {
            lock (syncRoot)
            {
                // Set overwrites an existing key, unlike Add, which throws on duplicates.
                if (container.ContainsKey(key))
                {
                    container[key] = value;
                }
                else
                {
                    container.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Gets context data.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>the context data.</returns>
        public object Get(string key)
        {
            // A missing key gives null without throwing.
            lock (syncRoot)
            {
                container.TryGetValue(key, out object value);
                return value;
            }
        }

        /// <summary>
        /// Gets all context data matching a given type.
        /// </summary>
        /// <typeparam name="TObject">The type.</typeparam>
        /// <returns>An array of context data.</returns>
        public TObject[] GetAll<TObject>() where TObject : class
        {
            // Values of derived types match too, and the order follows the dictionary.
            lock (syncRoot)
            {
                return container.Values.Where(o => o is TObject).Cast<TObject>().ToArray();
            }
        }

        /// <summary>
        /// Adds context data.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void Add(string key, object value)
        {
            lock (syncRoot)
            {
                container.Add(key, value);
            }
        }

        /// <summary>
        /// Determines whether the specified key is contained.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if contained, otherwise <c>false</c>.</returns>
        public bool ContainsKey(string key)
        {
            lock (syncRoot)
            {
                return container.ContainsKey(key);
            }
        }

        /// <summary>
        /// Removes context data.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns><c>true</c> if the data was removed, otherwise <c>false</c>.</returns>
        public bool Remove(string key)
        {
            lock (syncRoot)
            {
                return container.Remove(key);
            }
        }
    }
}
