namespace Ralsanex.OptionsManager
{
    /// <summary>
    /// Ids of the EEPROM sections of the native platform library.
    /// </summary>
    internal enum EEpromId
    {
        /// <summary>The section holding the software option bits (SoftwareOptionEepromSection).</summary>
        pft_EepromSection_SOFTWARE_OPTIONS = 0x3003,
    }
}
