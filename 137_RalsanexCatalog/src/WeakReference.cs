/*
 * Typed weak reference created through Create, which maps every null target to one shared
 * WeakNullReference whose IsAlive is always true, so a stored null reads as a live entry.
 */
using System;

namespace Ralsanex.Catalog
{
  public class WeakReference<T> : WeakReference where T : class
  {
    /// <summary>
    /// Factory method for creating a WeakReference.
    /// </summary>
    /// <param name="pTarget">The object to reference.</param>
    public static WeakReference<T> Create(T pTarget)
    {
      if (null == pTarget)
      {
        return WeakNullReference<T>.Singleton;
      }
      return new WeakReference<T>(pTarget);
    }

    protected WeakReference(T pTarget)
      : base(pTarget)
    {
    }

    public new T Target
    {
      get
      {
        return (T)base.Target;
      }
    }
  }

  internal class WeakNullReference<T> : WeakReference<T> where T : class
  {
    public static readonly WeakNullReference<T> Singleton = new WeakNullReference<T>();
    private WeakNullReference()
      : base(null)
    {
    }

    /// <summary>
    /// Overridden because a null target would otherwise look collected.
    /// </summary>
    public override bool IsAlive
    {
      get
      {
        return true;
      }
    }
  }
}
