using System.Linq;
using System.Net;
using System.Net.Sockets;
using Com.Dorlerex.Zeroconf;

namespace Ralsanex.FastReporter.Instrument.Model
{
    /// <summary>
    /// An instrument found on the network (or the local simulator entry): its name, first IPv4 address, and the port,
    /// model, serial number and service flags of the automation service it announces.
    /// </summary>
    internal sealed class AutomationHostWrapper
    {
        public AutomationHostWrapper(Host host)
        {
            Name = host.Name;
            IpV4 = host.IpAddresses?.FirstOrDefault(ip => IPAddress.TryParse(ip, out var address) && address.AddressFamily == AddressFamily.InterNetwork)
                   ?? host.IpAddresses?.FirstOrDefault();
            if (AutomationServiceWrapper.TryGetAutomationService(host, out var service))
            {
                Port = service.Port;
                Model = service.Model;
                SerialNumber = service.SerialNumber;
                Services = (service.DeviceInfo ? AutomationService.DeviceInfo : AutomationService.None)
                           | (service.Results ? AutomationService.Results : AutomationService.None)
                           | (service.Standards ? AutomationService.Standards : AutomationService.None)
                           | (service.Jobs ? AutomationService.Jobs : AutomationService.None)
                           | (service.Location ? AutomationService.Location : AutomationService.None)
                           | (service.FirmwareUpdate ? AutomationService.FirmwareUpdate : AutomationService.None)
                           | (service.DateTime ? AutomationService.DateTime : AutomationService.None)
                           | (service.Notification ? AutomationService.Notification : AutomationService.None)
                           | (service.RemoteControl ? AutomationService.RemoteControl : AutomationService.None);
            }
        }

        public string Name { get; }
        public string IpV4 { get; }
        public int Port { get; }
        public string Model { get; }
        public string SerialNumber { get; }
        public AutomationService Services { get; }

        public override string ToString() => Model + " (" + SerialNumber + ")";
    }
}
