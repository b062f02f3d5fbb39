/*
 * Declares kernel32 file-mapping calls for reading a named mapping. OpenFileMapping yields a
 * handle and MapViewOfFile maps it into memory; UnmapViewOfFile and then CloseHandle release the
 * view and the handle in that order. SetLastError lets callers read Marshal.GetLastWin32Error
 * after a failed call.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.UI.Framework
{
    internal sealed class NativeMethods
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr OpenFileMapping(
              FileMapAccess dwDesiredAccess,
              bool bInheritHandle,
              string lpName);

        /// <summary>
        /// The 64-bit file offset is split into high and low 32-bit halves. A byte count of zero
        /// maps from the offset to the end of the mapping.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr MapViewOfFile(
            IntPtr hFileMappingObject,
            FileMapAccess dwDesiredAccess,
            uint dwFileOffsetHigh,
            uint dwFileOffsetLow,
            UIntPtr dwNumberOfBytesToMap);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        /// <summary>
        /// Closes an open object handle.
        /// </summary>
        /// <param name="hHandle">A valid handle to an open object.</param>
        /// <returns>If the function succeeds, the return value is nonzero. If the function fails, the return value is zero.</returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hHandle);

        [Flags]
        public enum FileMapProtection : uint
        {
            PageReadonly = 0x02,
            PageReadWrite = 0x04,
            PageWriteCopy = 0x08,
            PageExecuteRead = 0x20,
            PageExecuteReadWrite = 0x40,
            SectionCommit = 0x8000000,
            SectionImage = 0x1000000,
            SectionNoCache = 0x10000000,
            SectionReserve = 0x4000000,
        }

        /// <summary>
        /// These flag values combine with bitwise OR and are passed as dwDesiredAccess to both
        /// OpenFileMapping and MapViewOfFile.
        /// </summary>
        [Flags]
        public enum FileMapAccess : uint
        {
            FileMapCopy = 0x0001,
            FileMapWrite = 0x0002,
            FileMapRead = 0x0004,
            FileMapAllAccess = 0x001f,
            FileMapExecute = 0x0020,
        }
    }

}
