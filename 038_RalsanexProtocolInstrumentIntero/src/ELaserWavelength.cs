/*
 * Laser wavelength choices; the numbers do not follow wavelength order, since 850 is 3 and Unknown
 * sits at 2.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("89704CE8-DE9C-4C7C-81C8-BBD1286239CF")]
    public enum ELaserWavelength
    {
        LaserWavelength1310 = 0,
        LaserWavelength1550 = 1,
        LaserWavelengthUnknown = 2,
        LaserWavelength850 = 3,
        LaserWavelength1531 = 4
    }
}
