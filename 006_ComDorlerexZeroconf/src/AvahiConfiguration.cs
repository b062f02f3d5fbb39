/*
 * Renders services as an Avahi service-group XML string. The group name is "%h" with wildcard
 * replacement on, which Avahi fills with the host name; each service becomes a service element
 * with its type, port and one txt-record per entry from GetTextRecords.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Com.Dorlerex.Zeroconf
{
    public class AvahiConfiguration
    {
        public static string Build(IEnumerable<Service> services)
        {
            XElement servicesElement = new XElement("service-group",
                new XElement("name", new XAttribute("replace-wildcards", "yes"), "%h"));

            foreach (var service in services)
            {
                XElement serviceElement = new XElement("service",
                    new XElement("type", service.ServiceType),
                    new XElement("port", service.Port));

                foreach (string txtRec in service.GetTextRecords())
                    serviceElement.Add(new XElement("txt-record", txtRec));

                servicesElement.Add(serviceElement);
            }

            return servicesElement.ToString();
        }
    }
}
