/*
 * Holds a client's enabled connector types, copied into a new list, and an initially empty list of
 * setup configurations that callers fill afterwards.
 */
using System.Collections.Generic;

namespace Ralsanex.Fip.Models.TestConfiguration
{
    public class ClientConfiguration
    {
        public List<SetupConfiguration> FactoryConfigurations { get; private set; }
        public List<ConnectorType> EnabledConnectors { get; private set; }

        public ClientConfiguration(IEnumerable<ConnectorType> enabledConnectors)
        {
            FactoryConfigurations = new List<SetupConfiguration>();
            EnabledConnectors = new List<ConnectorType>(enabledConnectors);
        }
    }
}
