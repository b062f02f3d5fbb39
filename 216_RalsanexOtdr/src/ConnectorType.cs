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
        PC = 3,
        // The polish of the connector (angled APC or flat UPC, with the connector kind), as the
        // iOLM catalog (139) and the OTDR self-test name it.
        APC = 4,
        SC_APC = 5,
        EUR_SC_APC = 6,
        UPC = 7,
        BI_UPC = 8,
        RTD_UPC = 9,
        UCS_SC_UPC = 10
    }
}
