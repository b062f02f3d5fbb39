namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTestLoggerClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("BA43E322-045F-5BD8-A013-935F8DE269FE"), TypeLibType((short)4160)]
    public interface ITestLogger : IBaseStatistic
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)]
        ComLogRecordList GetRecordsInRange([In] int beginID, [In] int endID);
        [System.Runtime.InteropServices.DispId(7)]
        ComLogRecordList LogRecordList { get; }

        [System.Runtime.InteropServices.DispId(8)]
        ComLogRecordList RecentLogRecordList { get; }

        [System.Runtime.InteropServices.DispId(9)]
        ComLogRecordList UpdatedLogRecordList { get; }

        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.InteropServices.DispId(10)]
        int NewRecordCount { get; }

        [System.Runtime.InteropServices.DispId(11)]
        int UpdatedRecordCount { get; }

        [System.Runtime.InteropServices.DispId(12)]
        bool LogFullStatus { get; }
    }
}
