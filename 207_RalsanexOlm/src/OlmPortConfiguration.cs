using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Configuration options for the changing the port on the Multi-Cable OLM.
    /// </summary>
    [Serializable]
    [DataContract(Name = "OlmPortConfiguration")]
    public class OlmPortConfiguration
    {
        /// <summary>
        /// Constructor creates the lists of ActivePorts and CompletedPorts
        /// </summary>
        public OlmPortConfiguration()
        {
            // Both lists start empty, so a new configuration never exposes null lists.
            ActivePorts = new List<int>();
            CompletedPorts = new List<int>();
        }

        /// <summary>
        /// The maximum number of ports that can be configured based on port
        /// type discovery
        /// </summary>
        [DataMember(IsRequired = false)]
        public int NumberOfConfigurablePorts { get; set; }

        /// <summary>
        /// List if port indices (1 based) that will be activated for at least
        /// one OLM during the link measurement. These are ports that could be 
        /// enabled or disabled. Ports that are always enabled or always 
        /// disabled are not included in this list.
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<int> ActivePorts { get; set; }

        /// <summary>
        /// List of port indices (1 based) which have been completed
        /// in a failed cable measurement
        /// </summary>
        [DataMember(IsRequired = false)]
        public List<int> CompletedPorts { get; set; }
    }
}
