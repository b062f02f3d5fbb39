/*
 * Plain data holder for a discovered host: its name, addresses and advertised services.
 */
using System.Collections.Generic;

namespace Com.Dorlerex.Zeroconf
{
    public class Host
    {
        public string Name { get; set; }

        public List<string> IpAddresses { get; set; }

        public List<Service> Services { get; set; }
    }
}
