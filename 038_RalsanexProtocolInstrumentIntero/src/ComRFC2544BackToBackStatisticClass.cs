/*
 * Exposes a COM class so .NET code can create it and read back-to-back statistic results. Every
 * member is extern, so the runtime forwards each call to the COM object whose class id is on the
 * type. After construction with new, the members at DispId 1 to 6 query object and member state or
 * clone the object. The four result properties and FrameSize return values that only the server
 * computes. Handlers added to the two events are wired by the runtime to the source interfaces
 * named on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The GUID is the class id the runtime hands to COM when new is called.
    /// ClassInterfaceType.None means no extra class interface is generated, so calls go through the
    /// implemented interfaces. The first type in ComSourceInterfaces is the default event source.
    /// </summary>
    [ComImport()]
    [Guid("97C447C5-EE2E-4C4A-AF31-E6FBAE134509")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackStatisticEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2))]
    public class ComRFC2544BackToBackStatisticClass : IRFC2544BackToBackStatistic, ComRFC2544BackToBackStatistic, IRFC2544BackToBackStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Adding or removing a handler goes to the COM object's connection point for the matching
        /// source interface, not to a managed delegate field.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        /// <summary>
        /// The value comes back as a VARIANT, so the boxed type depends on what the server holds
        /// for memberId and must be checked before casting.
        /// </summary>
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
        
        /// <summary>
        /// The copy arrives as a bare IDispatch object. Casting it to a statistic interface makes
        /// the runtime query the COM object for that interface, and the cast fails if the object
        /// does not support it.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// Maximum, Minimum, Current and Average have no setter, so from .NET these result objects
        /// can be read but not replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern ComRFC2544BackToBackResult Maximum { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern ComRFC2544BackToBackResult Minimum { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ComRFC2544BackToBackResult Current { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern ComRFC2544BackToBackResult Average { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern int FrameSize { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
