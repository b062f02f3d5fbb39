using System;

using Interop = Ralsanex.Protocol.Instrument.Interop;


namespace Ralsanex.Protocol.TestManager.Instrument
{
	/// <summary>
	/// This interface represents a list of test tree node position for displaying the test tree in the user interface.
	/// </summary>
	public class TestTreeNodePositionList : ICloneable, Interop.ComTestTreeNodePositionList
	{
        #region Fields

        /// <summary>
        /// Zero-based managed copy of the COM list. Once built, it never touches COM again.
        /// </summary>
        private readonly TestTreeNodePosition[] data;

        #endregion

        #region Constructor, Finalizer

        /// <summary>
        /// Used only by Clone, which fills every slot after allocating.
        /// </summary>
        private TestTreeNodePositionList( int count )
		{
            this.data = new TestTreeNodePosition[count];
        }


        /// <summary>
        /// This constructor is used to convert a COM object to C# type. This
        /// constructor is used to wrap COM object in C# class, which ensures strong typing,
        /// preferred for a C# interface.
        /// </summary>
        /// <param name="listToCopy"></param>
        public TestTreeNodePositionList( Interop.ITestTreeNodePositionList listToCopy )
        {
            // The COM list is 1-based. Item i goes to slot i - 1, so Count 4 fills slots 0..3.
            this.data = new TestTreeNodePosition[listToCopy.Count];
            for ( int i = 1; i <= listToCopy.Count; i++ )
            {
                // Each item is cast to ITestTreeNodePosition. An item of any other type throws
                // InvalidCastException.
                this.data[i - 1] = new TestTreeNodePosition( (Interop.ITestTreeNodePosition)listToCopy[i] );
            }

            while ( 0 != Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release( listToCopy ) ) ;
        }

        #endregion


        #region Implementation of ICloneable

        /// <summary>
        /// Positions that implement ICloneable are copied. Any others are shared with the original.
        /// </summary>
        public object Clone()
		{
			TestTreeNodePositionList result = new TestTreeNodePositionList( this.data.Length );

			for ( int i = 0; i < this.data.Length; i++ )
			{
				ICloneable cloneable = this.data[i] as ICloneable;

				if ( cloneable != null )
				{
					result.data[i] = (TestTreeNodePosition)cloneable.Clone();
				}
				else
				{
					result.data[i] = this.data[i];
				}
			}

			return result;
		}

		#endregion

		#region Implementation of ITestTreeNodePositionList

		public int Count
		{
			get { return this.data.Length; }
		}

		/// <summary>
		/// The explicit interface indexer is zero-based, unlike the source COM list.
		/// </summary>
		object Interop.ITestTreeNodePositionList.this[int index]
		{
			get { return this.data[index]; }
		}

		/// <summary>
		/// Returns the ComTestTreeNodePosition at the specified index in the list.
		/// </summary>
		public TestTreeNodePosition this[int index]
		{
			get { return this.data[index]; }
		}

		#endregion

        #region IEnumerable Members

		/// <summary>
		/// Enumerates the array in order, starting at index 0.
		/// </summary>
		public System.Collections.IEnumerator GetEnumerator()
        {
            return this.data.GetEnumerator();
        }

        #endregion
    }
}
