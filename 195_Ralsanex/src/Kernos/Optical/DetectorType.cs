using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>
	/// Photodetector of a power meter; it decides the resolution power values are shown with
	/// (PMMeasureValue.GetOptimalResolution).
	/// </summary>
	[ComVisible (true)]
	public enum DetectorType
	{
		Unknown = 0,
		/// <summary>Germanium.</summary>
		Ge,
		/// <summary>Germanium, extended range.</summary>
		GeX,
		InGaAs,
		/// <summary>Both detectors of a dual-detector unit.</summary>
		BothDetectors
	}
}
