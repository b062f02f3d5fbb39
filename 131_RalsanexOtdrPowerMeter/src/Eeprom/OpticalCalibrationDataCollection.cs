using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// The optical constants of a channel, by increasing wavelength.
	/// </summary>
	[Serializable()]
	public class OpticalCalibrationDataCollection: Collection<OpticalCalibrationData>, ICloneable
	{
		public virtual object Clone()
		{
			OpticalCalibrationDataCollection clone = new OpticalCalibrationDataCollection();
			foreach(OpticalCalibrationData item in Items) clone.Add(item == null ? null : (OpticalCalibrationData)item.Clone());
			return clone;
		}

		/// <summary>
		/// The first constant whose wavelength is within 1e-13 of the one given, or null.
		/// </summary>
		public OpticalCalibrationData FindByWavelength(double wavelength)
		{
			foreach(OpticalCalibrationData data in this)
			{
				if(data != null && Math.Abs(data.Wavelength - wavelength) < 0.0000000000001) return data;
			}
			return null;
		}
	}
}
