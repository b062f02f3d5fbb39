/*
 * Binds a device registration record from JSON: identifiers, model and serial data, heartbeat
 * time, host and version strings, plus a capabilities object and a firmware version wrapper. The
 * nested classes give structure to parts of that record; those with no members bind only as empty
 * objects.
 */
using Newtonsoft.Json;

namespace Ralsanex.CalvaVel.App.Models;
public class OpticalDeviceRegistrationData
{
    [JsonProperty("id")]
    public int Id { get; set; }

    [JsonProperty("registrationKey")]
    public string? RegistrationKey { get; set; }

    [JsonProperty("rtuIdOnTopology")]
    public int RtuIdOnTopology { get; set; }

    [JsonProperty("model")]
    public string? Model { get; set; }

    [JsonProperty("rtuType")]
    public string? RtuType { get; set; }

    [JsonProperty("serialNumber")]
    public string? SerialNumber { get; set; }

    [JsonProperty("hardwareInfo")]
    public string? HardwareInfo { get; set; }

    /// <summary>
    /// Raw integer from the lastHeartBeatOn key, kept without conversion; it is 0 when the key is
    /// absent.
    /// </summary>
    [JsonProperty("lastHeartBeatOn")]
    public long LastHeartBeatOn { get; set; }

    [JsonProperty("hostName")]
    public string? HostName { get; set; }

    [JsonProperty("testCoordinatorVersion")]
    public string? TestCoordinatorVersion { get; set; }

    [JsonProperty("apiVersion")]
    public string? ApiVersion { get; set; }

    [JsonProperty("cerIdentity")]
    public string? CerIdentity { get; set; }

    /// <summary>
    /// Typed with the Capabilities class nested in HardwareInfo, which is a separate type from the
    /// HardwareInfo string property above.
    /// </summary>
    [JsonProperty("capabilities")]
    public HardwareInfo.Capabilities? capabilities { get; set; }

    [JsonProperty("versions")]
    public Versions? versions { get; set; }

    public class Adhoc
    {
        public Otdr? otdr { get; set; }
        public Iolm? iolm { get; set; }
    }
    public class ControlOfRemoteSwitch { }
    public class Credentials
    {
        public List<string>? types { get; set; }
    }
    public class Iolm { }
    public class Logging
    {
        public OnDemand? onDemand { get; set; }
        public Reboot? reboot { get; set; }
    }
    public class OnDemand { }
    public class Otdr { }
    public class Reboot { }
    public class RecoverBaseline { }
    public class SecuredExchange
    {
        public string? publicKey { get; set; }
    }
    public class SoftwareUpgrade { }
    /// <summary>
    /// Wraps the single firmwareVersion string found under the versions key.
    /// </summary>
    public class Versions
    {
        public string? firmwareVersion { get; set; }
    }
}
