/*
 * Declares data-contract enums for a verdict, a measurement type, an HRD status, an averaged mode
 * and a location direction. Each contract name differs from its C# name, so serialized data
 * depends on the contract names rather than the type names.
 */
namespace Ralsanex.Olm.Cidm
{
    using System.Runtime.Serialization;

    [DataContract(Name = "CidmVerdict")]
    public enum Verdict
    {
        [EnumMember]
        Unknown = 0x00,
        [EnumMember]
        Pass = 0x02,
        [EnumMember]
        Fail = 0x04,
    };

    [DataContract(Name = "CidmiOlmMeasurementType")]
	public enum iOlmMeasurementType
	{
        [EnumMember]
		Normal = 0,
        /// <summary>
        /// CWDM and DWDM take the implicit values 1 and 2 after Normal.
        /// </summary>
        [EnumMember]
		CWDM,
        [EnumMember]
		DWDM
	};

    [DataContract(Name = "CidmiOlmHrdStatus")]
	public enum iOlmHrdStatus
	{	
        [EnumMember]
		Temporary = 0,
        [EnumMember]
		Permanent
	};

    [DataContract(Name = "CidmOlxAveragedMode")]
	public enum OlxAveragedMode
	{
        [EnumMember]
		FiberRanger = 0,
        [EnumMember]
		FaultFinder = 1,
        [EnumMember]
		LinkMapper  = 2
	};

    [DataContract(Name = "CidmLocationDirection")]
    public enum LocationDirection
    {
        [EnumMember]
        Unknown = 0x0,
        [EnumMember]
        AB = 0x1,
        [EnumMember]
        BA = 0x2,
        /// <summary>
        /// Bidir's value 0x3 equals AB | BA numerically, though the enum is not marked Flags.
        /// </summary>
        [EnumMember]
        Bidir = 0x3,
        [EnumMember]
        Downstream = 0x4,
        [EnumMember]
        Upstream = 0x5,
        // The ends the OFM model (171) names a measurement's direction after.
        [EnumMember]
        LocationA = 0x6,
        [EnumMember]
        LocationB = 0x7,
    };
}
