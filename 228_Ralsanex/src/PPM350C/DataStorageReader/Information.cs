using System;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// When a test was taken.
	/// </summary>
	public class Information
	{
		public DateTime TestDateTime { get; set; }
	}
}
