namespace Ralsanex.Kernos.IO.RalleLix
{
	#region Public Enumerations

	/// <summary>
	/// Possible sides of expansion eeprom
	/// </summary>
	public enum ExpansionEepromSide
	{
		/// <summary>
		/// No expansion eeprom
		/// </summary>
		None,

		/// <summary>
		/// Lower expansion eeprom (address unsigned 12 bit value starting at 0x0FFF)
		/// </summary>
		Lower,

		/// <summary>
		/// Upper expansion eeprom (address unsigned 12 bit value starting at 0x1FFF)
		/// </summary>
		Upper
	}

	#endregion
}
