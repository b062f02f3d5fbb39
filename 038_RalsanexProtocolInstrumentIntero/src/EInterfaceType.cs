/*
 * Physical test interface kinds numbered 0 to 7: electrical (0), four optical variants (1 to 4)
 * from 100 M up to 10 G WAN, then SignalIntegrity, SignalIntegrityTc and AturTc.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
    [Guid("D82900FF-4F55-403A-9D15-63E2676EE327")]
    public enum EInterfaceType
    {
        TestInterfaceTypeElectrical = 0,

        TestInterfaceTypeOptical_100_M = 1,

        TestInterfaceTypeOptical_1GIG = 2,

        TestInterfaceTypeOptical_10GIG_LAN = 3,

        TestInterfaceTypeOptical_10GIG_WAN = 4,
        
        TestInterfaceTypeSignalIntegrity = 5,
        
        TestInterfaceTypeSignalIntegrityTc = 6,
        
        TestInterfaceTypeAturTc = 7
    }
}
