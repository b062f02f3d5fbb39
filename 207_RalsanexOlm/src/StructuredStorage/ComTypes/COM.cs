/*
 * Declares COM structured-storage constants and the IEnumSTATSTG interface, imported by its fixed
 * IID, for walking a storage's STATSTG entries. The enum values are the numbers the native calls
 * expect, so renumbering them would break interop.
 */
namespace Ralsanex.Olm.StructuredStorage.ComTypes
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.CompilerServices;
    using Ralsanex.Kernos.StructuredStorage;

    internal enum STATFLAG
    {
        DEFAULT,
        NONAME,
        NOOPEN,
    }

    internal enum STGFMT
    {		/* Storage type. Used by DocFileCreateEx for Win32 compatibility */
        STORAGE = 0,
        FILE = 3,
        ANY = 4,
        DOCFILE = 5
    }


    internal enum STGTY
    {
        STORAGE = 1,
        STREAM = 2,
        LOCKBYTES = 3,
        PROPERTY = 4,
    }

    internal enum STGC
    {
        DEFAULT = 0,
        OVERWRITE = 1,
        ONLYIFCURRENT = 2,
        /// <summary>
        /// STGC values are distinct bits (1, 2, 4, 8) that can be combined, with DEFAULT as zero.
        /// </summary>
        DANGEROUSLYCOMMITMERELYTODISKCACHE = 4,
        CONSOLIDATE = 8
    }

    internal enum STGMOVE
    {
        MOVE = 0,
        COPY = 1,
        SHALLOWCOPY = 2
    }

    internal enum LOCKTYPE
    {
        WRITE = 1,
        EXCLUSIVE = 2,
        ONLYONCE = 4,
    }

    internal enum STREAM_SEEK
    {
        SET = 0,
        CUR = 1,
        END = 2,
    }

    /// <summary>
    /// ComImport with InterfaceIsIUnknown maps methods onto the native vtable in declared order, so
    /// the methods must keep this order.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0000000D-0000-0000-C000-000000000046")]
    internal interface IEnumSTATSTG
    {
        // The user needs to allocate an STATSTG array whose size is celt.
        [PreserveSig]
        int Next(
            [In, MarshalAs(UnmanagedType.U4)] int celt,
            [Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] 
            System.Runtime.InteropServices.ComTypes.STATSTG[] rgelt,
            [Out, MarshalAs(UnmanagedType.U4)] out int pceltFetched);
        /// <summary>
        /// Skip returns its HRESULT as an int instead of throwing; S_FALSE (1) means fewer than
        /// celt entries remained.
        /// </summary>
        [PreserveSig]
        int Skip([In, MarshalAs(UnmanagedType.U4)] int celt);
        void Reset();
        /// <summary>
        /// The clone is a separate enumerator starting at the same position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumSTATSTG Clone();
    }
}
