/*
 * Wraps a COM class that reports the progress of a back-to-back test run, with every member
 * forwarded by the runtime to the COM object created from the class GUID. All seven properties at
 * DispId 7 to 13 are get-only, so .NET code reads this object but cannot set it. Each property
 * read is a separate call into the COM object, and reading several in a row gives no guarantee
 * they describe one moment. Handlers on NotifyUpdate or ObjectChanged are connected by the runtime
 * to the server's source interfaces.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System.Runtime.InteropServices;
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Class id used by COM when this wrapper is constructed. Events are sourced from the three
    /// interfaces listed, and the first one is the default.
    /// </summary>
    [ComImport()]
    [Guid("BA53C65A-6EEF-484A-B07B-6A30E99ED350")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Ralsanex.Protocol.Instrument.Interop.IRFC2544BackToBackTestStatisticEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents), typeof(Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2))]
    public class ComRFC2544BackToBackTestStatisticClass : IRFC2544BackToBackTestStatistic, ComRFC2544BackToBackTestStatistic, IRFC2544BackToBackTestStatisticEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Handlers are attached through the COM connection point for the matching source
        /// interface, not stored in a managed field.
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
        
        /// <summary>
        /// Returns an IDispatch-based object. Cast it to the statistic interface to use it, and the
        /// cast fails if the COM object does not answer the query.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// StartTime is typed object with no MarshalAs, so it is marshaled as a VARIANT. Check its
        /// boxed type before converting it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        public virtual extern object StartTime { [System.Runtime.InteropServices.DispId(7)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ElapsedTime is an int while MinimumTestTime is a double, so comparing them promotes the
        /// int, e.g. 30 against 30.5 compares as 30.0 &lt; 30.5.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        public virtual extern int ElapsedTime { [System.Runtime.InteropServices.DispId(8)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// TestState and StatusMessage come back as enum values. A number from the server with no
        /// named member still converts without error, so a switch over them needs a default branch.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        public virtual extern ERFC2544TestState TestState { [System.Runtime.InteropServices.DispId(9)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(10)]
        public virtual extern double MinimumTestTime { [System.Runtime.InteropServices.DispId(10)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(11)]
        public virtual extern ERFC2544StatusMessage StatusMessage { [System.Runtime.InteropServices.DispId(11)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(12)]
        public virtual extern int CurrentTrial { [System.Runtime.InteropServices.DispId(12)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// CurrentTrial and CurrentFrameIdx are plain ints read fresh from the server on each
        /// access.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        public virtual extern int CurrentFrameIdx { [System.Runtime.InteropServices.DispId(13)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
