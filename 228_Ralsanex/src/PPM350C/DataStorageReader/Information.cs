using System;

namespace Ralsanex.PPM350C.DataStorageReader
{
	/// <summary>
	/// When a test was taken, and the job details the operator entered.
	/// </summary>
	public class Information
	{
		public DateTime TestDateTime { get; set; }

		public string Job { get; set; }

		public string Company { get; set; }

		public string Customer { get; set; }

		public string Operator { get; set; }

		public string Comment { get; set; }
	}
}
