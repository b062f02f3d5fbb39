/*
 * Binds a device's hardware description: identity, addresses, modules with their wavelengths,
 * network interfaces, firmware version and a tree of capability flags. Nested types mirror the
 * JSON layout. Lower-case members without attributes are matched by Newtonsoft's name matching,
 * which falls back to ignoring case.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Ralsanex.CalvaVel.App.Models
{
    public class HardwareInfo
    {
        [JsonProperty("apiVersion")]
        public string ApiVersion { get; set; }

        [JsonProperty("capabilities")]
        public Capabilities capabilities { get; set; }

        [JsonProperty("hostName")]
        public string HostName { get; set; }

        [JsonProperty("ipAddresses")]
        public List<string> IpAddresses { get; set; }

        [JsonProperty("modelName")]
        public string ModelName { get; set; }

        [JsonProperty("modules")]
        public List<Module> Modules { get; set; }

        [JsonProperty("networkInterfaces")]
        public List<NetworkInterface> NetworkInterfaces { get; set; }

        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("testCoordinatorVersion")]
        public string TestCoordinatorVersion { get; set; }

        [JsonProperty("versions")]
        public Versions versions { get; set; }

        /// <summary>
        /// Groups ad-hoc test capabilities; a null member shows that capability object was absent
        /// from the JSON.
        /// </summary>
        public class Adhoc
        {
            public Iolm iolm { get; set; }

            public Otdr otdr { get; set; }
        }

        /// <summary>
        /// Each capability is an object whose presence in the JSON gives a non-null property; most
        /// carry no fields.
        /// </summary>
        public class Capabilities
        {
            public Adhoc adhoc { get; set; }

            public ControlOfRemoteSwitch controlOfRemoteSwitch { get; set; }

            public Credentials credentials { get; set; }

            public Logging logging { get; set; }

            public Pon pon { get; set; }

            public RecoverBaseline recoverBaseline { get; set; }

            public SecuredExchange securedExchange { get; set; }

            public SoftwareUpgrade softwareUpgrade { get; set; }
        }

        /// <summary>
        /// Has no members, so any content under this key is dropped, and only its presence is kept.
        /// </summary>
        public class ControlOfRemoteSwitch
        {
        }

        /// <summary>
        /// Lists the credential type names the device reports.
        /// </summary>
        public class Credentials
        {
            public List<string> types { get; set; }
        }

        public class Iolm
        {
        }

        public class Logging
        {
            public OnDemand onDemand { get; set; }

            public Reboot reboot { get; set; }
        }

        public class Module
        {
            /// <summary>
            /// Bound from a JSON key literally named __type.
            /// </summary>
            public string __type { get; set; }
            public string address { get; set; }
            public int id { get; set; }
            public string modelName { get; set; }
            public string name { get; set; }
            public string serialNumber { get; set; }
            public int slotNumber { get; set; }
            /// <summary>
            /// Wavelengths this module offers, each with a display name and a numeric value.
            /// </summary>
            public List<Wavelength> wavelengths { get; set; }
        }

        public class NetworkInterface
        {
            /// <summary>
            /// Typed object, so any JSON shape binds here without conversion.
            /// </summary>
            public object DnsAddresses { get; set; }

            public object GatewayAddresses { get; set; }

            public List<string> IpAddresses { get; set; }

            public string Name { get; set; }

            public string OperationalStatus { get; set; }

            public string PhysicalAddress { get; set; }

            public object SubnetMasks { get; set; }
        }

        public class OnDemand
        {
        }

        public class Otdr
        {

        }

        public class Pon
        {

        }

        public class Reboot
        {

        }

        public class RecoverBaseline
        {

        }

        public class SecuredExchange
        {
            /// <summary>
            /// The device's public key as a string, taken unchanged from the JSON.
            /// </summary>
            public string publicKey { get; set; }
        }

        public class SoftwareUpgrade
        {

        }

        public class Versions
        {
            public string firmwareVersion { get; set; }
        }
        
        public class Wavelength
        {
            [JsonProperty("displayName")]
            public string DisplayName { get; set; }

            /// <summary>
            /// The JSON name is capitalized while the property is not; Newtonsoft maps between them
            /// through the attribute.
            /// </summary>
            [JsonProperty("Nominal")]
            public string nominal { get; set; }

            [JsonProperty("value")]
            public double Value { get; set; }

            /// <summary>
            /// No attribute, so this flag is read and written under its own name.
            /// </summary>
            public bool IsSelected { get; set; }

        }
    }

}
