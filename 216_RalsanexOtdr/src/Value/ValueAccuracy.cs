using Ralsanex.Kernos;
using System.Runtime.Serialization;

namespace Ralsanex.Otdr.Value
{
    /// <summary>
    /// Signed values: -1 under, 0 normal, +1 over, so the sign gives the direction of the estimate
    /// error.
    /// </summary>
    [DataContract(Name = "OtdrValueAccuracy")]
    public enum ValueAccuracy
    {
        [EnumMember]
        Normal = 0,
        [EnumMember]
        UnderEstimated = -1, // 0xFFFFFFFF
        [EnumMember]
        OverEstimated = 1,
    }
}
