/*
 * RJ45 cabling mode, MDI (0, the default) or MDIX (1).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("294729A5-A007-49DF-BE3D-75A61A2E7D98")]
    public enum EElectricalRj45CablingMode
    {
        ElectricalRj45CablingModeMdi = 0,

        ElectricalRj45CablingModeMdix = 1
    }
}
