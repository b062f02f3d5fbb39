/*
 * Declares a COM wrapper whose thresholds are addressed by member name. Each name carries a double
 * value and an EThresholdUnit, and each is read and written through its own get and set call. All
 * members are extern and forward to the COM object created from the class Guid, so the wrapper
 * holds no state of its own. DispIds 1 to 6 are the object-query calls shared with the other
 * wrappers here, and 0x19 to 0x1c are the threshold calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Ralsanex.Protocol.Instrument.Interop
{
    [ComImport, Guid("AA0B7657-ACA8-421E-A8D2-A1312356B484"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IRFC2544FrameLossThresholdInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ClassInterface((short)0)]
    public class ComRFC2544FrameLossThresholdInjectionClass : IRFC2544FrameLossThresholdInjection, ComRFC2544FrameLossThresholdInjection, IRFC2544FrameLossThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object GetClone();
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern double GetThresholdValue([MarshalAs(UnmanagedType.BStr), In] string memberName);
        /// <summary>
        /// The name crosses as a BSTR and the value as a double. The COM object decides whether a
        /// name is accepted, and a failing HRESULT surfaces in .NET as an exception.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetThresholdValue([MarshalAs(UnmanagedType.BStr), In] string memberName, [In] double value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern EThresholdUnit GetThresholdUnit([MarshalAs(UnmanagedType.BStr), In] string memberName);
        /// <summary>
        /// The unit is set apart from the value, so changing both costs two calls into the COM
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        public virtual extern void SetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }
}
