/*
 * Typed WeakReference without resurrection tracking; Create maps a null target to the shared
 * WeakNullReference, and Target casts back to T.
 */
using System;


namespace Ralsanex.Kernos {
	/// <summary>
	/// Strongly typed weak reference
	/// </summary>
	public class WeakReference<T> : WeakReference where T : class {

		public static WeakReference<T> Create( T pTarget ) {
			return ( pTarget == null ) ? WeakNullReference<T>.Singleton : new WeakReference<T>( pTarget ); 
	    }

		protected WeakReference( T pTarget ) : base( pTarget, false ) { }

		public new T Target {
			get { return (T)base.Target; }
		}
	}
}
