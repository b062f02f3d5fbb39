namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Ping injection wrapper; it shares DispIds 1–6 with the other base objects, so those numbers
    /// are fixed across classes.
    /// </summary>
    [Guid("994D654A-5360-4A2D-B75B-7DB2CC742E97"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPingInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComPingInjectionClass : IPingInjection, ComPingInjection, IPingInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// DispId 25 here, the same number that SendManualError uses on the PCS injection class,
        /// since each coclass has its own dispatch table.
        /// </summary>
        [DispId(0x19)]
        public virtual extern void SendManualError();
    }
}
