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
        PositiveEvent = PositiveSplice, Continuous = ContinuousFiber,
        // Names the OLM analysis (208) reads and sets: losses (Cons) and faults, reflections, fiber ends and starts; the kinds it alone tells apart have codes of their own.
        Loss = NegativeSplice, Reflexion = Reflection, FiberEnd = EndOfFiber, NormalSplice = NegativeSplice,
        ValidLost = NegativeSplice, Output = 100, Not_Reflective = NegativeSplice,
        ReflectionAndLoss = ReflectiveConnector, ValidGain = PositiveSplice, Mechanical = MechanicalSplice,
        NoFiber = 101, ReflectiveFailure = 102, ReflectiveThreshold = 103, Cons = NegativeSplice,
        NoFiberWithReflectionPulse = 104, NonReflectiveFailure = 105, NormalEvent = Event, Peak = Reflection,
        Saturation = 106, Type3 = 107, EofRefl = EndOfFiber, Fault = 108, FiberStart = 109, Last = 110,
        NoReflectiveLoss = NegativeSplice, NonreflectiveSplice = NegativeSplice,
        ReflectiveLoss = ReflectiveConnector, Unclassified = Unknown, CleavedCouple = CleanSplice,
        DeterminationTooCloseToNext = 111, EchoInjection = 112, EmptyFiber = 113, Fresnel = Reflection,
        Fusion = Fuse, FusionSplice = Fuse, Ignored = 114, IntersectionEvent = 115, Launch = 116,
        LinkEnd = EndOfFiber, Macrobend = NegativeSplice, NewReference = 117, None = Unknown,
        OpticalReturnLoss = 118, Out_of_Range = 119, Out_of_Range_MAX = 120, PreAmpAttenuatedEvent = 121,
        ReflectivePhysicalEvent = Reflection, SignificantReflective = Reflection, SpanEnd = EndOfAnalysis,
        UnknownEventType = Unknown,
        // An event merged from several (the link view data, 169), with a code of its own.
        Merged = 122,
        // The kinds of fiber end the OTDR catalog (142) does not count a receive span back from: an event the light passes
        // through, and the end of the acquired data.
        PassThrough = 123,
        EndOfData = 124,
        // The event kinds the OTDR plug-in's event grid (152) tells apart in a bidirectional selection: an event of the B to A
        // trace, and one that is normal from A to B but reflective from B to A.
        BToA = 125, BToANormalToReflective = 126,
        // Names the MXP OTDR export (205) reads: a fiber section and a gain.
        Fiber = ContinuousFiber, Positive = PositiveSplice,
    }
}
