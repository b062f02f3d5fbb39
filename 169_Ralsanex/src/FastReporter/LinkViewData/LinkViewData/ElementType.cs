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
        // No type (the link view, 209).
        None = 0,
        // Types the OLM builders (209) set and its painters draw, with bits of their own (the last three, which nothing combines,
        // take pairs of them).
        Cable = 0x00400000, ELP = 0x00800000, ReturnELP = 0x01000000, FiberSection = 0x02000000, Incision = 0x04000000,
        MemoryTap = 0x08000000, OpticalReturnLoss = 0x10000000, E2000Bend = 0x20000000, PatchCord = 0x40000000,
        ToOpen = unchecked((int)0x80000000), N2 = Cable | ELP, GenericGainModule = Cable | ReturnELP, CustomSOPM = ELP | ReturnELP,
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
