using System;
using System.Collections.ObjectModel;

namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// The modules found on the bus.
	/// </summary>
	[Serializable]
	public class ModuleEntryCollection : Collection<ModuleEntry>
	{
	}
}
