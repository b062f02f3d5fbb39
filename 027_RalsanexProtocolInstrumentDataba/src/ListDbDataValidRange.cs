/*
 * A mutable list of DbDataValidRange<T>; AsReadOnly exposes it as a read-only IDbDataValidRange<T>
 * view without copying it.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ListDbDataValidRange<T> : List<DbDataValidRange<T>>
  {
    public IList<IDbDataValidRange<T>> AsReadOnly()
    {
      return new ReadOnlyListDbDataValidRange<T>(this);
    }
  }
}
