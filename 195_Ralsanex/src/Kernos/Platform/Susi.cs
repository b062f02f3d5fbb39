/*
 * Declares P/Invoke entry points into SusiEC.dll. A board handle from DORLEREX_BoardOpen feeds the
 * SMBus byte and word reads and writes and the EC and BIOS version queries, each returning a uint
 * status, and is released with DORLEREX_BoardClose. Backlight and probe power functions work apart
 * from that handle.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Platform
{
    /// <summary>
    /// Execute the unmanaged Susi calls and marshal the data.
    /// </summary>
    internal static class Susi
    {
        /// <summary>
        /// Opens a board handle into phSusi; every other handle-taking call here needs it, and it
        /// should be passed to DORLEREX_BoardClose when done.
        /// </summary>
        [DllImport("SusiEC.dll", EntryPoint = "DORLEREX_BoardOpen")]
        internal static extern uint DORLEREX_BoardOpen(ref uint phSusi);

        /// <summary>
        /// Releases the handle from DORLEREX_BoardOpen; the handle-taking calls below should not
        /// use it afterwards.
        /// </summary>
        [DllImport("SusiEC.dll", EntryPoint = "DORLEREX_BoardClose")]
        internal static extern uint DORLEREX_BoardClose(uint hSusi);

        /// <summary>
        /// Each SMBus call targets a channel, device address and register offset; reads fill the
        /// ref argument and the uint result is the native status.
        /// </summary>
        [DllImport("SusiEC.dll", EntryPoint = "ECSMBusReadByte")]
        internal static extern uint ECSMBusReadByte(uint hSusi, byte bChannel, byte bAddr, byte bOffset, ref byte pbData);

        [DllImport("SusiEC.dll", EntryPoint = "ECSMBusReadWord")]
        internal static extern uint ECSMBusReadWord(uint hSusi, byte bChannel, byte bAddr, byte bOffset, ref ushort pwData);

        [DllImport("SusiEC.dll", EntryPoint = "ECSMBusWriteByte")]
        internal static extern uint ECSMBusWriteByte(uint hSusi, byte bChannel, byte bAddr, byte bOffset, byte bData);

        [DllImport("SusiEC.dll", EntryPoint = "ECSMBusWriteWord")]
        internal static extern uint ECSMBusWriteWord(uint hSusi, byte bChannel, byte bAddr, byte bOffset, ushort wData);

        [DllImport("SusiEC.dll", EntryPoint = "SusiGetECVersion")]
        public static extern uint SusiGetECVersion(uint hSusi, ref byte Major, ref byte Minor);

        [DllImport("SusiEC.dll", EntryPoint = "SusiGetBIOSVersion")]
        public static extern uint SusiGetBIOSVersion(uint hSusi, ref byte Major, ref byte Minor);

        /// <summary>
        /// Backlight and probe calls take no board handle; SetBacklightLevel returns void, so a
        /// failed set is not reported.
        /// </summary>
        [DllImport("SusiEC.dll", EntryPoint = "SetBacklightLevel")]
        internal static extern void SetBacklightLevel(uint percentage);

        [DllImport("SusiEC.dll", EntryPoint = "GetBacklightLevel")]
        internal static extern void GetBacklightLevel(ref uint percentage);

        /// <summary>
        /// bool results marshal by default as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("SusiEC.dll", EntryPoint = "SetProbePower")]
        internal static extern bool SetProbePower(uint PowerState);

        [DllImport("SusiEC.dll", EntryPoint = "SetProbeConverterPower")]
        internal static extern bool SetProbeConverterPower(uint PowerState);

        /// <summary>
        /// Getters return success as bool and pass the state back through the ref argument.
        /// </summary>
        [DllImport("SusiEC.dll", EntryPoint = "GetProbePower")]
        internal static extern bool GetProbePower(ref uint PowerState);

        [DllImport("SusiEC.dll", EntryPoint = "GetProbeConverterPower")]
        internal static extern bool GetProbeConverterPower(ref uint PowerState);

        [DllImport("SusiEC.dll", EntryPoint = "GetProbeConnexionStatus")]
        internal static extern bool GetProbeConnexionStatus(ref uint ProbeConnexionStatus);
    }
}
