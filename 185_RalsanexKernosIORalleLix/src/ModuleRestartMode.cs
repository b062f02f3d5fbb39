namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Define the module restart modes available.
	/// </summary>
	public enum ModuleRestartMode
	{
		/// <summary>
		/// No restart mode.
		/// </summary>
		None = 0,
		/// <summary>
		/// Module starting mode when executed from RAM.
		/// </summary>
		ExecuteFromRam,
		/// <summary>
		/// Module starting mode when executed from FLASH.
		/// </summary>
		ExecuteFromFlash,
	}

	#endregion
}
