namespace Ralsanex.Kernos.Licensing.Data

{
	/// <summary>
	/// The expiry date types defined in licensing.
	/// </summary>
	public enum ExpiryDateType : int
	{
		/// <summary>
		/// Unknown expiry date type.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Expiry will occur when the installation has reached the activation period from the installation date.
		/// </summary>
		Activation = 1,
		/// <summary>
		/// Expiry will occur when the installation has reached the maintenance contract period from the activation date.
		/// </summary>
		MaintenanceContract = 2,
		/// <summary>
		/// Expiry will occur when the downloaded installation has reached the release date.
		/// </summary>
		Upgrade = 3,
		/// <summary>
		/// Types that 078's main views show with their own text; no licence here sets them.
		/// </summary>
		None = 4,
		USE_DICTIONARY = 5,
		ActualDate = 6
	}

}
