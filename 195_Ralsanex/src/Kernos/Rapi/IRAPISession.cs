using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Ralsanex.Kernos.Rapi
{
    /// <summary>
    /// A RAPI2 session on a connected Windows CE device (IRAPIDevice.CreateSession): the Ce*
    /// functions of the desktop RAPI2 interface that this library calls, with the signatures its
    /// callers use. IUnknown-based, so it binds by vtable position: before it is used against a
    /// real device, the member order (and slots for the native functions not declared here) must
    /// be checked against the RAPI2 SDK header; no device or SDK was at hand when it was written.
    /// </summary>
    [ComImport]
    [Guid("76A78B7D-8E54-4C06-AC38-459E6A1AB5E3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IRAPISession
    {
        void CeRapiInit();
        void CeRapiUninit();
        [PreserveSig] int CeGetLastError();
        [PreserveSig] int CeRapiGetError();
        [PreserveSig] IntPtr CeFindFirstFile([MarshalAs(UnmanagedType.LPWStr)] string lpFileName, out CEWIN32_FIND_DATA lpFindFileData);
        [PreserveSig] int CeFindNextFile(IntPtr hFindFile, out CEWIN32_FIND_DATA lpFindFileData);
        [PreserveSig] int CeFindClose(IntPtr hFindFile);
        [PreserveSig] int CeGetFileAttributes([MarshalAs(UnmanagedType.LPWStr)] string lpFileName);
        [PreserveSig] int CeSetFileAttributes([MarshalAs(UnmanagedType.LPWStr)] string lpFileName, FileAttributes dwFileAttributes);
        [PreserveSig] IntPtr CeCreateFile([MarshalAs(UnmanagedType.LPWStr)] string lpFileName, uint dwDesiredAccess, int dwShareMode, IntPtr lpSecurityAttributes, int dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);
        [PreserveSig] int CeReadFile(IntPtr hFile, [Out] byte[] lpBuffer, int nNumberOfBytesToRead, out int lpNumberOfBytesRead, IntPtr lpOverlapped);
        [PreserveSig] int CeWriteFile(IntPtr hFile, [In] byte[] lpBuffer, int nNumberOfBytesToWrite, out int lpNumberOfBytesWritten, IntPtr lpOverlapped);
        [PreserveSig] int CeCloseHandle(IntPtr hObject);
        [PreserveSig] int CeCreateDirectory([MarshalAs(UnmanagedType.LPWStr)] string lpPathName, IntPtr lpSecurityAttributes);
        [PreserveSig] int CeRemoveDirectory([MarshalAs(UnmanagedType.LPWStr)] string lpPathName);
        [PreserveSig] int CeCreateProcess([MarshalAs(UnmanagedType.LPWStr)] string lpApplicationName, [MarshalAs(UnmanagedType.LPWStr)] string lpCommandLine, IntPtr lpProcessAttributes, IntPtr lpThreadAttributes, int bInheritHandles, int dwCreationFlags, IntPtr lpEnvironment, IntPtr lpCurrentDirectory, IntPtr lpStartupInfo, out ProcessInformation lpProcessInformation);
        [PreserveSig] int CeMoveFile([MarshalAs(UnmanagedType.LPWStr)] string lpExistingFileName, [MarshalAs(UnmanagedType.LPWStr)] string lpNewFileName);
        [PreserveSig] int CeDeleteFile([MarshalAs(UnmanagedType.LPWStr)] string lpFileName);
        [PreserveSig] uint CeGetFileSize(IntPtr hFile, out uint lpFileSizeHigh);
        [PreserveSig] int CeGetVersionEx(ref CEOSVERSIONINFO lpVersionInformation);
        [PreserveSig] int CeGetSpecialFolderPath(int nFolder, int nBufferLength, [Out] char[] lpBuffer);
        [PreserveSig] uint CeSetFilePointer(IntPtr hFile, int lDistanceToMove, ref int lpDistanceToMoveHigh, int dwMoveMethod);
        [PreserveSig] int CeSetEndOfFile(IntPtr hFile);
        [PreserveSig] int CeRapiInvoke([MarshalAs(UnmanagedType.LPWStr)] string pDllPath, [MarshalAs(UnmanagedType.LPWStr)] string pFunctionName, int cbInput, [In] byte[] pInput, out int pcbOutput, out IntPtr ppOutput, [In, Out] IntPtr[] ppIRAPIStream, int dwReserved);
    }
}
