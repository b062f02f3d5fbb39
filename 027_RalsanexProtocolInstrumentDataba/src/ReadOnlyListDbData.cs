/*
 * Presents a List<DbData<T>> as an IList<IDbData<T>> that answers reads and refuses changes. Reads
 * go straight to the wrapped list and return its stored items, typed as the interface. Every
 * mutating member, including the indexer setter, throws NotSupportedException.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ReadOnlyListDbData<T> : IList<IDbData<T>>
  {
    /// <summary>
    /// Holds either the caller's own list or a private copy, depending on which constructor built
    /// this view.
    /// </summary>
    private List<DbData<T>> m_list;

    public ReadOnlyListDbData(List<DbData<T>> list)
    {
      // Only the reference is kept, so later changes to the passed list appear in this view.
      m_list = list;
    }

    public ReadOnlyListDbData(IEnumerable<DbData<T>> collection)
    {
      // Copies the sequence into a new list, so later changes to the source no longer show here;
      // the items themselves are still shared.
      m_list = new List<DbData<T>>(collection);
    }

    public int Count
    {
      get { return m_list.Count; }
    }

    public IEnumerator<IDbData<T>> GetEnumerator()
    {
      // Runs lazily through yield; if the wrapped list changes during a pass, the list's
      // enumerator throws InvalidOperationException.
      foreach (DbData<T> item in m_list)
      {
        yield return item;
      }
    }

    public bool Contains(IDbData<T> item)
    {
      // An argument that is not a DbData<T> becomes null here, so the lookup then matches only a
      // null entry.
      DbData<T> dbDataItem = item as DbData<T>;
      return m_list.Contains(dbDataItem);
    }

    public bool IsReadOnly
    {
      get { return true; }
    }

    public int IndexOf(IDbData<T> item)
    {
      DbData<T> dbDataItem = item as DbData<T>;
      // Uses the same conversion as Contains and gives -1 when the item is absent.
      return m_list.IndexOf(dbDataItem);
    }

    public IDbData<T> this[int index]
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
      return m_list.GetEnumerator();
    }

    public void Add(IDbData<T> item)
    {
      throw new NotSupportedException("Add is not supported for a read-only list.");
    }

    public void Clear()
    {
      throw new NotSupportedException("Clear is not supported for a read-only list.");
    }

    public void CopyTo(IDbData<T>[] array, int arrayIndex)
    {
      // Because copying throws, callers need the enumerator to take the items out.
      throw new NotSupportedException("CopyTo is not supported for a read-only list.");
    }

    public bool Remove(IDbData<T> item)
    {
      throw new NotSupportedException("Remove is not supported for a read-only list.");
    }

    public void Insert(int index, IDbData<T> item)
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
