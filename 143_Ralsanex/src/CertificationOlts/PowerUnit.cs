using Ralsanex.Kernos;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// The power units a <see cref="PMMeasureData"/>'s MeasurementUnit is compared with: dBm.
	/// </summary>
	public static class PowerUnit
	{
		public const Unit DBm = Unit.dBm;
	}
}
