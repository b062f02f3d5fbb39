/*
 * Presents a List<DbDataValidList<T>> as an IList<IDbDataValidList<T>> that permits reads only.
 * Count, the enumerators and the indexer hand back the stored items directly, typed as the
 * interface. Every mutating member, including the indexer setter, throws NotSupportedException.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ReadOnlyListDbDataValidList<T> : IList<IDbDataValidList<T>>
  {
    /// <summary>
    /// Holds either the caller's list or a private copy, depending on which constructor built this
    /// view.
    /// </summary>
    private List<DbDataValidList<T>> m_list;

    public ReadOnlyListDbDataValidList(List<DbDataValidList<T>> list)
    {
      // Only the reference is kept, so later changes to the passed list appear here.
      m_list = list;
    }

    public ReadOnlyListDbDataValidList(IEnumerable<DbDataValidList<T>> collection)
    {
      // Copies the sequence into a new list, so the view stops following its source; the items
      // themselves are still shared.
      m_list = new List<DbDataValidList<T>>(collection);
    }

    public int Count
    {
      get { return m_list.Count; }
    }

    public IEnumerator<IDbDataValidList<T>> GetEnumerator()
    {
      foreach (DbDataValidList<T> item in m_list)
      {
        // Runs lazily through yield; if the wrapped list changes during a pass, the list's
        // enumerator throws InvalidOperationException.
        yield return item;
      }
    }

    public bool Contains(IDbDataValidList<T> item)
    {
      // An argument that is not a DbDataValidList<T> becomes null here, so it matches only a null
      // entry.
      DbDataValidList<T> dbDataValidRangeItem = item as DbDataValidList<T>;
      return m_list.Contains(dbDataValidRangeItem);
    }

    public bool IsReadOnly
    {
      get { return true; }
    }

    public int IndexOf(IDbDataValidList<T> item)
    {
      DbDataValidList<T> dbDataValidRangeItem = item as DbDataValidList<T>;
      // Uses the same conversion as Contains and gives -1 when the item is absent.
      return m_list.IndexOf(dbDataValidRangeItem);
    }

    public IDbDataValidList<T> this[int index]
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
      // Yields the same stored items as the generic enumerator, through the list's own enumerator.
      return m_list.GetEnumerator();
    }

    public void Add(IDbDataValidList<T> item)
    {
      throw new NotSupportedException("Add is not supported for a read-only list.");
    }

    public void Clear()
    {
      throw new NotSupportedException("Clear is not supported for a read-only list.");
    }

    public void CopyTo(IDbDataValidList<T>[] array, int arrayIndex)
    {
      // Because copying throws, callers take the items out through the enumerator.
      throw new NotSupportedException("CopyTo is not supported for a read-only list.");
    }

    public bool Remove(IDbDataValidList<T> item)
    {
      throw new NotSupportedException("Remove is not supported for a read-only list.");
    }

    public void Insert(int index, IDbDataValidList<T> item)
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
