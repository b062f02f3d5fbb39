/*
 * Presents a List<DbData<T>> as an IList<IDbData<TInterface>>, where T is a class that implements
 * TInterface. Each read through the enumerator or the indexer builds a fresh DbDataContainer<T,
 * TInterface> from the stored item. Callers therefore see the interface type while the list keeps
 * the concrete items. Every mutating member throws NotSupportedException.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ReadOnlyListDbDataContainer<T, TInterface> : IList<IDbData<TInterface>>
    where T: class, TInterface, new()
  {
    /// <summary>
    /// Holds either the caller's own list or a private copy, depending on the constructor used.
    /// </summary>
    private List<DbData<T>> m_list;

    public ReadOnlyListDbDataContainer(List<DbData<T>> list)
    {
      // Only the reference is kept, so later edits to the passed list show through this view.
      m_list = list;
    }

    public ReadOnlyListDbDataContainer(IEnumerable<DbData<T>> collection)
    {
      // Builds a separate list from the sequence, so the view stops following the source; the
      // items are still shared.
      m_list = new List<DbData<T>>(collection);
    }

    public int Count
    {
      get { return m_list.Count; }
    }

    public IEnumerator<IDbData<TInterface>> GetEnumerator()
    {
      foreach (DbData<T> item in m_list)
      {
        // Makes a new wrapper for each item on every pass, so two enumerations return distinct
        // objects for the same stored item.
        yield return new DbDataContainer<T, TInterface>(item);
      }
    }

    public bool Contains(IDbData<TInterface> item)
    {
      // The argument is converted to the concrete DbData<T>, not to the wrapper type; anything
      // else becomes null and matches only a null entry.
      DbData<T> dbDataItem = item as DbData<T>;
      return m_list.Contains(dbDataItem);
    }

    public bool IsReadOnly
    {
      get { return true; }
    }

    public int IndexOf(IDbData<TInterface> item)
    {
      DbData<T> dbDataItem = item as DbData<T>;
      // Uses the same conversion as Contains and gives -1 when no match is found.
      return m_list.IndexOf(dbDataItem);
    }

    public IDbData<TInterface> this[int index]
    {
      get
      {
        // Makes a fresh wrapper on every access, so reading index 0 twice gives two different
        // objects; an index outside 0 to Count-1 makes the list throw ArgumentOutOfRangeException.
        return new DbDataContainer<T, TInterface>(m_list[index]);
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
      // The non-generic enumerator yields the same wrappers that the generic one returns.
      return GetEnumerator();
    }

    public void Add(IDbData<TInterface> item)
    {
      throw new NotSupportedException("Add is not supported for a read-only list.");
    }

    public void Clear()
    {
      throw new NotSupportedException("Clear is not supported for a read-only list.");
    }

    public void CopyTo(IDbData<TInterface>[] array, int arrayIndex)
    {
      throw new NotSupportedException("CopyTo is not supported for a read-only list.");
    }

    public bool Remove(IDbData<TInterface> item)
    {
      throw new NotSupportedException("Remove is not supported for a read-only list.");
    }

    public void Insert(int index, IDbData<TInterface> item)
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
