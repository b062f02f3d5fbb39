namespace LicenseInstrument.FTB500
{
    /// <summary>
    /// Identifies the device this tool runs on.
    /// </summary>
    public interface IDeviceIdentification
    {
        /// <summary>
        /// Device type name (MaintenanceContractManagerConstants.Device*).
        /// </summary>
        string GetCurrentDeviceType();
    }
}
