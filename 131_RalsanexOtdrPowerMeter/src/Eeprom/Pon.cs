using System;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// A PON wavelength the meter reads on a logical channel. When WavelengthToSubstract is set, the
	/// power read at this wavelength is taken off the broadband power at that other wavelength,
	/// scaled by CorrectionFactor, or by PowerRatioCorrectionFactor once the ratio of the two
	/// powers passes PowerRatioThreshold.
	/// </summary>
	[Serializable()]
	public class Pon: ICloneable
	{
		[Unit(Unit.m)]
		public double Wavelength { get; set; }

		public int LogicalIndex { get; set; }

		[Unit(Unit.m)]
		public double WavelengthToSubstract { get; set; }

		public double CorrectionFactor { get; set; } = 1.0;

		public double PowerRatioCorrectionFactor { get; set; } = 1.0;

		public double PowerRatioThreshold { get; set; }

		public bool IsWavelengthToSubstract
		{
			get { return WavelengthToSubstract != 0.0; }
		}

		public virtual object Clone()
		{
			return MemberwiseClone();
		}
	}
}
