using System;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// The instrument part of a certification <see cref="Configuration"/>, saved and cloned with it.
	/// </summary>
	[Serializable()]
	public class InstrumentConfiguration : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
