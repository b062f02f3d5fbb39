using System;
using System.Collections.ObjectModel;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// The wavelengths a SourceConfiguration emits; Clone copies each wavelength.
	/// </summary>
	[Serializable()]
	public class SourceWavelengthCollection : Collection<SourceWavelength>, ICloneable
	{
		public object Clone()
		{
			SourceWavelengthCollection clone = new SourceWavelengthCollection();
			foreach (SourceWavelength wavelength in this)
				clone.Add((SourceWavelength)wavelength.Clone());
			return clone;
		}
	}
}
