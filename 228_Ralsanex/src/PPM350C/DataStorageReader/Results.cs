using System.Collections.Generic;
using Ralsanex.Kernos.Optical;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// The tests of a PPM-350C data file: its PPM and its OPM tests.
	/// </summary>
	public class Results : OpticalData
	{
		public Results(List<Measurement> ppmList, List<Measurement> opmList)
		{
			PpmList = ppmList as MeasurementCollection<Measurement> ?? new MeasurementCollection<Measurement>(ppmList);
			OpmList = opmList as MeasurementCollection<Measurement> ?? new MeasurementCollection<Measurement>(opmList);
		}

		public MeasurementCollection<Measurement> PpmList { get; private set; }

		public MeasurementCollection<Measurement> OpmList { get; private set; }
	}
}
