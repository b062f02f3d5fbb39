using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// The PON wavelengths of the calibration, in the module's order.
	/// </summary>
	[Serializable()]
	public class PonCollection: Collection<Pon>, ICloneable
	{
		public virtual object Clone()
		{
			PonCollection clone = new PonCollection();
			foreach(Pon item in Items) clone.Add(item == null ? null : (Pon)item.Clone());
			return clone;
		}

		/// <summary>
		/// The first PON whose wavelength is within 1e-13 of the one given, or null.
		/// </summary>
		public Pon FindByWavelength(double wavelength)
		{
			foreach(Pon pon in this)
			{
				if(pon != null && Math.Abs(pon.Wavelength - wavelength) < 0.0000000000001) return pon;
			}
			return null;
		}
	}
}
