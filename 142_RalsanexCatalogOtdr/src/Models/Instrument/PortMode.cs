/*
 * Port modes; Unknown is first, so it is the default zero value.
 */
using System;

namespace Ralsanex.Catalog.Otdr.Models.Instrument
{
    [CLSCompliant(true)]
    public enum PortMode
    {
        Unknown,
        SingleMode,
        SingleModeLive,
        MultiMode,
        SingleModeAndSingleModeLive
    }

}
