namespace Ralsanex.MiniToolbox
{
    /// <summary>
    /// Manufacturer codes of the identification EEPROM section (as ProgramsPage reads them: 1 is Norrazo).
    /// </summary>
    public enum FoundryCodes
    {
        Dorlerex = 0,
        Norrazo = 1
    }
}
