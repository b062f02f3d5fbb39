using System;
using System.Xml.Serialization;

using Otdr = Ralsanex.Otdr;
using OtdrValue = Ralsanex.Otdr.Value;
using Kernos = Ralsanex.Kernos;
using Ralsanex.Serialization;
using Ralsanex.Olm.Product;
using System.Runtime.Serialization;

namespace Ralsanex.Olm
{
    /// <summary>
    /// Flag values can be combined with bitwise OR. Unknown is zero and is not a flag, while None
    /// has its own bit, so "no permission" can be told apart from "not set".
    /// </summary>
    [Flags]
    public enum ConfigAllowedPermissionStatus
    {
        Unknown = 0,
        None = 0x01,
        ThresholdsEditing = 0x02,
        Duplicating = 0x04,
        Exporting = 0x08,
        Deleting = 0x10,
        Splitters = 0x20,
        LinkDefinitionEditing= 0x40,
        IdentifiersEditing= 0x80,
        CustomElementsEditing = 0x0100,
    }


    /// <summary>
    /// Defines the current status of an HRD.
    /// </summary>
    [DataContract(Name = "OlmHrdStatus")]
    public enum HrdStatus
    {
        /// <summary>
        /// Indicates that the specified HRD is unknown.
        /// </summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>
        /// Indicates that the specified HRD is new.
        /// </summary>
        [EnumMember]
        New,

        /// <summary>
        /// Indicates that the specified HRD is active.
        /// </summary>
        [EnumMember]
        Active,

        /// <summary>
        /// Indicates that the specified HRD is inactive.
        /// </summary>
        [EnumMember]
        Inactive,

        /// <summary>
        /// Indicates that the specified HRD has been removed.
        /// </summary>
        [EnumMember]
        Removed,

        /// <summary>
        /// Indicates that the specified HRD has been detected.
        /// </summary>
        [EnumMember]
        Detect,
        // The states the OLM analysis (208) alone uses.
        Echo = 100, HardwareMatched = 101, Marker = 102, MultipleDetected = 103, NotValidated = 104,
        // An HRD kept with the route (persistent) or only for an ad hoc measurement (volatile), as the CalvaVel app (206) reads them.
        Persistent = 105, Volatile = 106,
    }

}
