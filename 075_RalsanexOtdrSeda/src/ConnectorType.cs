namespace Ralsanex.Otdr.Seda
{
    /// <summary>
    ///     The connector of a CD/PMD module, stored in one byte of its identification EEPROM.
    /// </summary>
    public enum ConnectorType
    {
        Upc,
        Apc
    }
}
