/*
 * Wraps a fixed-size array of doubles whose length is set at construction; only derived or
 * same-assembly code can write entries through SetValue, while other callers read by index,
 * enumerate or clone.
 */
using System;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class DoubleList : ICloneable, System.Collections.IEnumerable
    {
        #region Local attributes

        private readonly double[] data;

        #endregion

        #region Constructor

        protected internal DoubleList (int count)
        {
            this.data = new double[count];
        }

        /// <summary>
        /// Copies the array so a clone and its source never share storage; Clone relies on this.
        /// </summary>
        private DoubleList (double[] data)
        {
            this.data = (double[])data.Clone();
        }

        #endregion

        #region ICloneable Members

        public virtual object Clone()
        {
            return new DoubleList (this.data);
        }

        #endregion

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return this.data.GetEnumerator();
        }

        #endregion

		#region Properties

        public int Count
        {
            get {return this.data.Length;}
        }

        /// <summary>
        /// Gets one element of the list.
        /// </summary>
        public double this [int index]
		{
			get {return this.data[index];}
		}

        /// <summary>
        /// No bounds check beyond the array's own: an index outside 0 to Count-1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        protected internal void SetValue(int index, double value)
        {
            this.data[index] = value;
        }
        #endregion
    }
}
