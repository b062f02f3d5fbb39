namespace Ralsanex.Otdr.Bellcore
{
/// <summary>
/// A class that represents the markers of a Bellcore file
/// </summary>
	public class EndToEndMarkerPositions
	{
		//location in number of samples where the first marker
		//should be set
		int startMarker;
		//location in number of samples where the last marker
		//should be set
		int finishMarker;
		/// <summary>
		/// Gets/sets the location of the first marker
		/// </summary>
		public int StartMarker { get { return this.startMarker; } set { this.startMarker = value; } }
		/// <summary>
		/// Gets/sets the location of the last marker
		/// </summary>
		public int FinishMarker { get { return this.finishMarker; } set { this.finishMarker = value; } }
	}

}
