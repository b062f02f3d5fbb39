using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Access right.
    /// </summary>
    /// <remarks>Set trace permission.</remarks>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [FlagsAttribute]
    [DataContract(Name = "OtdrTracePermission")]
    public enum TracePermission
    {
        /// <summary>
        /// No permission
        /// </summary>
        [EnumMember]
        None = 0x00,

        /// <summary>
        /// Analyse.
        /// </summary>
        [EnumMember]
        Analyse = 0x01,

        /// <summary>
        /// Modify event table.
        /// </summary>
        [EnumMember]
        EditEventTable = 0x02,

        /// <summary>
        /// Delete event.
        /// </summary>
        [EnumMember]
        DeleteEvent = 0x04,

        /// <summary>
        /// Modify Ior.
        /// </summary>
        [EnumMember]
        EditIor = 0x08,

        /// <summary>
        /// Modify RBS.
        /// </summary>
        [EnumMember]
        EditRbs = 0x10,

        /// <summary>
        /// Modify Spans.
        /// </summary>
        [EnumMember]
        EditSpans = 0x20,

        /// <summary>
        /// All.
        /// </summary>
        [EnumMember]
        All = -1
    }
}
