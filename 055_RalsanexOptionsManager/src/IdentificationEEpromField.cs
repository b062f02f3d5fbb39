namespace Ralsanex.OptionsManager
{
    /// <summary>
    /// Byte offsets of fields in the identification EEPROM image (IdentificationEeprom.GetBytes()).
    /// </summary>
    internal enum IdentificationEEpromField
    {
        /// <summary>First of the eight software option bytes (bytes 47 to 54), option n at bit n % 8 of byte n / 8.</summary>
        OptionsField = 47,
    }
}
