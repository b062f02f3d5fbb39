namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Specify the RalleLix port offset
	/// </summary>
	public enum PortOffset
	{
		/// <summary>
		/// Reset register.
		/// </summary>
		Reset		= 0x00,
		/// <summary>
		/// Interrupt register.
		/// </summary>
		Interrupt = 0x1,
		/// <summary>
		/// Status register.
		/// </summary>
		Status		= 0x02,
		/// <summary>
		/// Eeeprom register.
		/// </summary>
		Eeprom	    = 0x03,
		/// <summary>
		/// Fifo register.
		/// </summary>
		Fifo		= 0x04,
		/// <summary>
		/// Custom register.
		/// </summary>
		Custom		= 0x05,
		/// <summary>
		/// DataFifo register, only available in FCom modules.
		/// </summary>
		DataFifo	= 0x06,
		/// <summary>
		/// BusCommand register.
		/// </summary>
		BusCommand	= 0x07,
		/// <summary>
		/// BusCommandData register.
		/// </summary>
		BusCommandData = 0x08
	}

	#endregion
}
