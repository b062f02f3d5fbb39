/*
 * Declares P/Invoke bindings to the Windows high-resolution counter in Kernel32. TraceEntry reads
 * the current tick count for timestamps, and TraceLog reads the ticks-per-second rate to scale
 * them; both calls return false on failure.
 */
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    public class NativePerformanceFunctions
    {
        #region Native Low Level Perf Stuff
        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
        public static extern bool QueryPerformanceCounter(out ulong lpPerformanceCount);

        [DllImport("Kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        public static extern bool QueryPerformanceFrequency(out ulong lpFrequency);        
        #endregion
    }
}
