using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos {
	/// <summary>
	/// Compares the weak key references of a <see cref="WeakDictionary{TKey, TValue}"/> with plain keys,
	/// so that a lookup by a strong key finds its weak entry.
	/// </summary>
	internal sealed class WeakKeyComparer<T> : IEqualityComparer<object> where T : class {
		private readonly IEqualityComparer<T> comparer;

		internal WeakKeyComparer(IEqualityComparer<T> pComparer) {
			comparer = pComparer ?? EqualityComparer<T>.Default;
		}

		/// <summary>A weak key answers the hash taken when it was made, so it is found after its target is collected.</summary>
		public int GetHashCode(object pObj) {
			WeakKeyReference<T> weakKey = pObj as WeakKeyReference<T>;
			if (weakKey != null) {
				return weakKey.HashCode;
			}
			return comparer.GetHashCode((T)pObj);
		}

		/// <summary>A collected key equals only itself, so it never matches a live key.</summary>
		public new bool Equals(object pX, object pY) {
			bool xIsDead, yIsDead;
			T xTarget = GetTarget(pX, out xIsDead);
			T yTarget = GetTarget(pY, out yIsDead);
			if (xIsDead) {
				return yIsDead && pX == pY;
			}
			if (yIsDead) {
				return false;
			}
			return comparer.Equals(xTarget, yTarget);
		}

		private static T GetTarget(object pObj, out bool pIsDead) {
			WeakKeyReference<T> weakKey = pObj as WeakKeyReference<T>;
			if (weakKey != null) {
				pIsDead = !weakKey.IsAlive;
				return weakKey.Target;
			}
			pIsDead = false;
			return (T)pObj;
		}
	}
}
