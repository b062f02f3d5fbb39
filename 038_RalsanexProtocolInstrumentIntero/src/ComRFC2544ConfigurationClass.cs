/*
 * Wraps the COM class for the overall RFC 2544 test configuration. Members are grouped into
 * per-test enable flags, per-slot user frame sizes, three list getters, a reset call and four
 * read-write properties. GetTestStatus and SetTestStatus share ERFC2544TestType as their key, and
 * GetUserFrameSize and SetUserFrameSize share ERFC2544UserFrameSize, so a read must pass the same
 * key as the matching write. Every member is extern and forwarded by the runtime to the COM object
 * created from the class GUID.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class id passed to COM on construction, followed by three event source interfaces with
    /// the first as the default.
    /// </summary>
    [ComImport()]
    [Guid("3E352D6E-38D5-4188-A88B-68689B54A345")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Ralsanex.Protocol.Instrument.Interop.IRFC2544ConfigurationEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2))]
    public class ComRFC2544ConfigurationClass : IRFC2544Configuration, ComRFC2544Configuration, IRFC2544ConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// The runtime attaches handlers to the server's connection point rather than a managed
        /// field.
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
        /// With no MarshalAs, a bool return on a COM method crosses as a VARIANT_BOOL, where -1 is
        /// true and 0 is false. The runtime turns it into a .NET bool.
        /// </summary>
        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool GetTestStatus([In()] Ralsanex.Protocol.Instrument.Interop.ERFC2544TestType tstType);
        
        /// <summary>
        /// One flag per ERFC2544TestType. bTestStatus is marshaled as a VARIANT_BOOL like the
        /// return value of GetTestStatus.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetTestStatus([In()] Ralsanex.Protocol.Instrument.Interop.ERFC2544TestType tstType, [In()] bool bTestStatus);
        
        /// <summary>
        /// Returns a COM collection wrapper that keeps a reference on the server object until
        /// released.
        /// </summary>
        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.ComRFC2544FrameSizeDistributionList GetAvailableFrameSizeDistributions();
        
        /// <summary>
        /// The slot is chosen by the enum and the size comes back as an int. An undefined enum
        /// number is still sent as is.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetUserFrameSize([In()] Ralsanex.Protocol.Instrument.Interop.ERFC2544UserFrameSize userPktSize);
        
        /// <summary>
        /// pktSize is an int stored against the slot named by userPktSize. A size the server
        /// refuses is thrown back as an exception.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetUserFrameSize([In()] Ralsanex.Protocol.Instrument.Interop.ERFC2544UserFrameSize userPktSize, [In()] int pktSize);
        
        [DispId(58)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.ComRFC2544FlowList GetAvailableFlows();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so after calling it, reread any value the caller
        /// had cached instead of assuming what it now holds.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ResetConfiguration();
        /// <summary>
        /// Read and write share DispId 61. The setter accepts any number cast to
        /// ERFC2544FrameSizeDistribution and passes it to the server unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        public virtual extern ERFC2544FrameSizeDistribution FrameSizeDistribution { [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(61)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// CoupledStatus crosses COM as a VARIANT_BOOL in both directions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(62)]
        public virtual extern bool CoupledStatus { [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(62)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(63)]
        public virtual extern ERFC2544FlowDirection Flow { [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(63)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// UserFrameSizeQuantity is a plain int property read and written on DispId 64.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        public virtual extern int UserFrameSizeQuantity { [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(64)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
