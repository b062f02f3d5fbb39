/*
 * Declares two serializable enums whose data-contract names carry a Cidm prefix, so the serialized
 * names differ from the type names.
 */
using System.Runtime.Serialization;
using Ralsanex.Kernos;
using Newtonsoft.Json;
using System.IO.Compression;

namespace Ralsanex.Otdr.Cidm
{
    [DataContract(Name= "CidmVerdict")]
    public enum Verdict
    {
        [EnumMember]
        Unknown = 0, // 0x00000000
        /// <summary>
        /// Pass is 2 and Fail is 4, so the values 1 and 3 name no member.
        /// </summary>
        [EnumMember]
        Pass = 2, // 0x00000002
        [EnumMember]
        Fail = 4, // 0x00000004
    }

    [DataContract(Name = "CidmLocationDirection")]
    public enum LocationDirection
    {
        [EnumMember]
        Unknown,
        [EnumMember]
        AB,
        [EnumMember]
        BA,
        [EnumMember]
        Bidir,
    }
}
