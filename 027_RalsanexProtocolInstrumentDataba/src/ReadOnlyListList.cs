using System;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
  /// <summary>
  /// <para><h1 class='doc'>ReadOnlyListList Class/(See @).</h1></para>
  /// <para>A read-only list of lists of type <typeparamref name="T"/>.</para>
  /// </summary>
  [Serializable()]
  public class ReadOnlyListList<T> : IList<IList<T>>
  {
    /// <summary>
    /// <para><h3 class='doc'>ReadOnlyListList</h3> <em>public method</em></para>
    /// <para>Initialise the list with the specified list.</para>
    /// </summary>
    /// <param name="list">The list used for internal read only storage.</param>
    public ReadOnlyListList(List<List<T>> list)
    {
      // Keeps a reference to the caller's list, so the view reflects later changes made through
      // the owner.
      m_list = list;
    }

    /// <summary>
    /// <para><h3 class='doc'>ReadOnlyListList</h3> <em>public method</em></para>
    /// <para>Initialise the list with the specified collection.</para>
    /// </summary>
    /// <param name="collection">The collection from which to construct the list.</param>
    public ReadOnlyListList(IEnumerable<List<T>> collection)
    {
      // Copies only the outer list; the inner lists are still shared with the source.
      m_list = new List<List<T>>(collection);
    }

    /// <summary>
    /// <para><h3 class='doc'>Count</h3> <em>public property</em></para>
    /// <para>
    /// Gets the number of elements contained in the list.
    /// </para>
    /// </summary>
    /// <value>The number of elements contained in the list. </value>
    public int Count
    {
      get { return m_list.Count; }
    }

    /// <summary>
    /// <para><h3 class='doc'>GetEnumerator</h3> <em>public method</em></para>
    /// <para>
    ///   Returns an enumerator that iterates through the items in the list.
    /// </para>
    /// </summary>
    /// <returns>
    ///   An enumerator that can be used to iterate through the
    ///   list.
    /// </returns>
    public IEnumerator<IList<T>> GetEnumerator()
    {
      foreach (List<T> item in m_list)
      {
        // Each inner list is handed out as a plain IList<T>, and it is still writable, so only the
        // outer level is read-only.
        yield return item;
      }
    }

    /// <summary>
    /// <para><h3 class='doc'>Contains</h3> <em>public method</em></para>
    /// <para>Determines whether an element is in the list.</para>
    /// </summary>
    /// <param name="item">The object to locate in the list.</param>
    /// <returns> true if <paramref name="item"/> is found in the list; otherwise, false.</returns>
    public bool Contains(IList<T> item)
    {
      // An item that is not a List<T>, such as an array or another IList<T>, casts to null and is
      // not found, even when its contents match.
      List<T> listItem = item as List<T>;
      return m_list.Contains(listItem);
    }

    /// <summary>
    /// <para><h3 class='doc'>IsReadOnly</h3> <em>public property</em></para>
    /// <para>
    ///   Returns whether the list is read only.
    /// </para>
    /// </summary>
    /// <value>Always returns true since this is a read only list.</value>
    public bool IsReadOnly
    {
      get { return true; }
    }

    /// <summary>
    /// <para><h3 class='doc'>IndexOf</h3> <em>public method</em></para>
    /// <para>
    ///   Determines the index of a specific item in the list.
    /// </para>
    /// </summary>
    /// <param name="item">The object to locate in the list.</param>
    /// <returns>
    ///   <para>
    ///   The index of <paramref name="item"/> if found in the list; otherwise, -1.
    ///   </para>
    /// </returns>
    public int IndexOf(IList<T> item)
    {
      // Matching is by the inner list's own Equals, which for List<T> compares references, so a
      // list with equal contents still gives -1.
      List<T> listItem = item as List<T>;
      return m_list.IndexOf(listItem);
    }

    /// <summary>
    /// <para><h3 class='doc'>Item</h3> <em>public property</em></para>
    /// <para>
    ///   Returns the item at the specified index.
    /// </para>
    /// </summary>
    /// <param name="index">The zero-based index of the element to get. </param>
    /// <returns>
    ///   The element at the specified index.
    /// </returns>
    /// <value>
    ///  <para>
    ///   Assigning a different item at a particular index is not supported
    ///   because this is a read-only collection.
    ///  </para>
    /// </value>
    public IList<T> this[int index]
    {
      get
      {
        // Returns the stored inner list itself, not a copy, so a caller can still change its
        // elements through it.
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
    
    /// <summary>
    /// <para><h3 class='doc'>IEnumerable.GetEnumerator</h3> <em>private method</em></para>
    /// <para>
    ///   Returns an enumerator that iterates through the items in the list.
    /// </para>
    /// </summary>
    /// <returns>
    ///   An enumerator that can be used to iterate through the
    ///   list.
    /// </returns>
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      // The non-generic enumerator walks the inner list directly; it yields the same objects as
      // the generic one.
      return m_list.GetEnumerator();
    }

    /// <summary>
    /// <para><h3 class='doc'>Add</h3> <em>public method</em></para>
    /// <para>Not supported operation.</para>
    /// </summary>
    /// <exception cref="NotSupportedException"/>
    public void Add(IList<T> item)
    {
      throw new NotSupportedException("Add is not supported for a read-only list.");
    }

    /// <summary>
    /// <para><h3 class='doc'>Clear</h3> <em>public method</em></para>
    /// <para>Not supported operation.</para>
    /// </summary>
    /// <exception cref="NotSupportedException"/>
    public void Clear()
    {
      throw new NotSupportedException("Clear is not supported for a read-only list.");
    }

    /// <summary>
    /// <para><h3 class='doc'>CopyTo</h3> <em>public method</em></para>
    /// <para>Not supported operation.</para>
    /// </summary>
    /// <exception cref="NotSupportedException"/>
    public void CopyTo(IList<T>[] array, int arrayIndex)
    {
      // CopyTo throws even though copying would leave the list unchanged, so code that copies
      // through ICollection<T> will fail here.
      throw new NotSupportedException("CopyTo is not supported for a read-only list.");
    }

    /// <summary>
    /// <para><h3 class='doc'>Remove</h3> <em>public method</em></para>
    /// <para>Not supported operation.</para>
    /// </summary>
    /// <exception cref="NotSupportedException"/>
    public bool Remove(IList<T> item)
    {
      throw new NotSupportedException("Remove is not supported for a read-only list.");
    }

    /// <summary>
    /// <para><h3 class='doc'>Insert</h3> <em>public method</em></para>
    /// <para>Not supported operation.</para>
    /// </summary>
    /// <exception cref="NotSupportedException"/>
    public void Insert(int index, IList<T> item)
    {
      throw new NotSupportedException("Insert is not supported for a read-only list.");
    }

    /// <summary>
    /// <para><h3 class='doc'>RemoveAt</h3> <em>public method</em></para>
    /// <para>Not supported operation.</para>
    /// </summary>
    /// <exception cref="NotSupportedException"/>
    public void RemoveAt(int index)
    {
      throw new NotSupportedException("RemoveAt is not supported for a read-only list.");
    }
    
    #endregion

    /// <summary>
    /// Set by either constructor and never replaced afterwards; it is the only storage for this
    /// view.
    /// </summary>
    private List<List<T>> m_list;
  }
}
