/*
 * Shared weak reference with a null target that still reports IsAlive as true, one per closed
 * type.
 */
using System;


namespace Ralsanex.Kernos {
	class WeakNullReference<T> : WeakReference<T> where T : class {
		private WeakNullReference() : base(null) { }

		public override bool IsAlive {
			get { return true; }
		}

		public static readonly WeakNullReference<T> Singleton = new WeakNullReference<T>();
	}
}
