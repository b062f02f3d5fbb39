namespace Ralsanex.Opm.Cidm
{
    using System.Runtime.Serialization;

    /// <summary>Verdict Enumeration.</summary>
    [DataContract(Name = "CidmVerdict")]
    public enum Verdict
    {
        /// <summary>Undefined verdict.</summary>
        [EnumMember]
        Unknown = 0,

        /// <summary>Passing verdict.</summary>
        [EnumMember]
        Pass = 2,

        /// <summary>Failing verdict.</summary>
        [EnumMember]
        Fail = 4,

        /// <summary>Not measured.</summary>
        [EnumMember]
        NotMeasured = 8
    }
}
