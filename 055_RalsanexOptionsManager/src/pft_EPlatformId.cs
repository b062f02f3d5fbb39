namespace Ralsanex.Platform
{
    /// <summary>
    /// Platform ids of the native platform library, as the platform manifest (Detection.GetPlatform().Id)
    /// reports them.
    /// </summary>
    internal enum pft_EPlatformId
    {
        /// <summary>FTB-500 (card id 0x6003).</summary>
        pft_Id_FORMULA500_A = 0x6003,
        /// <summary>FTB-200v2 family (card id 0x6006), options in the backplane's identification EEPROM.</summary>
        pft_Id_HAYABUSA = 0x6006,
        /// <summary>FTB-1 (card id 0x6008), options in the platform EEPROM read through SMBus.</summary>
        pft_Id_JDForceMoa = 0x6008,
    }
}
