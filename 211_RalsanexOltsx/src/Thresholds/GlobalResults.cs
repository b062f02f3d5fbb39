using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.Oltsx.Thresholds
{
    #region public abstract class GlobalResults<T> where T : class

    /// <summary>
    /// Base global results class.
    /// </summary>
    /// <typeparam name="T">The object type.</typeparam>
    public abstract class GlobalResults<T> where T : class
    {
        protected readonly Dictionary<string, T> resultsByKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalResults&lt;T&gt;"/> class.
        /// </summary>
        public GlobalResults()
        {
            resultsByKey = new Dictionary<string, T>();
        }

        /// <summary>
        /// Gets the results list.
        /// </summary>
        /// <value>List of measure results.</value>
        public List<T> MeasureResultsList
        {
            // Returns a new list on each call, so callers may change it without touching the
            // store; the order follows the dictionary.
            get { return resultsByKey.Values.ToList(); }
        }

        /// <summary>
        /// Clears the results list.
        /// </summary>
        public void Clear()
        {
            resultsByKey.Clear();
            // Subclasses are notified after the entries are gone, and per-key removal is not
            // raised for a clear.
            OnResultsCleared();
        }

        /// <summary>
        /// Gets the data by key.
        /// </summary>
        /// <param name="key">The key.</param>
        public T FindByKey(string key)
        {
            T results = null;
            // A null or empty key returns null rather than throwing.
            if (!string.IsNullOrEmpty(key))
            {
                resultsByKey.TryGetValue(key, out results);
            }

            return results;
        }

        /// <summary>
        /// Adds or updates the results by key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="results">The results.</param>
        public void AddOrUpdate(string key, T results)
        {
            // Removal is raised before an existing key is replaced, so subclasses can release
            // state tied to the old results; a new key raises only the added event.
            if (resultsByKey.ContainsKey(key))
            {
                OnResultsRemoving(key);
            }

            // A null key throws here, unlike FindByKey and Remove, which ignore null or empty
            // keys.
            resultsByKey[key] = results;
            OnResultsAddedOrUpdated(key);
        }

        /// <summary>
        /// Removes results by key.
        /// </summary>
        /// <param name="key">The key.</param>
        public void Remove(string key)
        {
            if (!string.IsNullOrEmpty(key))
            {
                // Removal is raised even when the key is not present, so subclasses must tolerate
                // unknown keys.
                OnResultsRemoving(key);
                resultsByKey.Remove(key);
            }
        }

        protected virtual void OnResultsCleared() { }
        protected virtual void OnResultsRemoving(string key) { }
        protected virtual void OnResultsAddedOrUpdated(string key) { }
    }

    #endregion public abstract class GlobalResults<T> where T : class
}
