namespace Ralsanex.Opm.Devices.Connection
{
    /// <summary>
    /// Holds the session of the connected device; null while no device is connected.
    /// </summary>
    public interface ISessionManager
    {
        IDeviceSession CurrentSession { get; }
        void Open(IDeviceSession session);
        IDeviceSession Close();
    }
}
