using System.Collections.Generic;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// One PPM or OPM test as the PPM-350C stores it: where it was taken, when, and its measures.
	/// </summary>
	public class Measurement
	{
		private Location location = new Location();
		private Information information = new Information();
		private List<Measure> measureList = new List<Measure>();
		private MeterUnit unit = new MeterUnit();

		public Location Location
		{
			get { return location; }
			set { location = value; }
		}

		public Information Information
		{
			get { return information; }
			set { information = value; }
		}

		/// <summary>The meter the test was taken with.</summary>
		public MeterUnit Unit
		{
			get { return unit; }
			set { unit = value ?? new MeterUnit(); }
		}

		/// <summary>The measures of the test, one a wavelength.</summary>
		public List<Measure> MeasureList
		{
			get { return measureList; }
		}
	}
}
