namespace Ralsanex.Platform.MCM.FTB500
{
    /// <summary>
    /// The ways ContractManagerView offers to renew the contract.
    /// </summary>
    public enum SettingsType
    {
        WebServices,
        UserGivenLocation,
        ManualEntry
    }
}
