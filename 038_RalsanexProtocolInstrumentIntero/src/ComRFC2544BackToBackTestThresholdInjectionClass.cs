/*
 * Wraps a COM class for back-to-back threshold settings. It adds bulk threshold calls, two list
 * getters and four read-write properties to the DispId 1 to 6 members shared by the other classes
 * here. SetAllThresholdToValue sets every threshold of one result type,
 * SetAllThresholdToValueOfFlow narrows that to one flow, and GetAllThresholdToValue reads one
 * double back for a result type. ResultType, Unit, ResultUnit and Layer are each a getter and
 * setter pair on a single DispId.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class id the runtime passes to COM on construction. The three listed source interfaces
    /// supply the events, with the first as the default.
    /// </summary>
    [ComImport()]
    [Guid("6B627D45-1897-4479-891E-986B6B9705AB")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackTestThresholdInjectionEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2))]
    public class ComRFC2544BackToBackTestThresholdInjectionClass : IRFC2544BackToBackTestThresholdInjection, ComRFC2544BackToBackTestThresholdInjection, IRFC2544BackToBackTestThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// The runtime routes subscription to the COM object's connection point instead of a
        /// managed delegate field.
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
        /// The DispIds in this class skip numbers and are not in declaration order. Late-bound
        /// callers reach members by these ids, so they must keep matching the server and must not
        /// be renumbered.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.ComRFC2544UnitTypeList GetAvailableRFC2544UnitType();
        
        /// <summary>
        /// Returns a COM interface pointer wrapped as ComRFC2544LayerTypeList. The wrapper keeps a
        /// reference on the server object until it is released or collected.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.ComRFC2544LayerTypeList GetAvailableRFC2544LayerType();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so its effect can only be seen by reading
        /// thresholds back. A failing HRESULT from the server is thrown as an exception.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFromResult();
        
        /// <summary>
        /// Rate is sent as a double for the given result type. The enum accepts any underlying
        /// number, so an undefined value reaches the server unchanged.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAllThresholdToValue([In()] Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, [In()] double Rate);
        
        /// <summary>
        /// flowNumber is a short, so only -32768 to 32767 fit. Casting an int in an unchecked
        /// context wraps silently, e.g. 40000 becomes 40000 - 65536 = -25536.
        /// </summary>
        [DispId(34)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetAllThresholdToValueOfFlow([In()] short flowNumber, [In()] Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType, [In()] double Rate);
        
        /// <summary>
        /// Returns one double for the result type given. Unlike SetAllThresholdToValueOfFlow, it
        /// takes no flow number.
        /// </summary>
        [DispId(30)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern double GetAllThresholdToValue([In()] Ralsanex.Protocol.Instrument.Interop.ERFC2544ResultType theResultType);
        /// <summary>
        /// Reads and writes share DispId 35. A refused value comes back as an exception, not a
        /// false result.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern ERFC2544ResultType ResultType { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern ERFC2544BackToBackUnit Unit { [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// Unit and ResultUnit share the type ERFC2544BackToBackUnit but have their own DispIds, so
        /// the wrapper sends each write only to its own member.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern ERFC2544BackToBackUnit ResultUnit { [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern ERFC2544Layer Layer { [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
