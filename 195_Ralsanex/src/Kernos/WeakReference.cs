/*
 * Typed weak references. Create hands out one shared instance for null targets, and Target casts
 * the underlying object, giving null once the object has been collected. WeakKeyReference stores
 * the comparer's hash code at construction, so the hash stays available after its target is gone.
 */
namespace Ralsanex.Kernos {
  using System;

  public class WeakReference<T> : WeakReference where T : class {
    public static WeakReference<T> Create(T pTarget) {
      if(pTarget == null) {
        return WeakNullReference<T>.Singleton;
      }
      else {
        return new WeakReference<T>(pTarget);
      }
    }

    /// <summary>
    /// Passing false stops tracking the object once it is finalized.
    /// </summary>
    protected WeakReference(T pTarget)
      : base(pTarget, false) {
    }

    public new T Target {
      get { return (T)base.Target; }
    }

  }

  internal class WeakNullReference<T> : WeakReference<T> where T : class {
    public static readonly WeakNullReference<T> Singleton = new WeakNullReference<T>();

    private WeakNullReference()
      : base(null) {
    }

    /// <summary>
    /// Reports the shared null reference as alive, so IsAlive checks do not treat it as collected;
    /// its Target still returns null.
    /// </summary>
    public override bool IsAlive {
      get { return true; }
    }
  }

  internal sealed class WeakKeyReference<T> : WeakReference<T> where T : class {

    public readonly int HashCode;

    public WeakKeyReference(T pKey, WeakKeyComparer<T> pComparer)
      : base(pKey) {
      HashCode = pComparer.GetHashCode(pKey);
    }
  }
}
