/*
 * Keeps string-keyed objects in a dictionary that is only touched while holding one private lock,
 * and derives from MarshalByRefObject so callers in other application domains reach it by
 * reference rather than by copy.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.Cfw.Core
{
	public class ContextLocal : MarshalByRefObject
	{
		private object SynchRoot = new object();

		private readonly IDictionary<string,object> local = new Dictionary<string,object>();

		public void Set(String key, object value)
		{
			// Overwrites an existing key, otherwise adds it. Both are done under the lock.
			lock (SynchRoot)
			{
				if (this.local.ContainsKey(key))
				{
					this.local[key] = value;
				}
				else
				{
					this.local.Add(key, value);
				}
			}
		}

		/// <summary>
		/// Unlike Set, this throws ArgumentException from Dictionary.Add when the key is already
		/// present.
		/// </summary>
		public void Add(String key, object value)
		{
			lock (SynchRoot)
			{
				this.local.Add(key, value);
			}
		}

		public bool ContainsKey(String key)
		{
			lock (SynchRoot)
			{
				return this.local.ContainsKey(key);
			}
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

		public object Get(String key)
		{
			object value;
			lock (SynchRoot)
			{
				local.TryGetValue(key, out value);
			}

			return value;
		}
	}
}
