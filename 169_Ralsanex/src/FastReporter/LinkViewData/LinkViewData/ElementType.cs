using System;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Each member is a distinct single bit, so values can be OR-combined and tested with HasFlag.
    /// </summary>
    [Flags]
    public enum ElementType
    {
        /// <summary>
        /// Unknown is 1, not 0, so an uninitialised value matches no member.
        /// </summary>
        Unknown = 0x00000001,
        Connector = 0x00000002,
        Splice = 0x00000004,
        Splitter = 0x00000008,
        OutOfRange = 0x00000010,
        Macrobend = 0x00000020,
        OtdrContinuousFiber = 0x00000040,
        OtdrEcho = 0x00000080,
        OtdrEndOfAnalysis = 0x00000100,
        OtdrLaunchLevel = 0x00000200,
        OtdrMergeEvent = 0x00000400,
        OtdrNegativeSplice = 0x00000800,
        OtdrPositiveSplice = 0x00001000,
        OtdrReflective = 0x00002000,
        OtdrPossibleEcho = 0x00004000,
        OtdrUnknown = 0x00008000,
        Unexpected = 0x00010000,
        Switch = 0x00020000,
        OtdrCoupler = 0x00040000,
        Coupler = 0x00080000,
        OtdrSplitter = 0x00100000,
        /// <summary>
        /// Highest bit used; a new member needs the next free power of two.
        /// </summary>
        UnbalancedSplitter = 0x00200000,
        // Names the link view (209) reads: the reflectometry event types under their short names, an event group (merged),
        // the types its painters and texts show alike (micro and macro reflectances are the negative and positive splices, a
        // fault is an unexpected element, a splitter coupler or coupler centre the reflectometry coupler, a balanced or two
        // point splitter the reflectometry splitter, an unbalanced coupler a coupler), and no type.
        ContinuousFiber = OtdrContinuousFiber, Echo = OtdrEcho, EndOfAnalysis = OtdrEndOfAnalysis, LaunchLevel = OtdrLaunchLevel,
        Merged = OtdrMergeEvent, EventGroup = OtdrMergeEvent, NegativeSplice = OtdrNegativeSplice, PositiveSplice = OtdrPositiveSplice,
        Reflective = OtdrReflective, ReflectiveEvent = OtdrReflective, ReflectionEvent = OtdrReflective, PossibleEcho = OtdrPossibleEcho,
        PositiveEvent = OtdrPossibleEcho, UnknownEvent = OtdrUnknown, OutOfRangeRight = OutOfRange, MicroBend = Macrobend,
        MicroReflectance = OtdrNegativeSplice, MacroReflectance = OtdrPositiveSplice, Fault = Unexpected, SplitterCoupler = OtdrCoupler,
        CouplerCenter = OtdrCoupler, BalancedSplitter = OtdrSplitter, TwoPointSplitter = OtdrSplitter, UnbalancedCoupler = Coupler, None = 0,
        // Types the OLM builders (209) set and its painters draw, with bits of their own (the last three, which nothing combines,
        // take pairs of them); a fiber is drawn as a fiber section, a user element as an unknown one, an undefined type is none.
        Cable = 0x00400000, ELP = 0x00800000, ReturnELP = 0x01000000, FiberSection = 0x02000000, Incision = 0x04000000,
        MemoryTap = 0x08000000, OpticalReturnLoss = 0x10000000, E2000Bend = 0x20000000, PatchCord = 0x40000000,
        ToOpen = unchecked((int)0x80000000), N2 = Cable | ELP, GenericGainModule = Cable | ReturnELP, CustomSOPM = ELP | ReturnELP,
        Fiber = FiberSection, Other = Unknown, Undefined = None,
        // Names the OLM application (064) reads and sets: its element table's kinds, and the same kinds under the names it
        // changes an element's type by (as the OLM model's LinkElementType).
        UNKNOWN = Unknown, CONNECTOR = Connector, MACROBEND = Macrobend, OUT_OF_RANGE = OutOfRange, SPLICE = Splice, SPLITTER = Splitter,
        FiberInReflectionLoss = Connector, GroupLoss = Macrobend, GroupReflectance = Splitter, LocalOpticalReflectance = OutOfRange,
        LocalReflectance = Splice, Nonreflective = Unknown,
        // Names the OTDR/OLM element change (176) gives a micro bend and the custom elements of a link: a custom splice or
        // connector is shown as a splice or connector.
        Microbend = Macrobend, CustomSpice = Splice, CustomConnector = Connector,
        // Types the iOLM plug-in (157) maps and tests: an additional loss, a cable end, a demultiplexer, an end splitter, an
        // element added or removed by a reference override, a link end, a mechanical splice, a reference and the user types.
        // Every bit is taken, so each is a pair of the high flags that no other member combines.
        AdditionalLoss = Incision | MemoryTap, CableEnd = Incision | OpticalReturnLoss, Demux = Incision | E2000Bend,
        END_SPLITTER = Incision | PatchCord, ElementAdd = MemoryTap | OpticalReturnLoss, ElementRemove = MemoryTap | E2000Bend,
        LinkEnd = MemoryTap | PatchCord, Mecanical = OpticalReturnLoss | E2000Bend, Reference = OpticalReturnLoss | PatchCord,
        User0 = E2000Bend | PatchCord, User2 = Cable | FiberSection, User5 = ELP | FiberSection,
        // The launch splices in and out of the link, which the iOLM ribbon (157) keeps elements from being added at.
        LaunchSpliceIn = Cable | Incision, LaunchSpliceOut = Cable | MemoryTap
    }
}
