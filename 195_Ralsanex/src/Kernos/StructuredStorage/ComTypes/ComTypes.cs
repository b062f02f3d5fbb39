/*
 * Declares managed counterparts of COM structured-storage enumerations and of the IEnumSTATSTG
 * enumerator, so storage objects can be driven through interop. Enum values reach native calls as
 * plain integers, so each must match its native constant exactly.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

// ReSharper disable InconsistentNaming
// ReSharper disable UnusedMember.Global

namespace Ralsanex.Kernos.StructuredStorage.ComTypes
{
    internal enum LOCKTYPE
    {
        WRITE = 1,
        EXCLUSIVE = 2,
        ONLYONCE = 4,
    }

    internal enum STGC
    {
        DEFAULT = 0,
        OVERWRITE = 1,
        ONLYIFCURRENT = 2,
        DANGEROUSLYCOMMITMERELYTODISKCACHE = 4,
        CONSOLIDATE = 8
    }

    internal enum STGMOVE
    {
        MOVE = 0,
        COPY = 1,
        SHALLOWCOPY = 2
    }

    internal enum STGTY
    {
        STORAGE = 1,
        STREAM = 2,
        LOCKBYTES = 3,
        PROPERTY = 4
    }

    internal enum STREAM_SEEK
    {
        SET = 0,
        CUR = 1,
        END = 2
    }

    internal enum STATFLAG
    {
        DEFAULT = 0,
        NONAME = 1,
        NOOPEN = 2
    }

    internal enum STGFMT
    {
        STORAGE = 0,

        FILE = 3,

        ANY = 4,

        DOCFILE = 5
    }

    [Guid("0000000D-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface IEnumSTATSTG
    {
        /// <summary>
        /// PreserveSig hands back the raw HRESULT instead of throwing, so a caller can tell a full
        /// batch from a short one and read pceltFetched for how many rgelt entries were filled.
        /// </summary>
        [PreserveSig]
        int Next(
            [In] int celt,
            [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0), Out]
            System.Runtime.InteropServices.ComTypes.STATSTG[] rgelt,
            out int pceltFetched);


        [PreserveSig]
        int Skip([In] int celt);

        /// <summary>
        /// Without PreserveSig, a failing HRESULT here surfaces as an exception.
        /// </summary>
        void Reset();

        [return:
            MarshalAs(UnmanagedType.Interface)]
        IEnumSTATSTG Clone();
    }
}
