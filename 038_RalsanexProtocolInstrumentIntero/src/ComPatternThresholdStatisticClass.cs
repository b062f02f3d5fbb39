/*
 * Wraps the threshold statistics coclass so that managed code can create it with new, and the
 * runtime forwards each extern member to the COM object by DispId. The only member beyond the
 * shared base set reads the crossing indication for one named member.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    /// <summary>
    /// ClassInterface value 0 stops a class interface from being generated, and the Guid is the
    /// class identifier used when the object is created.
    /// </summary>
    [ClassInterface((short) 0)]
    [ComImport]
    [Guid("754156F5-682A-4E3E-93DC-8DAE996A7530")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPatternThresholdStatisticEvents\0Metrin" +
        "o.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Int" +
        "erop.IBaseObjectEvents2\0\0")]
    public class ComPatternThresholdStatisticClass : IPatternThresholdStatistic, ComPatternThresholdStatistic, IPatternThresholdStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Handlers for NotifyUpdate and ObjectChanged are attached to and detached from the COM
        /// object's event source, because the extern events have no managed storage.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// A failing HRESULT from the COM object, for example for a name it does not accept, is
        /// raised by the runtime as an exception instead of returning an indication.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0x19)]
        public virtual extern ECrossingIndication GetThresholdCrossingIndication([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
    }
}
