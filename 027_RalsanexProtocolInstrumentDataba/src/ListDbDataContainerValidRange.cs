/*
 * A List of DbDataValidRange<T> whose AsReadOnly returns a read-only IDbDataValidRange<TInterface>
 * view that shares this list, so later additions show through.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ListDbDataContainerValidRange<T, TInterface> : List<DbDataValidRange<T>>
    where T: class, TInterface, new()
  {
    public IList<IDbDataValidRange<TInterface>> AsReadOnly()
    {
      return new ReadOnlyListDbDataContainerValidRange<T, TInterface>(this);
    }
  }
}
