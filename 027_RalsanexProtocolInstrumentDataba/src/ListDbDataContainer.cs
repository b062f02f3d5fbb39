/*
 * A List of DbData<T> whose AsReadOnly hands callers a read-only IDbData<TInterface> view over
 * this same list.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ListDbDataContainer<T, TInterface> : List<DbData<T>>
    where T: class, TInterface, new()
  {
    public IList<IDbData<TInterface>> AsReadOnly()
    {
      // Passing this list to the constructor means items added here later also appear in the
      // returned view.
      return new ReadOnlyListDbDataContainer<T, TInterface>(this);
    }
  }
}
