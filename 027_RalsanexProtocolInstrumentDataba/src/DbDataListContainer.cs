/*
 * Holds a list of concrete objects as DbData. Through the explicit IDbData interface it exposes
 * them as a read-only list typed by their interface, built anew on each read.
 */
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    [System.Serializable]
    public class DbDataListContainer<T, TInterface> : DbData<List<T>>, IDbData<IList<TInterface>>, IDbDataState
        where T : class, TInterface
    {
        public DbDataListContainer() : base(new List<T>())
        {
        }

        IList<TInterface> IDbData<IList<TInterface>>.Value
        {
            get
            {
                return new ReadOnlyListContainer<T, TInterface>((IList<T>)this.Value);
            }
        }
    }
}
