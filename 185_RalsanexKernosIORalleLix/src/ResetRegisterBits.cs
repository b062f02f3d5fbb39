using System;

namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Describe the RalleLix Reset register bits
	/// </summary>
	[Flags]
	public enum ResetRegisterBits : byte
	{
		/// <summary>
		/// Reset bit.
		/// </summary>
		Reset		 = 0x01,
		/// <summary>
		/// Power enable bit
		/// </summary>
		PowerEnable	 = 0x02
	}
	#endregion
}
