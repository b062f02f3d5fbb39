using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  /// <summary>
  /// <para><h1 class='doc'>ListList Class/(See @).</h1></para>
  /// <para>A list of lists of type <typeparamref name="T"/>.</para>
  /// </summary>
  [Serializable()]
  public class ListList<T> : List<List<T>>
  {
    /// <summary>
    /// <para><h3 class='doc'>AsReadOnly</h3> <em>public method</em></para>
    /// <para>Return the list as a read-only collection.</para>
    /// </summary>
    /// <returns>This list in a read-only collection.</returns>
    public IList<IList<T>> AsReadOnly()
    {
      // The view shares this list, so rows added to or removed from it later show through the
      // view.
      return new ReadOnlyListList<T>(this);
    }

  }
}
