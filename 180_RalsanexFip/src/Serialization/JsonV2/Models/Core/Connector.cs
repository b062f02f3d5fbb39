/*
 * Data contract for one connector. Connector type, polishing and fiber type are required. Endface,
 * row layouts, key orientation, subtype, interface type and fiber length are optional, and when
 * they are absent they keep their zero or null defaults.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Ralsanex.Fip.Serialization.JsonV2.Models.Core
{
    [Serializable]
    [DataContract(Name = "Connector")]
    public class Connector
    {
        [DataMember(IsRequired = false)]
        public Enums.Endface Endface { get; set; }

        [DataMember(IsRequired = false)]
        public string[] RowLayouts { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.KeyOrientation KeyOrientation { get; set; }

        [DataMember(IsRequired = true)]
        public Enums.ConnectorType ConnectorType { get; set; }

        [DataMember(IsRequired = false)]
        public Enums.ConnectorSubType ConnectorSubType { get; set; }

        [DataMember(IsRequired = true)]
        public Enums.Polishing Polishing { get; set; }

        /// <summary>
        /// Connector is also the enum's zero value, so a connector that never sets InterfaceType
        /// already holds it, whether or not a serializer reads this attribute.
        /// </summary>
        [DataMember(IsRequired = false)]
        [DefaultValue(Enums.InterfaceType.Connector)]
        public Enums.InterfaceType InterfaceType { get; set; }

        [DataMember(IsRequired = true)]
        public Enums.FiberType FiberType { get; set; }

        [DataMember(IsRequired = false)]
        public FiberLengthInfo FiberLength { get; set; }
    }
}
