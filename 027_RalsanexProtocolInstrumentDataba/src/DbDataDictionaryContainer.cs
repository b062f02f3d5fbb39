/*
 * Holds a dictionary of concrete container objects as DbData. Through the explicit IDbData
 * interface it exposes the same keys, typed by the container interface and wrapped in a new
 * read-only view on each read.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    [System.Serializable]
    public class DbDataDictionaryContainer<TKey, TContainer, TIContainer> : DbData<Dictionary<TKey, TContainer>>, IDbData<IDictionary<TKey, TIContainer>>, IDbDataState
        where TContainer : class, TIContainer, new()
    {
        public DbDataDictionaryContainer() : base(new Dictionary<TKey, TContainer>())
        {
        }

        IDictionary<TKey, TIContainer> IDbData<IDictionary<TKey, TIContainer>>.Value
        {
            get
            {
                return new ReadOnlyDictionaryContainer<TKey, TContainer, TIContainer>(this.Value);
            }
        }
    }
}
