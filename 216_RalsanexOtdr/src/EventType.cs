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
        // Kinds the OLM analysis (208) alone tells apart, with codes of their own.
        Output = 100,
        NoFiber = 101, ReflectiveFailure = 102, ReflectiveThreshold = 103,
        NoFiberWithReflectionPulse = 104, NonReflectiveFailure = 105,
        Saturation = 106, Type3 = 107, Fault = 108, FiberStart = 109, Last = 110,
        DeterminationTooCloseToNext = 111, EchoInjection = 112, EmptyFiber = 113,
        Ignored = 114, IntersectionEvent = 115, Launch = 116,
        NewReference = 117,
        OpticalReturnLoss = 118, Out_of_Range = 119, Out_of_Range_MAX = 120, PreAmpAttenuatedEvent = 121,
        // An event merged from several (the link view data, 169), with a code of its own.
        Merged = 122,
        // The kinds of fiber end the OTDR catalog (142) does not count a receive span back from: an event the light passes
        // through, and the end of the acquired data.
        PassThrough = 123,
        EndOfData = 124,
        // The event kinds the OTDR plug-in's event grid (152) tells apart in a bidirectional selection: an event of the B to A
        // trace, and one that is normal from A to B but reflective from B to A.
        BToA = 125, BToANormalToReflective = 126,
        // The non-reflective loss kind 208's trace layer checks for overlap on insertion (beside its reflective loss, the
        // detection's Reflection), which no detection of the tree sets.
        NoReflectiveLoss = 127,
        // The reflection kind 208's multi-pulse echo finder takes its strong events from, which no detection of the tree sets.
        Reflexion = 129,
    }
}
