/*
 * Converts times to nanoseconds since 1970-01-01 UTC using the Win32 FILETIME scale of
 * 100-nanosecond ticks since 1601. Both conversion methods build a SYSTEMTIME for the 1970 epoch
 * and turn it into a FILETIME with SystemTimeToFileTime. They join its two 32-bit halves through
 * an overlapping struct, subtract the result from the other time's tick count and multiply by 100.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;

namespace Ralsanex.Protocol.Design.DataExtractor
{
    class NativeAPIHelper
    {
        #region PInvoke calls

        #region those for XmlMaker class
        // these 2 for time_stamp
        [DllImport("kernel32.dll")]
        public static extern void GetSystemTime(out SYSTEMTIME lpSystemTime);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool SystemTimeToFileTime([In]ref SYSTEMTIME lpSystemTime,
           ref FILETIME lpFileTime);
        #endregion
        #endregion

        #region Struct for PInvoke calls
        #region those for XmlMaker class
        
        /// <summary>
        /// Explicit layout puts LowPart on the first four bytes and HighPart on the next four of
        /// QuadPart, so writing the halves rebuilds the 64-bit value on little-endian hardware.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct LARGE_INTEGER
        {
            [FieldOffset(0)]
            public long QuadPart;
            [FieldOffset(0)]
            public uint LowPart;
            [FieldOffset(4)]
            public int HighPart;
        }

        [StructLayout(LayoutKind.Explicit, Size = 8)]
        public struct ULARGE_INTEGER
        {
            [FieldOffset(0)]
            public UInt64 QuadPart;
            [FieldOffset(0)]
            public UInt32 LowPart;
            [FieldOffset(4)]
            public UInt32 HighPart;
        }

        /// <summary>
        /// Field order follows the Win32 SYSTEMTIME layout, which sequential marshalling relies on.
        /// </summary>
        public struct SYSTEMTIME
        {
            internal short wYear;
            internal short wMonth;
            internal short wDayOfWeek;
            internal short wDay;
            internal short wHour;
            internal short wMinute;
            internal short wSecond;
            internal short wMilliseconds;
        }
        #endregion
        #endregion

        #region Method Definitions
        #region those for TimeStampHelper
        /// <summary>
        /// Returns time stamp in nanoseconds since 1970
        /// </summary>
        /// <returns> the timestamp for test summary </returns>
        public static long time_stamp_since1970()
        {
            FILETIME filetime_utc;
            filetime_utc = new FILETIME();
            // dummy SYSTEMTIME structure for setting 1.1.1970
            var since1970 = new SYSTEMTIME { wYear = 1970, wMonth = 1, wDayOfWeek = 4, wDay = 1, wHour = 0, wMinute = 0, wSecond = 0, wMilliseconds = 0 };
            // Current UTC time as ticks since 1601, the minuend of the subtraction below.
            var since1601 = time_stamp_since1601();
            // convert System.time structure to FILETIME
            SystemTimeToFileTime(ref since1970, ref filetime_utc);
            ULARGE_INTEGER totaltime;
            totaltime = new ULARGE_INTEGER
                            {
                                    LowPart = (uint)filetime_utc.dwLowDateTime,
                                    HighPart = (uint)filetime_utc.dwHighDateTime
                                };
            // Example: a current FILETIME one second past the epoch is the epoch's ticks plus
            // 10,000,000, giving 10,000,000 × 100 = 1,000,000,000 ns.
            return (since1601 - (long)totaltime.QuadPart) * 100;
        }

        // API that gets you the number of 100 nano-seconds since 16-01-1601
        private static long time_stamp_since1601()
        {
            SYSTEMTIME sys;
            FILETIME filetime_utc;
            filetime_utc = new FILETIME();
            GetSystemTime(out sys);
            SystemTimeToFileTime(ref sys, ref filetime_utc);
            //Convert System Time to ulong integer
            LARGE_INTEGER time;
            // QuadPart is zeroed first so the struct counts as definitely assigned before it is
            // read; the two halves then overwrite all eight bytes.
            time.QuadPart = 0;
            time.LowPart = (uint) filetime_utc.dwLowDateTime;
            time.HighPart = filetime_utc.dwHighDateTime;
            return time.QuadPart;
        }

        public static string GetTimeInNanoSeconds(DateTime dt)
        {
            FILETIME filetime_utc;
            filetime_utc = new FILETIME();
            // dummy SYSTEMTIME structure for setting 1.1.1970
            var since1970 = new SYSTEMTIME { wYear = 1970, wMonth = 1, wDayOfWeek = 4, wDay = 1, wHour = 0, wMinute = 0, wSecond = 0, wMilliseconds = 0 };
            // ToFileTime converts dt to UTC ticks since 1601, so a local DateTime is shifted to
            // UTC first.
            var since1601 = dt.ToFileTime();
            // convert System.time structure to FILETIME
            SystemTimeToFileTime(ref since1970, ref filetime_utc);
            ULARGE_INTEGER totaltime;
            totaltime = new ULARGE_INTEGER
            {
                LowPart = (uint)filetime_utc.dwLowDateTime,
                HighPart = (uint)filetime_utc.dwHighDateTime
            };
            // A long holds about 9.2e18 ns, so the result stays in range only up to the year 2262.
            return ((since1601 - (long)totaltime.QuadPart) * 100).ToString();
        }

        #endregion
        #endregion
    }
}
