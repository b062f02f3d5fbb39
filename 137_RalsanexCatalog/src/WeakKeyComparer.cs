/*
 * Supports weak references: WeakKeyReference snapshots a key's hash, and WeakKeyComparer compares
 * raw keys and such references alike, treating a dead reference as equal only to itself. WeakList
 * stores each item as a WeakReference, so listed items can still be collected. Reads skip dead
 * entries or return null for them, and the AutoCollect rule decides whether adds, indexed reads or
 * both purge dead entries afterwards.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Catalog
{
  internal sealed class WeakKeyReference<T> : WeakReference<T> where T : class
  {
    /// <summary>
    /// Computed once while the key is alive, so the hash stays the same after the target is
    /// collected.
    /// </summary>
    public readonly int HashCode;
    public WeakKeyReference(T pKey, WeakKeyComparer<T> pComparer)
      : base(pKey)
    {
      this.HashCode = pComparer.GetHashCode(pKey);
    }
  }

  internal sealed class WeakKeyComparer<T> : IEqualityComparer<object> where T : class
  {
    private IEqualityComparer<T> comparer;
    internal WeakKeyComparer(IEqualityComparer<T> pComparer)
    {
      if (pComparer == null)
      {
        pComparer = EqualityComparer<T>.Default;
      }
      comparer = pComparer;
    }
    /// <summary>
    /// Anything that is not a WeakKeyReference is cast to T, so a value of another type throws
    /// InvalidCastException.
    /// </summary>
    public int GetHashCode(object pObj)
    {
      WeakKeyReference<T> wr = pObj as WeakKeyReference<T>;
      if (wr != null)
      {
        return wr.HashCode;
      }
      return comparer.GetHashCode((T)pObj);
    }

    /// <summary>
    /// A dead reference equals only the same reference object, and a live key never equals a dead
    /// one; otherwise the targets go to the wrapped comparer.
    /// </summary>
    public new bool Equals(object pX, object pY)
    {
      bool xIsDead, yIsDead;
      T xTarget = GetTarget(pX, out xIsDead);
      T yTarget = GetTarget(pY, out yIsDead);
      if (xIsDead)
      {
        return yIsDead && pX == pY;
      }
      if (yIsDead)
      {
        return false;
      }
      return comparer.Equals(xTarget, yTarget);
    }
    /// <summary>
    /// Reads Target before IsAlive; the local keeps the object reachable, so a reference reported
    /// alive has a non-null target.
    /// </summary>
    private static T GetTarget(object obj, out bool isDead)
    {
      WeakKeyReference<T> wr = obj as WeakKeyReference<T>;
      T target;
      if (wr != null)
      {
        target = wr.Target;
        isDead = !wr.IsAlive;
      }
      else
      {
        target = (T)obj;
        isDead = false;
      }
      return target;
    }
  }

  public sealed class WeakList<TValue> : IList<TValue> where TValue : class
  {
    private static readonly IList<TValue> NO_VALUES = new System.Collections.ObjectModel.ReadOnlyCollection<TValue>(new List<TValue>());
    /// <summary>
    /// Shared empty read-only result returned when nothing was collected.
    /// </summary>
    private static readonly IList<int> NO_INDEXES = new System.Collections.ObjectModel.ReadOnlyCollection<int>(new List<int>());

    /// <summary>
    /// Holds WeakReference&lt;TValue&gt; entries typed as object; every reader casts them back.
    /// </summary>
    private List<object> list = new List<object>();

    private AutoCollectRule autoCollect = AutoCollectRule.Add;

    /// <summary>
    /// Specifies the <see cref="AutoCollectRule">AutoCollect rule</see> for this list.
    /// </summary>
    public AutoCollectRule AutoCollect
    {
      get { return this.autoCollect; }
      set { this.autoCollect = value; }
    }

    /// <summary>
    /// Removes entries where the <see cref="WeakReference{T}.Target"/> has been collected.
    /// </summary>
    /// <returns>The indexes in the list before removing the collected entries.</returns>
    public IList<int> RemoveCollectedEntries()
    {
      // Gathers dead entries first and removes them afterwards, so the returned indexes are
      // positions before removal: with [a, dead, b, dead] it returns 1 and 3.
      List<object> removeEntries = null;
      IList<int> removeIndexes = null;
      for (int i = 0; i < list.Count; ++i)
      {
        WeakReference<TValue> wr = (WeakReference<TValue>)list[i];
        if (!wr.IsAlive)
        {
          if (removeEntries == null)
          {
            removeEntries = new List<object>();
            removeIndexes = new List<int>();
          }
          removeEntries.Add(wr);
          removeIndexes.Add(i);
        }
      }
      if (removeEntries != null)
      {
        foreach (WeakReference<TValue> wr in removeEntries)
        {
          list.Remove(wr);
        }
        return new System.Collections.ObjectModel.ReadOnlyCollection<int>(removeIndexes);
      }
      return NO_INDEXES;
    }

    #region IList<TValue> Members

    public void Clear()
    {
      this.list.Clear();
    }

    public void Add(TValue pValue)
    {
      // The purge sits in finally, so it runs even if creating or adding the reference throws; any
      // add can shift later indexes.
      try
      {
        // A null item becomes the shared WeakNullReference, which always reports alive, so nulls
        // are kept and never purged.
        object wr = WeakReference<TValue>.Create(pValue);
        list.Add(wr);
      }
      finally
      {
        if (autoCollect == AutoCollectRule.Add || autoCollect == AutoCollectRule.Both)
        {
          RemoveCollectedEntries();
        }
      }
    }

    public int Count
    {
      get
      {
        return list.Count;
      }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public int IndexOf(TValue item)
    {
      for (int i = 0; i < list.Count; i++)
      {
        WeakReference<TValue> wr = (WeakReference<TValue>)list[i];
        TValue value = wr.Target;
        // Dead entries and null items never match, so IndexOf(null) returns -1 even after a null
        // was added.
        if (wr.IsAlive && null != value && value.Equals(item))
        {
          return i;
        }
      }
      return -1;
    }

    public void Insert(int index, TValue item)
    {
      try
      {
        object wr = WeakReference<TValue>.Create(item);
        list.Insert(index, wr);
      }
      finally
      {
        if (autoCollect == AutoCollectRule.Add || autoCollect == AutoCollectRule.Both)
        {
          RemoveCollectedEntries();
        }
      }
    }

    public void RemoveAt(int index)
    {
      this.list.RemoveAt(index);
    }

    public TValue this[int index]
    {
      get
      {
        // The value is read before any purge under Get or Both, and that purge can shift the
        // positions of later entries.
        try
        {
          WeakReference<TValue> wr = (WeakReference<TValue>)list[index];
          return wr.IsAlive ? wr.Target : null;
        }
        finally
        {
          if (autoCollect == AutoCollectRule.Get || autoCollect == AutoCollectRule.Both)
          {
            RemoveCollectedEntries();
          }
        }
      }
      // Setting never purges, whatever the rule.
      set
      {
        list[index] = WeakReference<TValue>.Create(value);
      }
    }

    #endregion

    #region ICollection<TValue> Members


    public bool Contains(TValue item)
    {
      for (int i = 0; i < list.Count; i++)
      {
        WeakReference<TValue> wr = (WeakReference<TValue>)list[i];
        TValue value = wr.Target;
        if (wr.IsAlive && null != value && value.Equals(item))
        {
          return true;
        }
      }
      return false;
    }

    public void CopyTo(TValue[] array, int arrayIndex)
    {
      for (int i = 0; i < list.Count; i++)
      {
        WeakReference<TValue> wr = (WeakReference<TValue>)list[i];
        // Dead entries are copied as null, keeping array positions aligned with the list.
        array[arrayIndex + i] = wr.IsAlive ? wr.Target : null;
      }
    }

    /// <summary>
    /// Removes at most one entry, the last live match, and returns false when no live entry
    /// matches.
    /// </summary>
    public bool Remove(TValue item)
    {
      object found = null;
      for (int i = 0; i < list.Count; i++)
      {
        WeakReference<TValue> wr = (WeakReference<TValue>)list[i];
        TValue value = wr.Target;
        if (wr.IsAlive && null != value && value.Equals(item))
        {
          found = wr; // continue search so we remove the most recent match
        }
      }
      if (found != null)
      {
        list.Remove(found);
      }
      return found != null;
    }
    #endregion

    #region IEnumerable<TValue> Members

    public IEnumerator<TValue> GetEnumerator()
    {
      // Skips dead entries, so enumeration can yield fewer items than Count; null items still
      // appear because their reference always reports alive.
      foreach (WeakReference<TValue> wr in list)
      {
        if (wr.IsAlive)
        {
          yield return wr.Target;
        }
      }
    }

    #endregion

    #region IEnumerable Members

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
      return ((IEnumerable<TValue>)this).GetEnumerator();
    }

    #endregion
  }
}
