/*
 * Declares the native entry points of SusiEC.dll used for embedded-controller access. These cover
 * board open and close, byte and word reads and writes on an SMBus channel, EC and BIOS version
 * queries, backlight level, and probe power and connection status. Calls that take a handle return
 * a UInt32 status and write their results through ref parameters. The probe calls return a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// P/Invoke bindings to SusiEC.dll. The board handle comes from DORLEREX_BoardOpen and must be
    /// passed to the handle-taking calls and released with DORLEREX_BoardClose.
    /// </summary>
    internal static class Susi 
	{
        #region SusiEC External Library Functions

        [DllImport("SusiEC.dll")]
        internal static extern UInt32 DORLEREX_BoardOpen(ref UInt32 phSusi);

        [DllImport("SusiEC.dll")]
        internal static extern UInt32 DORLEREX_BoardClose(UInt32 hSusi);

        /// <summary>
        /// SMBus reads address a device by channel, device address and register offset, and return
        /// the value through the ref argument.
        /// </summary>
        [DllImport("SusiEC.dll")]
        internal static extern UInt32 ECSMBusReadByte(UInt32 hSusi, byte bChannel, byte bAddr, byte bOffset, ref byte pbData );

        [DllImport("SusiEC.dll")]
        internal static extern UInt32 ECSMBusReadWord(UInt32 hSusi, byte bChannel, byte bAddr, byte bOffset, ref UInt16 pwData);

        [DllImport("SusiEC.dll")]
        internal static extern UInt32 ECSMBusWriteByte(UInt32 hSusi, byte bChannel, byte bAddr, byte bOffset, byte bData );

        [DllImport("SusiEC.dll")]
        internal static extern UInt32 ECSMBusWriteWord(UInt32 hSusi, byte bChannel, byte bAddr, byte bOffset, UInt16 wData);

        [DllImport("SusiEC.dll")]
        public static extern UInt32 SusiGetECVersion(UInt32 hSusi, ref byte Major, ref byte Minor);

        [DllImport("SusiEC.dll")]
        public static extern UInt32 SusiGetBIOSVersion(UInt32 hSusi, ref byte Major, ref byte Minor);

        /// <summary>
        /// The backlight calls take no handle and return nothing.
        /// </summary>
        [DllImport("SusiEC.dll")]
        internal static extern void SetBacklightLevel(UInt32 percentage);

        [DllImport("SusiEC.dll")]
        internal static extern void GetBacklightLevel(ref UInt32 percentage);

        [DllImport("SusiEC.dll")]
        internal static extern bool SetProbePower(UInt32 PowerState);

        [DllImport("SusiEC.dll")]
        internal static extern bool SetProbeConverterPower(UInt32 PowerState);

        [DllImport("SusiEC.dll")]
        internal static extern bool GetProbePower(ref UInt32 PowerState);

        [DllImport("SusiEC.dll")]
        internal static extern bool GetProbeConverterPower(ref UInt32 PowerState);

        [DllImport("SusiEC.dll")]
        internal static extern bool GetProbeConnexionStatus(ref UInt32 ProbeConnexionStatus);

        #endregion
    }
}
