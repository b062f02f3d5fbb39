namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    #region Using Directives

    using System.Runtime.InteropServices;

    #endregion

    /// <summary>
    /// List of Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ClockModeList.
    /// </summary>
    [System.Serializable]
    public class ClockModeList : IntList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComClockModeList
    {
        #region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="ClockModeList"/> class.
		/// </summary>
		/// <param name="listToCopy">The list to copy.</param>
		public ClockModeList(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IClockModeList listToCopy) : base( listToCopy.Count )
        {
            // COM collections are indexed from 1; the loop copies items 1..Count into slots
            // 0..Count-1 of the base list.
            for ( int index = 1; index <= listToCopy.Count; index++ )
            {
				// For a list of 3 items, COM items 1, 2 and 3 are stored at positions 0, 1 and 2.
				this.SetValue( index - 1, listToCopy[index] );
			}
            
            while ( Marshal.ReleaseComObject(listToCopy) != 0 ) {};
        }

		#endregion

		#region Properties

		#endregion
	}
}
