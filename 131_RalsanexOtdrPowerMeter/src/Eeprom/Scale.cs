using System;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// The electrical calibration of one scale of a channel: the raw power is corrected as
	/// (power - Offset) / (Gain * optical constant); a raw power at or below ScaleChangeDown, or at
	/// or above ScaleChangeUp, is out of the scale.
	/// </summary>
	[Serializable()]
	public class Scale: ICloneable
	{
		public double Offset { get; set; }

		public int OffsetVariation { get; set; }

		public double Gain { get; set; }

		public int ScaleChangeDown { get; set; }

		public int ScaleChangeUp { get; set; }

		public virtual object Clone()
		{
			return MemberwiseClone();
		}
	}
}
