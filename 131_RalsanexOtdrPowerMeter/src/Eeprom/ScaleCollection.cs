using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Otdr.PowerMeter.Eeprom
{
	/// <summary>
	/// The scales of a channel's electrical calibration, by scale index.
	/// </summary>
	[Serializable()]
	public class ScaleCollection: Collection<Scale>, ICloneable
	{
		public virtual object Clone()
		{
			ScaleCollection clone = new ScaleCollection();
			foreach(Scale item in Items) clone.Add(item == null ? null : (Scale)item.Clone());
			return clone;
		}
	}
}
