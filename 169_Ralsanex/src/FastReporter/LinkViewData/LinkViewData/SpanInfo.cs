using System;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    /// <summary>
    /// Bit flags, so an element may carry several span markers at once.
    /// </summary>
    [Flags]
    public enum SpanInfo
    {
        /// <summary>
        /// No zero member exists; an unset value matches no flag.
        /// </summary>
        BetweenAB = 0x00000001,
        PositionA = 0x00000002,
        PositionB = 0x00000004,
        BeforeA = 0x00000008,
        AfterB = 0x00000010,
        LoopA = 0x00000020,
        LoopB = 0x00000040,
        // No span information (the OTDR/OLM element tables, 175).
        None = 0,
        // Span information the bidirectional builder (209) sets: at both ends, and monitoring, constant, absent and other
        // elements, with flags of their own.
        Both = PositionA | PositionB, Monitor = 0x00000080, Constant = 0x00000100, Absent = 0x00000200, Other = 0x00000400,
        // Flags the OTDR/OLM element tables (175) read: a router or hidden span element, and spans run from A to B or B to A.
        Router = 0x00000800, HiddenElement = 0x00001000, FromAToB = 0x00002000, FromBToA = 0x00004000,
        // Flags the iOLM plug-in (157) reads: a cable coming in, going out or absent, the third cable span and the first span
        // of an unbalanced splitter.
        CABLE_IN = 0x00008000, CABLE_OUT = 0x00010000, NO_CABLE = 0x00020000, Cablespan3 = 0x00040000,
        Cablespan1_UnbalancedSplitterSpan = 0x00080000,
        // The first and last spans of a link, which the iOLM plug-in's element addition (157) tests; an element of a
        // single-span link carries both.
        FirstSpan = 0x00100000, LastSpan = 0x00200000, FirstLastSpan = FirstSpan | LastSpan
    }
}
