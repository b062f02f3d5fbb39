using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Dictionary from a key to a list of values held by a database object; interface users get a
    /// read-only view of it.
    /// </summary>
    [Serializable]
    public class DictionaryList<TKey, TValue> : Dictionary<TKey, List<TValue>>
    {
        /// <summary>
        /// A read-only view of the entries present now, whose lists are read-only views of the live
        /// lists.
        /// </summary>
        public IDictionary<TKey, IList<TValue>> AsReadOnly()
        {
            return new ReadOnlyDictionary<TKey, IList<TValue>>(this.ToDictionary(pair => pair.Key, pair => (IList<TValue>)pair.Value.AsReadOnly()));
        }
    }
}
