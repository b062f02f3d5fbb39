/*
 * Serializable PON standard codes, exported under the data-contract name OtdrPonStandard, with
 * explicit values counting up from zero.
 */
using System.Runtime.Serialization;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerValue
{
    [DataContract(Name = "OtdrPonStandard")]
    public enum PonStandard
    {
        /// <summary>
        /// None (0) and Unknown (1) are separate codes, so a missing standard and an unrecognized
        /// one stay apart.
        /// </summary>
        [EnumMember]
        None = 0x00000000, 
        [EnumMember]
        Unknown = 0x00000001,
        [EnumMember]
        GPON = 0x00000002,
        [EnumMember]
        XGS_PON = 0x00000003,
        [EnumMember]
        RF_VIDEO = 0x00000004,
        // The directions of a PON power check in the OLM model (207).
        [EnumMember]
        Downstream = 0x00000005,
        [EnumMember]
        Bidirectional = 0x00000006,
    }
}
