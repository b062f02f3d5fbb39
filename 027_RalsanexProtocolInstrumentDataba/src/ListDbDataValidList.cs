/*
 * A mutable list of DbDataValidList<T>; AsReadOnly exposes it as a read-only IDbDataValidList<T>
 * view without copying it.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ListDbDataValidList<T> : List<DbDataValidList<T>>
  {
    public IList<IDbDataValidList<T>> AsReadOnly()
    {
      return new ReadOnlyListDbDataValidList<T>(this);
    }
  }
}
