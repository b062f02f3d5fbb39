/*
 * Wraps a COM threshold injection object for stream controllers, whose extra members read and
 * write a threshold value and its unit for a given member name. Unlike
 * ComStreamControllerInjectionClass, its ComSourceInterfaces lists only its own events interface
 * and IBaseObjectEvents2. As a result, ObjectChanged is offered but NotifyUpdate is not. Every
 * member is extern and executed by the COM object.
 */
namespace Ralsanex.Protocol.Instrument.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    // Ralsanex.Protocol.Instrument.Interop.ComStreamControllerThresholdInjectionClass
    [Guid("82E2D035-6E64-466E-AA49-B5DA4A0CCF9E")]
    [ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IStreamControllerThresholdInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
    [ClassInterface(((short)0))]
    [ComImport()]
    public class ComStreamControllerThresholdInjectionClass : IStreamControllerThresholdInjection, ComStreamControllerThresholdInjection, IStreamControllerThresholdInjectionEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        
        /// <summary>
        /// Value and unit are separate calls keyed by the same memberName, so reading a threshold
        /// fully takes both GetThresholdValue and GetThresholdUnit.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetThresholdValue([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
        
        /// <summary>
        /// The managed call sends only the name and the value. The unit goes through
        /// SetThresholdUnit, and no order between the two calls is fixed here.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(26)]
        public virtual extern void SetThresholdValue([In] [MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EThresholdUnit GetThresholdUnit([In] [MarshalAs(UnmanagedType.BStr)] string memberName);
        
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThresholdUnit([In] [MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }
}
