namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Event source interface of the instrument objects; the sink helper receives its calls.
    /// </summary>
    [ComImport, Guid("0F0EB04F-B7AE-4D23-8169-A8CB14F24C68"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short)4096)]
    public interface ITestLoggerEvents
    {
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void LogRecordAdded();
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void LogRecordUpdated();
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void LogCleared();
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void LogCreated();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void LogRecordDiscarded();
    }
}
