using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Enumeration of different fiber types.
    /// </summary>
    [System.FlagsAttribute]
    [SuppressMessage("Microsoft.Usage", "CA2217:DoNotMarkEnumsWithFlags")]
    [DataContract(Name = "OtdrFiberTypes")]
    public enum FiberTypes
    {
        /// <summary>
        /// No specification
        /// </summary>
        [EnumMember] None = 0,
        /// <summary>
        /// OM-1 (62.5/125 µm multimode).
        /// </summary>
        [EnumMember] OM1 = 1,
        /// <summary>
        /// OM-2 (50/125 µm multimode).
        /// </summary>
        [EnumMember] OM2 = 2,
        /// <summary>
        /// OM-3 (50/125 µm multimode, laser optimized).
        /// </summary>
        [EnumMember] OM3 = 4,
        /// <summary>
        /// OM-4 (50/125 µm multimode, laser optimized).
        /// </summary>
        [EnumMember] OM4 = 8,
        /// <summary>
        /// OS-1 (ITU-T G.652 standard singlemode).
        /// </summary>
        [EnumMember] OS1 = 16,
        /// <summary>
        /// OS-2 (ITU-T G.654 low loss singlemode).
        /// </summary>
        [EnumMember] OS2 = 32,
        /// <summary>
        /// Unspecified
        /// </summary>
        [EnumMember] Unspecified = 64,
        /// <summary>
        /// Complete multimode family (OM1, OM2, OM3 and OM4).
        /// </summary>
        [EnumMember] MultiMode = OM1 | OM2 | OM3 | OM4,
        /// <summary>
        /// Complete singlemode family (OS1 and OS2).
        /// </summary>
        [EnumMember] SingleMode = OS1 | OS2,
    }
}
