/*
 * OAM mode; Passive is 0, so the default is passive, not active.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("68FF9E31-14E6-4CF0-8844-DEF0C092C4BA")]
    public enum EOamMode
    {
        OamModeActive = 1,

        OamModePassive = 0
    }
}
