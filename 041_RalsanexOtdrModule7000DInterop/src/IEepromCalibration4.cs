namespace Ralsanex.Otdr.Module7000D.Interop
{
    /// <summary>
    /// The calibration EEPROM of a 7000D module, as versions before IEepromCalibration5 describe it.
    /// The module's type library is not in the tree: only the members this assembly and its
    /// callers use are declared.
    /// </summary>
    public interface IEepromCalibration4
    {
    }
}
