namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region Using Directives

    using System.Runtime.InteropServices;

    using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

    #endregion

    /// <summary>
    /// Snapshot of a COM counter with its last second and total counts.
    /// </summary>
    [System.Serializable]
    public class Counter : ICounter 
    {
        #region Fields

        /// <summary>
		/// Storage for <see cref="LastSecondCount"/>.
		/// </summary>
        private readonly long lastSecondCount;
        /// <summary>
		/// Storage for <see cref="TotalCount"/>.
		/// </summary>
        private readonly long totalCount;

        #endregion

        /// <summary>
		/// Initializes a new instance of the <see cref="Counter"/> class.
		/// </summary>
		/// <param name="counterToCopy">The counter to copy.</param>
		public Counter(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ICounter counterToCopy) 
		{
			// The COM counts arrive as currency values and are converted to Int64 before being
			// stored.
			this.lastSecondCount = Utility.ConvertComCurrencyToInt64( counterToCopy.LastSecondCount );
			// Both counts are read before the COM object is released below, so this snapshot stays
			// valid afterwards.
			this.totalCount = Utility.ConvertComCurrencyToInt64( counterToCopy.TotalCount );
			while ( Marshal.ReleaseComObject(counterToCopy) != 0 ) {};
		}

		#region Backing Interface

		/// <summary>
		/// Gets the last second count.
		/// </summary>
		/// <value>The last second count.</value>
		object ICounter.LastSecondCount
		{
			// Explicit implementation for the COM interface; the long is boxed into an object.
			get { return this.LastSecondCount; }
		}
		/// <summary>
		/// Gets the last second count.
		/// </summary>
		/// <value>The last second count.</value>
		public long LastSecondCount
        {
            get { return this.lastSecondCount; }
        }

        /// <summary>
		/// Gets the total count.
		/// </summary>
		/// <value>The total count.</value>
		object ICounter.TotalCount
		{
			get { return this.TotalCount; }
		}

		/// <summary>
		/// Gets the total count.
		/// </summary>
		/// <value>The total count.</value>
		public long TotalCount
        {
            get { return this.totalCount; }
        }

		#endregion
	}
}
