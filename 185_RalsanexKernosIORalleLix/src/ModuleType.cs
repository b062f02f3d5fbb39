namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Specify the RalleLix type of a module.
	/// </summary>
	public enum ModuleType
	{
		/// <summary>
		/// Unknown module type.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Card module type.
		/// </summary>
		Card,
		/// <summary>
		/// Unit module type.
		/// </summary>
		Unit,
		/// <summary>
		/// Card legacy module type.
		/// </summary>
		Legacy,
		/// <summary>
		/// Standard RalleLix command set (IEEE-488.2 based module).
		/// </summary>
		Standard
	}
	#endregion
}
