/*
 * Presents a List<DbDataValidRange<T>> as an IList<IDbDataValidRange<T>> that permits reads only.
 * Count, the enumerators and the indexer return the stored items as they are, typed as the
 * interface. Every mutating member, including the indexer setter, throws NotSupportedException.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ReadOnlyListDbDataValidRange<T> : IList<IDbDataValidRange<T>>
  {
    /// <summary>
    /// Holds either the caller's list or a private copy, depending on which constructor built this
    /// view.
    /// </summary>
    private List<DbDataValidRange<T>> m_list;

    public ReadOnlyListDbDataValidRange(List<DbDataValidRange<T>> list)
    {
      // Only the reference is kept, so later changes to the passed list appear in this view.
      m_list = list;
    }

    public ReadOnlyListDbDataValidRange(IEnumerable<DbDataValidRange<T>> collection)
    {
      // Copies the sequence into a new list, so the view no longer follows its source; the range
      // items are still shared.
      m_list = new List<DbDataValidRange<T>>(collection);
    }

    public int Count
    {
      get { return m_list.Count; }
    }

    public IEnumerator<IDbDataValidRange<T>> GetEnumerator()
    {
      foreach (DbDataValidRange<T> item in m_list)
      {
        // Runs lazily through yield; if the wrapped list changes during a pass, the list's
        // enumerator throws InvalidOperationException.
        yield return item;
      }
    }

    public bool Contains(IDbDataValidRange<T> item)
    {
      // An argument that is not a DbDataValidRange<T> becomes null here, so the lookup then
      // matches only a null entry.
      DbDataValidRange<T> dbDataValidRangeItem = item as DbDataValidRange<T>;
      return m_list.Contains(dbDataValidRangeItem);
    }

    public bool IsReadOnly
    {
      get { return true; }
    }

    public int IndexOf(IDbDataValidRange<T> item)
    {
      DbDataValidRange<T> dbDataValidRangeItem = item as DbDataValidRange<T>;
      // Uses the same conversion as Contains and gives -1 when no match is found.
      return m_list.IndexOf(dbDataValidRangeItem);
    }

    public IDbDataValidRange<T> this[int index]
    {
      get
      {
        // The list throws ArgumentOutOfRangeException for an index below zero or at or past Count.
        return m_list[index];
      }
      set
      {
        // Must keep list as read-only, even if the IList<> interface
        // has been selected.
        throw new NotSupportedException("Set is not supported for a read-only list.");
      }
    }
    
    #region Methods that need to logic.
    
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      // Yields the same stored items as the generic enumerator.
      return m_list.GetEnumerator();
    }

    public void Add(IDbDataValidRange<T> item)
    {
      throw new NotSupportedException("Add is not supported for a read-only list.");
    }

    public void Clear()
    {
      throw new NotSupportedException("Clear is not supported for a read-only list.");
    }

    public void CopyTo(IDbDataValidRange<T>[] array, int arrayIndex)
    {
      // Because copying throws, callers take the items out through the enumerator.
      throw new NotSupportedException("CopyTo is not supported for a read-only list.");
    }

    public bool Remove(IDbDataValidRange<T> item)
    {
      throw new NotSupportedException("Remove is not supported for a read-only list.");
    }

    public void Insert(int index, IDbDataValidRange<T> item)
    {
      throw new NotSupportedException("Insert is not supported for a read-only list.");
    }

    public void RemoveAt(int index)
    {
      throw new NotSupportedException("RemoveAt is not supported for a read-only list.");
    }
    
    #endregion
  }
}
