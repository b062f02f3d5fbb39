using System;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// What a platform licence grants besides the platform itself: the module upgrades.
	/// </summary>
	[Serializable]
	public class PlatformRecord
	{
		UnitUpgrades unitUpgrades;


		public PlatformRecord(UnitUpgrades unitUpgrades)
		{
			this.unitUpgrades = unitUpgrades;
		}


		public UnitUpgrades UnitUpgrades { get { return this.unitUpgrades; } }
	}
}
