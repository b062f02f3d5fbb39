namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Error enumeration of Dorlerex Pci.
	/// </summary>
	public enum SelririaPciError
	{
		/// <summary>
		/// No error.
		/// </summary>
		NoError						=0,
		/// <summary>
		/// Invalid parameter.
		/// </summary>
		InvalidParameter			= 1000,
		/// <summary>
		/// Invalid pointer.
		/// </summary>
		InvalidPointer				= 1020,
		/// <summary>
		/// Invalid buffer size.
		/// </summary>
		InvalidBufferSize			= 1040,
		/// <summary>
		/// Invalid Handle.
		/// </summary>
		InvalidHandle				= 1060,


		/// <summary>
		/// Unable to allocate memory.
		/// </summary>
		UnableAllocateMemory		= 2000,
		/// <summary>
		/// Unable to map pointer.
		/// </summary>
		UnableMapPtr				= 2020,


		/// <summary>
		/// Unimplemented call.
		/// </summary>
		CallNotImplemented			= 3020,
		/// <summary>
		/// Not initialized.
		/// </summary>
		NotInitialized				= 3040,
		/// <summary>
		/// Already initialized.
		/// </summary>
		AlreadyInitialized			= 3060,
		/// <summary>
		/// Unexpected error.
		/// </summary>
		Unexpected					= 3080,
		/// <summary>
		/// A timout has occured.
		/// </summary>
		Timeout						= 3100,

		/// <summary>
		/// An Dorlerex error has occured.
		/// </summary>
		CallApiError				= 4000,

		/// <summary>
		/// Invalid card error.
		/// </summary>
		BadSlotNumber				= 10000,
		/// <summary>
		/// Invalid checksum.
		/// </summary>
		InvalidChecksum				= 10020,
		/// <summary>
		/// No data.
		/// </summary>
		NoDataInCircularBuffer		= 10040,
		/// <summary>
		/// Data overflow.
		/// </summary>
		DataOverflow				= 10060,
		/// <summary>
		/// Interrupt not initialized.
		/// </summary>
		InterruptNotInitialized		= 10080,
		/// <summary>
		/// The numeric power is off.
		/// </summary>
		NumericPowerIsOff			= 10100,
		/// <summary>
		/// Invalid card number.
		/// </summary>
		BadCardNumber				= 10120,
		/// <summary>
		/// Invalid offset module.
		/// </summary>
		OutOffsetRange				= 10140,
		/// <summary>
		/// An error has occured while setting the status byte
		/// </summary>
		TimeoutMask					= 11000,
		/// <summary>
		/// A timeout has occured while waiting for a command
		/// </summary>
		TimeoutReceiveCommand		= 11020,
		
		/// <summary>
		/// Other after-market exceptions.
		/// </summary>
		LaunchAppException			= unchecked((int)0xe0000001)

	}

	#endregion
}
