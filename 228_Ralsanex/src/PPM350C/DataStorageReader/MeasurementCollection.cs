using System.Collections.Generic;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>The tests of one kind (PPM or OPM) of a data file.</summary>
	public class MeasurementCollection<T> : List<T>
	{
		public MeasurementCollection()
		{
		}

		public MeasurementCollection(IEnumerable<T> items)
			: base(items ?? new T[0])
		{
		}
	}
}
