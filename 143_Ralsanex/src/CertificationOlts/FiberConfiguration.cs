using System;

namespace Ralsanex.CertificationOlts
{
	/// <summary>
	/// The fiber part of a certification <see cref="Configuration"/>, saved and cloned with it.
	/// </summary>
	[Serializable()]
	public class FiberConfiguration : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
