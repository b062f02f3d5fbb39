using System;
using System.Collections.Generic;

namespace Ralsanex.Kernos.Licensing
{
	/// <summary>
	/// Licences of the modules, in the order of the licence's ExpiryDate entries after the
	/// platform's; a list so that it can be shown in a grid.
	/// </summary>
	[Serializable]
	public class UnitUpgrades : List<UnitLicensing>
	{
	}
}
