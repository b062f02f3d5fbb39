namespace Ralsanex.Kernos.IO.RalleLix
{
	/// <summary>
	/// Kind of address given to the <see cref="Address"/> constructor that names the bus.
	/// </summary>
	public enum AddressType
	{
		/// <summary>
		/// A module on the RalleLix bus.
		/// </summary>
		RalleLix
	}
}
