/*
 * Data contract that identifies a fiber: its id, the connector id, a location and a second
 * location with the direction between them, and a type as text. Every member is optional, so an
 * empty object is valid input and each member then stays null or at its zero value.
 */
using System;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    [Serializable]
    [DataContract(Name = "FiberInformation")]
    public class FiberInformation
    {
        [DataMember(IsRequired = false)]
        public string Id { get; set; }

        [DataMember(IsRequired = false)]
        public string ConnectorId { get; set; }

        [DataMember(IsRequired = false)]
        public string Location { get; set; }

        [DataMember(IsRequired = false)]
        public string LocationB { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.LocationsDirection LocationsDirection { get; set; }

        [DataMember(IsRequired = false)]
        public string Type { get; set; }
    }
}
