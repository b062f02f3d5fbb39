/*
 * Maps keys to values while holding each key only through a weak reference, so an entry does not
 * keep its key alive. Added keys are wrapped in WeakKeyReference objects and stored in an inner
 * object-keyed Dictionary that uses a WeakKeyComparer built from the caller's comparer. Entries
 * whose keys have been collected stay in the inner dictionary, and still count in Count and
 * Values, until RemoveCollectedEntries sweeps them. That happens on demand, or automatically after
 * Add or lookups as AutoCollect selects. Enumeration yields only entries whose key is still alive.
 */
using System;
using System.Collections;

using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Ralsanex.Kernos {
	public sealed class WeakDictionary<TKey, TValue> : IDictionary<TKey, TValue> 
		where TKey : class
		where TValue : class
	{
		private Dictionary<object, TValue> dictionary;
		private WeakKeyComparer<TKey> comparer;

		public WeakDictionary () : this(0, null) { }
		public WeakDictionary (int capacity) : this(capacity, null) {}
		public WeakDictionary (IEqualityComparer<TKey> comparer) : this(0, comparer) {}

		public WeakDictionary (int capacity, IEqualityComparer<TKey> comparer) {
			this.comparer = new WeakKeyComparer<TKey>(comparer);
			this.dictionary = new Dictionary<object, TValue>(capacity, this.comparer);

		}

		/// <summary>
		/// Add, Get or Both choose which operations trigger a sweep; each sweep walks every entry.
		/// </summary>
		private WeakDictionnaryAutoCollectRule   autoCollect = WeakDictionnaryAutoCollectRule.Add;
		public  WeakDictionnaryAutoCollectRule   AutoCollect {
			get { return autoCollect; }
			set { autoCollect = value; }
		}

		/// <summary>
		/// Works in two passes because removing from a Dictionary while enumerating it throws. The
		/// lists are created only when the first dead key is found, so a sweep that finds nothing
		/// returns the shared empty NO_VALUES. Otherwise it returns the removed entries' values,
		/// read-only.
		/// </summary>
		public IList<TValue> RemoveCollectedEntries() {
			List<object> keysToRemove = null;
			IList<TValue> remvedValues = null;

			foreach (KeyValuePair<object, TValue> entry in dictionary) {
				// Add stores only WeakKeyReference keys, which this cast relies on.
				WeakReference<TKey> weakKeyRef = (WeakReference<TKey>) entry.Key;

				if (!weakKeyRef.IsAlive) {
					if (keysToRemove == null) {
						keysToRemove = new List<object>();
						remvedValues = new List<TValue>();
					}
					keysToRemove.Add(weakKeyRef);
					remvedValues.Add(entry.Value);
				}
			}

			if (keysToRemove != null) {
				foreach (object weakKey in keysToRemove) {
					dictionary.Remove(weakKey);
				}
				return new ReadOnlyCollection<TValue>(remvedValues);
			}
			else {
				return NO_VALUES;
			}
		}


		#region IDictionary Members

		public void Add(TKey pKey, TValue pValue) {
			// The sweep sits in finally, so it runs even when Add throws, for example on a null
			// key.
			try {
				if (pKey == null) {
					throw new ArgumentNullException("pKey");
				}
				WeakReference<TKey> weakKeyRef = new WeakKeyReference<TKey>(pKey, this.comparer);

				dictionary.Add(weakKeyRef, pValue);
			} finally {
				if ((autoCollect == WeakDictionnaryAutoCollectRule.Add) || (autoCollect == WeakDictionnaryAutoCollectRule.Both)) {
					this.RemoveCollectedEntries();
				}
			}
		}

		public bool ContainsKey(TKey pKey) {
			return dictionary.ContainsKey(pKey);
		}

		public ICollection<TKey> Keys {
			get { throw new NotSupportedException(); }
		}

		/// <summary>
		/// Unlike Add and the lookups, removal never triggers a sweep.
		/// </summary>
		public bool Remove(TKey key) {
			return dictionary.Remove(key);
		}

		public bool TryGetValue(TKey key, out TValue value) {
			try {
				return dictionary.TryGetValue(key, out value);
			} finally {
				if ((autoCollect == WeakDictionnaryAutoCollectRule.Get) || (autoCollect == WeakDictionnaryAutoCollectRule.Both)) {
					this.RemoveCollectedEntries();
				}
			}
		}

		public ICollection<TValue> Values {
			get { return dictionary.Values;  }
		}

		public TValue this[TKey key] {
			get {
				try {
					return dictionary[key];
				} finally {
					if ((autoCollect == WeakDictionnaryAutoCollectRule.Get) || (autoCollect == WeakDictionnaryAutoCollectRule.Both)) {
						this.RemoveCollectedEntries();
					}
				}
			}
			set { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion

		#region ICollection<KeyValuePair<TKey,TValue>> Members

		public void Add(KeyValuePair<TKey, TValue> item) {
			throw new NotSupportedException();
		}

		public void Clear() {
			this.dictionary.Clear();
		}

		public bool Contains(KeyValuePair<TKey, TValue> item) {
			throw new NotSupportedException();
		}

		public void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex) {
			throw new NotSupportedException();
		}

		public int Count {
			get { return dictionary.Count; }
		}

		public bool IsReadOnly {
			get { return false; }
		}

		public bool Remove(KeyValuePair<TKey, TValue> item) {
			throw new NotSupportedException();
		}

		#endregion

		#region IEnumerable<KeyValuePair<TKey,TValue>> Members

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() {
			foreach (KeyValuePair<object, TValue> entry in dictionary) {
				WeakReference<TKey> weakKeyRef = (WeakReference<TKey>) entry.Key;
				TValue val = (TValue) entry.Value;
				// Target is copied into a strong local before IsAlive is checked, so a key found
				// alive cannot be collected before it is yielded.
				TKey key = weakKeyRef.Target;
				if (weakKeyRef.IsAlive) {
					yield return new KeyValuePair<TKey, TValue>(key, val);
				}
			}
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return this.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// One shared empty read-only list per closed generic type, returned by sweeps that remove
		/// nothing.
		/// </summary>
		private static readonly IList<TValue> NO_VALUES = new ReadOnlyCollection<TValue>(new List<TValue>());
	}

}
