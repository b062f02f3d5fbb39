using System;
using System.Collections.Generic;

namespace Ralsanex.Cfw.Core
{
	/// <summary>
	/// Key-value store for one context, marshalled by reference so remote callers reach the same
	/// instance.
	/// </summary>
	public class ContextLocal : MarshalByRefObject
	{
		private object SynchRoot = new object();

		private readonly IDictionary<string,object> local = new Dictionary<string,object>();

		public void Set(String key, object value)
		{
			// Overwrites an existing key, otherwise adds it. Only the add is done under the lock.
			if (this.local.ContainsKey(key))
			{
				this.local[key] = value;
			}
			else
			{
				lock (SynchRoot)
				{
					this.local.Add(key, value);
				}

			}
		}

		public void Add(String key, object value)
		{
			lock (SynchRoot)
			{
				this.local.Add(key, value);
			}
		}

		public bool ContainsKey(String key)
		{
			return this.local.ContainsKey(key);
		}

		public bool Remove(String key)
		{
			bool removed;
			lock(SynchRoot)
			{
				removed = this.local.Remove(key);
			}

			return removed;
		}

		/// <summary>
		/// Returns null for a missing key, the same as for a key stored with null.
		/// </summary>
		public object Get(String key)
		{
			local.TryGetValue(key, out object value);

			return value;
		}
	}
}
