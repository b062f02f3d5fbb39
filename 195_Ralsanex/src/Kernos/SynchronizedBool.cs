/*
 * Holds a bool that is read, written and compare-and-set under a lock on the instance.
 */
using System;

namespace Ralsanex.Kernos {
    [Serializable]
	public class SynchronizedBool {
		private bool boolValue;

		public SynchronizedBool(bool pInitial) {
			boolValue = pInitial;
		}

		public bool Value {
			get {
				lock (this) {
					return boolValue;
				}
			}
			set {
				lock (this) {
					boolValue = value;
				}
			}
		}

		/// <summary>
		/// Stores pNewValue only if the current value equals pAssumedValue: from false,
		/// Commit(false, true) returns true, and a repeat call returns false.
		/// </summary>
		public bool Commit(bool pAssumedValue, bool pNewValue) {
			lock (this) {
				if (pAssumedValue == boolValue) {
					boolValue = pNewValue;
					return true;
				} else {
					return false;
				}
			}
		}
	}
}
