/*
 * Wraps a COM class that holds the settings of a back-to-back test, and the runtime forwards every
 * extern member to the COM object created from the class GUID. TrialCount, Accuracy, BurstCount,
 * AcceptableErrorCount and BurstDuration are the only members here with setters. Before writing a
 * member, a caller can ask GetMemberMinValue and GetMemberMaxValue for the limits the server
 * reports for it. Both events are raised by the server and reach managed handlers through the
 * source interfaces named on the class.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// The class id the runtime passes to COM on construction. A different GUID would create a
    /// different COM class, or fail if none is registered.
    /// </summary>
    [ComImport()]
    [Guid("BAB5C241-B7C3-436D-86D2-1D35C104AAEB")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackTestConfigurationEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2))]
    public class ComRFC2544BackToBackTestConfigurationClass : IRFC2544BackToBackTestConfiguration, ComRFC2544BackToBackTestConfiguration, IRFC2544BackToBackTestConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Subscribing connects the handler to the server's outgoing interface, and removing it
        /// disconnects it. The delegate types come from the shared base event interfaces, not from
        /// this class.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        
        /// <summary>
        /// memberId is marshaled as a BSTR. The EObjectState returned is whatever the server
        /// reports for that member.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In()] string memberId);
        
        /// <summary>
        /// The limit arrives as a VARIANT holding a boxed value whose type the server chooses.
        /// Comparing a new setting against it before assignment lets the caller refuse out-of-range
        /// input itself instead of waiting for an exception.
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
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// Each setter is a COM property put on the same DispId as its getter. If the server
        /// refuses a value, the failing HRESULT is thrown by the runtime as an exception, so wrap
        /// assignments that take user input.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern int TrialCount { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern int Accuracy { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern int BurstCount { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern int AcceptableErrorCount { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }

        /// <summary>
        /// BurstDuration is the only double setting here. Assigning an int to it converts
        /// implicitly, but reading it into an int needs an explicit cast, which drops the fraction,
        /// e.g. 2.7 becomes 2.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern double BurstDuration { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] set; }
    }
}
