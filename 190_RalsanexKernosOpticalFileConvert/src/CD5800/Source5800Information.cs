using Ralsanex.Kernos.Optical;

namespace Ralsanex.CD.CD5800
{
	/// <summary>
	/// The source unit of a CD 5800 acquisition.
	/// </summary>
	public class Source5800Information : UnitInformation
	{
		public int Id { get; set; }

		public string[] DspVersions { get; set; }

		public string[] FpgaVersions { get; set; }
	}
}
