using System;
using System.Collections;

namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// A fixed-size list of integers. Callers can only read it; only derived types fill it, through
	/// SetValue.
	/// </summary>
	public class IntList : ICloneable, IEnumerable 
	{
		// private members
		private readonly int[] data;

		#region constructors
		/// <summary>
		/// Protected constructor that initializes an empty list of integeres 
		/// </summary>
		/// <param name="count">Number of elements in the list (the index range)</param>
		protected internal IntList(int count)
		{
			data = new int[count];
		}
		
		/// <summary>
		/// Private copy constructor that creates a new IntList with the data
		/// copied from an existing list.
		/// </summary>
		/// <param name="data">Existing list of integers to copy</param>
		private IntList(int[] data) 
		{
			// The array is copied so that clones do not share storage.
			this.data = (int[])data.Clone();
		}
		#endregion

		#region ICloneable Members
		public virtual object Clone() 
		{
			return new IntList(data);
		}
		
		#endregion

		#region IEnumerable Members
		public IEnumerator GetEnumerator()
		{
			return data.GetEnumerator();
		}

		#endregion

		#region properties
		public int Count
		{
			get
			{
				return data.Length;
			}
		
		}

		public int this[int index]
		{
			get
			{
				return data[index];
			}		
		}
		#endregion

		/// <summary>
		/// Throws IndexOutOfRangeException outside the range 0 to Count - 1.
		/// </summary>
		protected internal void SetValue(int index, int value)
		{
			data[index] = value;
		}
	}
}
