/*
 * Wraps a COM class whose thresholds are addressed by member name, with each name marshaled as a
 * BSTR. GetThresholdValue and SetThresholdValue read and write a double, and GetThresholdUnit and
 * SetThresholdUnit read and write an EThresholdUnit. Value and unit are separate calls, so
 * changing both takes two calls, and the caller picks their order. The first six members and the
 * two events match the other classes in this namespace.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class id the runtime passes to COM when new is called, with three event source
    /// interfaces listed after it.
    /// </summary>
    [ComImport()]
    [Guid("F217D731-13D4-409C-8D6F-1D2131AF60FA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackThresholdInjectionEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2))]
    public class ComRFC2544BackToBackThresholdInjectionClass : IRFC2544BackToBackThresholdInjection, ComRFC2544BackToBackThresholdInjection, IRFC2544BackToBackThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Handlers are connected by the runtime to the server's outgoing event interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// DispIds here start at 25 after the shared 1 to 6. Late-bound callers rely on these
        /// numbers, so they must stay in step with the server.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double GetThresholdValue([MarshalAs(UnmanagedType.BStr), In()] string memberName);
        
        /// <summary>
        /// If the server rejects memberName or value, its failing HRESULT is thrown as an exception
        /// rather than ignored.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetThresholdValue([MarshalAs(UnmanagedType.BStr), In()] string memberName, [In()] double value);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EThresholdUnit GetThresholdUnit([MarshalAs(UnmanagedType.BStr), In()] string memberName);
        
        /// <summary>
        /// Any number cast to EThresholdUnit compiles and is sent unchanged, so check a computed
        /// unit with Enum.IsDefined before passing it.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetThresholdUnit([MarshalAs(UnmanagedType.BStr), In()] string memberName, [In()] Ralsanex.Protocol.Instrument.Interop.EThresholdUnit theUnit);
    }
}
