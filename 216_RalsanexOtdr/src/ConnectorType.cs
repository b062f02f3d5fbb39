namespace Ralsanex.Otdr
{
    /// <summary>
    /// Output connector of an OTDR laser as the module EEPROM (ModuleManifest) gives it.
    /// </summary>
    public enum ConnectorType
    {
        None = 0,
        FC = 1,
        SC = 2,
        PC = 3
    }
}
