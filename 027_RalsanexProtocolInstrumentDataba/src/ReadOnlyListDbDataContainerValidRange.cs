/*
 * Presents a List<DbDataValidRange<T>> as an IList<IDbDataValidRange<TInterface>>, where T is a
 * class that implements TInterface. The enumerator and the indexer build a new
 * DbDataContainerValidRange<T, TInterface> from each stored item they hand out. Lookups go the
 * other way and convert the argument back to the concrete DbDataValidRange<T>. Every mutating
 * member throws NotSupportedException, so the contents change only through the list that was
 * passed in.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  [Serializable()]
  public class ReadOnlyListDbDataContainerValidRange<T, TInterface> : IList<IDbDataValidRange<TInterface>>
    where T: class, TInterface, new()
  {
    /// <summary>
    /// Holds either the caller's list by reference or a private copy, depending on the constructor
    /// used.
    /// </summary>
    private List<DbDataValidRange<T>> m_list;

    public ReadOnlyListDbDataContainerValidRange(List<DbDataValidRange<T>> list)
    {
      // Only the reference is kept, so additions to the passed list show up in Count, the indexer
      // and later enumerations.
      m_list = list;
    }

    public ReadOnlyListDbDataContainerValidRange(IEnumerable<DbDataValidRange<T>> collection)
    {
      // Copies the sequence into a new list, so the view is fixed from then on, though the range
      // items are still shared.
      m_list = new List<DbDataValidRange<T>>(collection);
    }

    public int Count
    {
      get { return m_list.Count; }
    }

    public IEnumerator<IDbDataValidRange<TInterface>> GetEnumerator()
    {
      foreach (DbDataValidRange<T> item in m_list)
      {
        // Makes one new wrapper per item on each pass; if the wrapped list changes during a pass,
        // the list's enumerator throws InvalidOperationException.
        yield return new DbDataContainerValidRange<T, TInterface>(item);
      }
    }

    public bool Contains(IDbDataValidRange<TInterface> item)
    {
      // An argument that is not a DbDataValidRange<T> becomes null here, and the lookup then finds
      // only a null entry.
      DbDataValidRange<T> dbDataValidRangeItem = item as DbDataValidRange<T>;
      return m_list.Contains(dbDataValidRangeItem);
    }

    public bool IsReadOnly
    {
      get { return true; }
    }

    public int IndexOf(IDbDataValidRange<TInterface> item)
    {
      DbDataValidRange<T> dbDataValidRangeItem = item as DbDataValidRange<T>;
      // Uses the same conversion as Contains and gives -1 when the item is absent.
      return m_list.IndexOf(dbDataValidRangeItem);
    }

    public IDbDataValidRange<TInterface> this[int index]
    {
      get
      {
        // Makes a fresh wrapper on each read, so reference comparisons between two reads of one
        // index fail; a bad index makes the list throw ArgumentOutOfRangeException.
        return new DbDataContainerValidRange<T, TInterface>(m_list[index]);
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
      // The non-generic enumerator yields the same wrappers as the typed enumerator.
      return GetEnumerator();
    }

    public void Add(IDbDataValidRange<TInterface> item)
    {
      throw new NotSupportedException("Add is not supported for a read-only list.");
    }

    public void Clear()
    {
      throw new NotSupportedException("Clear is not supported for a read-only list.");
    }

    public void CopyTo(IDbDataValidRange<TInterface>[] array, int arrayIndex)
    {
      // Because copying throws, callers take the items out through the enumerator.
      throw new NotSupportedException("CopyTo is not supported for a read-only list.");
    }

    public bool Remove(IDbDataValidRange<TInterface> item)
    {
      throw new NotSupportedException("Remove is not supported for a read-only list.");
    }

    public void Insert(int index, IDbDataValidRange<TInterface> item)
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
