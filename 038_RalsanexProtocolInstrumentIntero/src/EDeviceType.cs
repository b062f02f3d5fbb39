/*
 * Tells a generic device (0) apart from an SFP device (1).
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("CFBD1329-9220-4039-85B4-9E76F04614B6")]
    public enum EDeviceType
    {                            
        EGenericDevice = 0,
        ESfpDevice = 1
    }
}
