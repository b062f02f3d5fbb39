using System;

namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Describe the RalleLix Status register bits
	/// </summary>
	[Flags]
	public enum StatusRegisterBits : byte
	{
		/// <summary>
		/// Acknowledge bit.
		/// </summary>
		Acknowledge			= 0x80,
		/// <summary>
		/// Processing bit.
		/// </summary>
		Processing			= 0x40,
		/// <summary>
		/// ParameterError bit
		/// </summary>
		ParameterError		= 0x20,
		/// <summary>
		/// User 1 bit.
		/// </summary>
		User1				= 0x10,
		/// <summary>
		/// User 2 bit.
		/// </summary>
		User2				= 0x08,
		/// <summary>
		/// User 3 bit.
		/// </summary>
		User3				= 0x04,
		/// <summary>
		/// Fifo In bit
		/// </summary>
		FifoIn				= 0x02,
		/// <summary>
		/// Fifo Out bit
		/// </summary>
		FifoOut				= 0x01,
		/// <summary>
		/// No status
		/// </summary>
		None				= 0x00
	}
	#endregion
}
