namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// Where a test was taken: the OLT and the ONT (or splitter) of the PON, and the location name.
	/// </summary>
	public class Location
	{
		public string OltName { get; set; }

		public int OltId { get; set; }

		public string OntName { get; set; }

		public int OntId { get; set; }

		public string LocationName { get; set; }
	}
}
