using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    /// <summary>
    /// Dictionary of primitive keys and values held by a database object; interface users get a
    /// read-only view of it.
    /// </summary>
    [Serializable]
    public class DictionaryPrimitive<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// A view over the live dictionary that refuses changes.
        /// </summary>
        public IDictionary<TKey, TValue> AsReadOnly()
        {
            return new ReadOnlyDictionary<TKey, TValue>(this);
        }
    }
}
