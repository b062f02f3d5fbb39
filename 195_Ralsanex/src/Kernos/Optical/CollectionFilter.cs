using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Live view of the items of type <typeparamref name="T"/> in a list of measures: reading goes
	/// through the source list, and adding or removing through the view changes the source.
	/// OpticalData builds its CDMeasures, PmdMeasures and PMMeasures views with it, and the OTDR model (216) its trace and event views.
	/// </summary>
	public sealed class CollectionFilter<T> : IList<T> where T : class
	{
		private readonly IList source;

		public CollectionFilter (IList source)
		{
			if (source == null)
			{
				throw new ArgumentNullException ("source");
			}
			this.source = source;
		}

		// Index in the source list of the index-th item of type T, or -1.
		private int SourceIndex (int index)
		{
			if (index >= 0)
			{
				for (int i = 0; i < this.source.Count; i++)
				{
					if (this.source[i] is T && index-- == 0)
					{
						return i;
					}
				}
			}
			return -1;
		}

		public T this[int index]
		{
			get
			{
				int i = this.SourceIndex (index);
				if (i < 0)
				{
					throw new ArgumentOutOfRangeException ("index");
				}
				return (T) this.source[i];
			}
			set
			{
				int i = this.SourceIndex (index);
				if (i < 0)
				{
					throw new ArgumentOutOfRangeException ("index");
				}
				this.source[i] = value;
			}
		}

		public int Count
		{
			get
			{
				int count = 0;
				foreach (object item in this.source)
				{
					if (item is T)
					{
						count++;
					}
				}
				return count;
			}
		}

		public bool IsReadOnly
		{
			get { return this.source.IsReadOnly; }
		}

		public int IndexOf (T item)
		{
			int index = 0;
			foreach (object element in this.source)
			{
				if (element is T)
				{
					if (object.Equals (element, item))
					{
						return index;
					}
					index++;
				}
			}
			return -1;
		}

		/// <summary>Inserts before the index-th item of type T, or at the end of the source when index is Count.</summary>
		public void Insert (int index, T item)
		{
			if (index == this.Count)
			{
				this.source.Add (item);
				return;
			}
			int i = this.SourceIndex (index);
			if (i < 0)
			{
				throw new ArgumentOutOfRangeException ("index");
			}
			this.source.Insert (i, item);
		}

		public void RemoveAt (int index)
		{
			int i = this.SourceIndex (index);
			if (i < 0)
			{
				throw new ArgumentOutOfRangeException ("index");
			}
			this.source.RemoveAt (i);
		}

		public void Add (T item)
		{
			this.source.Add (item);
		}

		/// <summary>Removes the items of type T only; other items of the source stay.</summary>
		public void Clear ()
		{
			for (int i = this.source.Count - 1; i >= 0; i--)
			{
				if (this.source[i] is T)
				{
					this.source.RemoveAt (i);
				}
			}
		}

		public bool Contains (T item)
		{
			return this.IndexOf (item) >= 0;
		}

		public void CopyTo (T[] array, int arrayIndex)
		{
			foreach (T item in this)
			{
				array[arrayIndex++] = item;
			}
		}

		public bool Remove (T item)
		{
			int index = this.IndexOf (item);
			if (index < 0)
			{
				return false;
			}
			this.RemoveAt (index);
			return true;
		}

		public IEnumerator<T> GetEnumerator ()
		{
			foreach (object item in this.source)
			{
				T typed = item as T;
				if (typed != null)
				{
					yield return typed;
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return this.GetEnumerator ();
		}
	}
}
