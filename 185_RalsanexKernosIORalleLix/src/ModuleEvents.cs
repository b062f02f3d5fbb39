using System;

namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Possible event that can be raised by the Dorlerex Module
	/// </summary>
	[Flags]
	public enum ModuleEvents : byte
	{
		/// <summary>
		/// No events
		/// </summary>
		None = 0,

		/// <summary>
		/// At least one bit in the OSB (SCPI Operation Status Register) is true
		/// </summary>
		OperationSummary = 0x80,

		/// <summary>
		/// At least one of the software watchdogs has been triggered
		/// </summary>
		Watchdog		 = 0x40,

		/// <summary>
		/// At least one bit in the ESB (SCPI Event Status Register) is true
		/// </summary>
		EventSummary	 = 0x20,

		/// <summary>
		/// A message is available in the FIFO_OUT
		/// </summary>
		MessageAvailable = 0x10,

		/// <summary>
		/// At least one bit in the QSB (SCPI Questionable Status Register) is true
		/// </summary>
		QuestionableSummary = 0x08,

		/// <summary>
		/// An error is available in the MbxErrOut
		/// </summary>
		ErrorAvailable   = 0x04,

		/// <summary>
		/// Data is available in the DataOut
		/// </summary>
		DataAvailable    = 0x02,

		/// <summary>
		/// Command is available in MbxMsgIn
		/// </summary>
		MessageInReady   = 0x01
	}

	#endregion
}
