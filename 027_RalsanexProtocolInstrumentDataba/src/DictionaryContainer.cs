/*
 * Dictionary of concrete containers whose AsReadOnly wraps this dictionary in a view typed by the
 * container interface.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    [System.Serializable]
    public class DictionaryContainer<TKey, TContainer, TIContainer> : Dictionary<TKey, TContainer>
        where TContainer : class, TIContainer, new()
    {
        public IDictionary<TKey, TIContainer> AsReadOnly() {
            return new ReadOnlyDictionaryContainer<TKey, TContainer, TIContainer>(this);
        }
    }
}
