/*
 * Wraps an untyped IList as a typed IList<ElementType>: each read passes the stored object through
 * the converter, while writes store items unchanged. Count, IsReadOnly and all changes go straight
 * to the wrapped list, so the view and the list always agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Kernos {
  public sealed class CovarianceList<ElementType> : IList<ElementType>
  where ElementType : class {
    private Converter<object, ElementType> converter;
    private IList list;

    public CovarianceList(IList pList, Converter<object, ElementType> pConverter) {
      this.list = pList;
      this.converter = pConverter;
    }

    public int IndexOf(ElementType item) {
      // Lookups compare stored objects with the item using the wrapped list's own equality, not
      // converted values.
      return this.list.IndexOf(item);
    }

    public void Insert(int index, ElementType item) {
      this.list.Insert(index, item);
    }

    public void RemoveAt(int index) {
      this.list.RemoveAt(index);
    }

    public ElementType this[int pIndex] {
      // The converter runs on every read, so a converted value is never cached.
      get { return this.converter(this.list[pIndex]); }
      set { this.list[pIndex] = value; }
    }

    public void Add(ElementType pItem) {
      this.list.Add(pItem);
    }

    public void Clear() {
      this.list.Clear();
    }

    public bool Contains(ElementType pItem) {
      return this.list.Contains(pItem);
    }

    public void CopyTo(ElementType[] pArray, int pArrayIndex) {
      // The checks run in this order, so a negative index is reported even for a null array; with
      // 3 items and a 5-slot array, index 2 fits while 3 throws, and an index equal to the array
      // length is rejected even for an empty list.
      if (pArrayIndex < 0) {
        throw new ArgumentOutOfRangeException("arrayIndex");
      } else if (pArray == null) {
        throw new ArgumentNullException("array");
      } else if (pArrayIndex >= pArray.Length) {
        throw new ArgumentException("arrayIndex >= array.Length");
      } else if (this.list.Count > pArray.Length - pArrayIndex) {
        throw new ArgumentException("array is too small");
      }

      int copyTo = pArrayIndex;

      foreach (object item in this.list) {
        pArray[copyTo++] = this.converter(item);
      }
    }

    public int Count {
      get { return this.list.Count; }
    }

    public bool IsReadOnly {
      get { return this.list.IsReadOnly; }
    }

    public bool Remove(ElementType pItem) {
      if (this.list.Contains(pItem)) {
        this.list.Remove(pItem);
        return true;
      }
      return false;
    }

    public IEnumerator<ElementType> GetEnumerator() {
      return new Enumerator<ElementType>(this.list, this.converter);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      // The non-generic enumerator is the wrapped list's own, so it yields unconverted objects.
      return this.list.GetEnumerator();
    }

    #region inner class Enumerator
    /// <summary>
    /// Reads the list by position on each access with no change check, so edits made during
    /// enumeration show up instead of causing a failure.
    /// </summary>
    public sealed class Enumerator<CC>
    : IEnumerator<CC> {
      #region member
      private IList list;
      private Converter<object, CC> converter;
      private int pos = -1;
      #endregion

      #region constructor
      public Enumerator(IList pList, Converter<object, CC> pConverter) {
        this.list = pList;
        this.converter = pConverter;
      }
      #endregion

      #region IEnumerator<CC> Members
      CC IEnumerator<CC>.Current {
        get {
          if (this.pos < 0 || this.pos >= this.list.Count) {
            throw new InvalidOperationException();
          }
          return this.converter(this.list[this.pos]);
        }
      }
      #endregion

      #region IDisposable Members
      public void Dispose() {
        // nothing to do here
      }
      #endregion

      #region IEnumerator Members

      object System.Collections.IEnumerator.Current {
        get {
          if (this.pos < 0 || this.pos >= this.list.Count) {
            throw new InvalidOperationException();
          }
          return this.list[this.pos];
        }
      }

      bool System.Collections.IEnumerator.MoveNext() {
        // When there is no next item, pos stays on the last index; on an empty list it stays at
        // -1, so Current throws.
        if (this.pos < this.list.Count - 1) {
          this.pos++; return true;
        }
        return false;
      }

      void System.Collections.IEnumerator.Reset() {
        this.pos = -1;
      }

      #endregion

    }
    #endregion
  }
}
