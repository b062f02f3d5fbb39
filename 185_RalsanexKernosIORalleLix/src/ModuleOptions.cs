using System;

namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Define the module options available.
	/// </summary>
	[Flags]
	public enum ModuleOptions
	{
		/// <summary>
		/// RalleLix module has no options.
		/// </summary>
		None					= 0,
		/// <summary>
		/// RalleLix module supports HighSpeed.
		/// </summary>
		HighSpeed				= 0x0001,
		/// <summary>
		/// RalleLix module supports Expansion EEPROMs.
		/// </summary>
		ExpansionEeproms        = 0x0002
	}

	#endregion
}
