using System;
using System.Collections.ObjectModel;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// The power meter wavelengths of a PMDisplayConfiguration; Clone copies each wavelength.
	/// </summary>
	[Serializable()]
	public class PMWavelengthCollection : Collection<PMWavelength>, ICloneable
	{
		public object Clone()
		{
			PMWavelengthCollection clone = new PMWavelengthCollection();
			foreach (PMWavelength wavelength in this)
				clone.Add((PMWavelength)wavelength.Clone());
			return clone;
		}
	}
}
