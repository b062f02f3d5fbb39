using System.Runtime.Serialization;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Kind of an OTDR event. Stored as its int value in the native and COM formats, so members keep
    /// their numbers.
    /// </summary>
    [DataContract(Name = "OtdrEventType")]
    public enum EventType
    {
        [EnumMember] Unknown = 0,
        [EnumMember] Event = 1,
        [EnumMember] Reflection = 2,
        [EnumMember] PositiveSplice = 3,
        [EnumMember] NegativeSplice = 4,
        [EnumMember] Splice = 5,
        [EnumMember] Connector = 6,
        [EnumMember] EndOfAnalysis = 7,
        [EnumMember] ContinuousFiber = 8,
        [EnumMember] Fuse = 9,
        [EnumMember] CleanSplice = 10,
        [EnumMember] MechanicalSplice = 11,
        [EnumMember] ReflectiveConnector = 12,
        [EnumMember] ReflectiveConnectorEndOLT = 13,
        [EnumMember] CommentsEvent = 14,
        [EnumMember] DeadZoneEvent = 15,
        // The internal reference reflection of the OTDR module (115).
        [EnumMember] ReflectiveEvent = 16,
        // The reflection at the end of the fiber (068's fiber check, 042's graph).
        [EnumMember] EndOfFiber = 17,
        End = EndOfFiber,
        // Names the OTDR bidirectional analyser (042) reads: reflective, non-reflective (loss) and positive (gain)
        // events, fusion and mechanical splices, the fiber sections it inserts (a launch fiber section has its own code).
        Reflective = Reflection, ReflectiveFault = Reflection, NonReflective = NegativeSplice, NonReflectiveFault = NegativeSplice,
        Gain = PositiveSplice, Gainer = PositiveSplice, PositiveFault = PositiveSplice, FusionSpliceLoss = Fuse,
        MechanicalSpliceLoss = MechanicalSplice, FiberSection = ContinuousFiber, LaunchFiberSection = 18,
        // Names the OLM model (207) reads.
        NonreflectiveEvent = NegativeSplice, NegativeEvent = PositiveSplice, EndOfFiberEvent = EndOfFiber, UnknownEvent = Unknown,
        // Names the OTDR linear view (240) reads.
        PositiveEvent = PositiveSplice, Continuous = ContinuousFiber
    }
}
