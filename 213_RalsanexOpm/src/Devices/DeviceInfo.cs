namespace Ralsanex.Opm.Devices
{
    /// <summary>
    /// What is kept of a device to find it again: its BLE id, name and type.
    /// </summary>
    public class DeviceInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public DeviceType DeviceType { get; set; }
    }
}
