namespace Ralsanex.Opm.Devices.Connection
{
    /// <summary>Published when a connection to a device starts.</summary>
    public class DeviceConnectionStarted
    {
        public IOpmDevice Device { get; set; }
    }

    /// <summary>Published when a connection attempt ends, whether it succeeded or not.</summary>
    public class DeviceConnectionCompleted
    {
        public IOpmDevice Device { get; set; }
    }

    /// <summary>Published when the session of a connected device is open.</summary>
    public class DeviceSessionOpened
    {
        public IDeviceSession Session { get; set; }
    }

    /// <summary>Published when the current session is closed.</summary>
    public class DeviceSessionClosed
    {
        public IDeviceSession Session { get; set; }
    }
}
