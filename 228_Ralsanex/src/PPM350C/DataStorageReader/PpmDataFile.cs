// Stand-in: the PPM-350C data storage reader. The meter's data file format is not in the tree and no served
// package reads it, so loading and saving refuse (NotSupportedException); the UMM factory (254) offers it only
// in a 32-bit process anyway.
using System;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// Reads and writes PPM-350C data files.
	/// </summary>
	public class PpmDataFile
	{
		public Results LoadData(string fileName)
		{
			throw new NotSupportedException("No PPM-350C data file reader here: " + fileName);
		}

		public void Save(string fileName, Results results)
		{
			throw new NotSupportedException("No PPM-350C data file writer here: " + fileName);
		}
	}
}
