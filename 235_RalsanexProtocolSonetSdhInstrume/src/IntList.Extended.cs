/*
 * Fixed-length list of integers that outside code can only read. Derived list classes fill it
 * through SetValue in their constructors.
 */
using System;
using System.Collections;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100 
{
    [Serializable]
	public class IntList : ICloneable, IEnumerable  {

		readonly int[] data;

		protected internal IntList(int count)
		{
			data = new int[count];
		}
		private IntList(int[] data)
		{
			this.data = (int[])data.Clone();
		}

		/// <summary>
		/// Copies the array, but the result is always a plain IntList, even when Clone is called on
		/// a derived list.
		/// </summary>
		public virtual object Clone() {
			return new IntList(data);
		}
		public IEnumerator GetEnumerator() {
			return data.GetEnumerator();
		}

		public int Count {
			get { return data.Length; }
		}
		public int this[int index] {
			get { return data[index]; }
		}
		
		protected internal void SetValue(int index, int value) {
			data[index] = value;
		}
	}
}
