namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Delegates

	/// <summary>
	/// Declaration of an event that will be raised when a module generates an interrupt.
	/// </summary>
	public delegate void ModuleInterrupt(byte status);
	#endregion
}
