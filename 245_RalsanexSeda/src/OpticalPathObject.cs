using System;

namespace Ralsanex.Seda
{
	/// <summary>
	/// The optical path settings of an acquisition (MeasurementSettings.OpticalPath).
	/// </summary>
	[Serializable]
	public class OpticalPathObject : ICloneable
	{
		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
