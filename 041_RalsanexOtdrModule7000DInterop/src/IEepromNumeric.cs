namespace Ralsanex.Otdr.Module7000D.Interop
{
    /// <summary>
    /// The numeric section of the calibration EEPROM.
    /// The module's type library is not in the tree: only the members this assembly and its
    /// callers use are declared.
    /// </summary>
    public interface IEepromNumeric
    {
    }
}
