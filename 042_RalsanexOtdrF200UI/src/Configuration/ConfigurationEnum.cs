/*
 * Option enums for pulse-width units and for trace display mode.
 */
using System;

namespace Ralsanex.Otdr.F200.UI.Configuration
{
    public enum PulseWidth
    {
        Time,
        Distance
    }

    public enum TraceDisplayMode
    {
        Complete,
        Optimum,
        Span
    }
}
