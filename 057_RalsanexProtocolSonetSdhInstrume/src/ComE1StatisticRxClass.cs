/*
 * Wraps a COM object that reports received E1 alarms, errors and spare-bit values as a .NET class.
 * Every member is an extern stub, and the runtime forwards it by DispId to the COM object. DispIds
 * 1 to 5 give the same state and member queries as the other objects in this namespace. Apart from
 * the NotifyUpdate event, everything here is read-only: alarm and error objects are fetched one
 * type at a time, and spare bits come as plain integers with matching masks.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// This CLSID creates the receive-statistics COM object when constructed with "new". The listed
    /// source interfaces decide which events the object can deliver to managed handlers.
    /// </summary>
    [ComImport, Guid("0D95FC31-5B39-4EE6-8CC3-40802659E43A"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces(typeof(IBaseObjectEvents), typeof(IE1StatisticRxEvents))]
    public class ComE1StatisticRxClass : IE1StatisticRx, ComE1StatisticRx, IBaseObjectEvents_Event, IE1StatisticRxEvents_Event
    {
        /// <summary>
        /// Handlers attach through the IBaseObjectEvents connection point. On a change, a caller
        /// can re-read the getters below for current values.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The parameter uses the same EE1AlarmType enum as the injection object's AlarmType, so a
        /// value chosen there can be passed here to read its received counterpart. The result is a
        /// runtime-wrapped COM interface.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EE1AlarmType AlarmType);
        /// <summary>
        /// Takes the EE1ErrorType used by the injection side's SetErrorType and returns the
        /// matching ComError wrapper from the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([In] EE1ErrorType errorType);
        /// <summary>
        /// Unlike the injection object, the SpareBit properties here expose only getters, so
        /// received values cannot be written back.
        /// </summary>
        public virtual extern int SpareBitSi0
        {
            [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSi1
        {
            [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa4
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
            get;
        }
        public virtual extern int SpareBitSa5
        {
            // DispId 30 is decimal for 0x1e, which fits between 0x1d and 0x1f.
            [DispId(30), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa6
        {
            [DispId(0x1f), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa7
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)]
            get;
        }
        public virtual extern int SpareBitSa8
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
            get;
        }
        public virtual extern int SpareBitTs16
        {
            [DispId(0x22), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// The Mask getters run from 0x23 to 0x2a, with 40 written in decimal for 0x28. They pair
        /// one-to-one with the SpareBit getters above.
        /// </summary>
        public virtual extern int SpareBitSi0Mask
        {
            [DispId(0x23), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSi1Mask
        {
            [DispId(0x24), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa4Mask
        {
            [DispId(0x25), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa5Mask
        {
            [DispId(0x26), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa6Mask
        {
            [DispId(0x27), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa7Mask
        {
            [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        public virtual extern int SpareBitSa8Mask
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
            get;
        }
        public virtual extern int SpareBitTs16Mask
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
            get;
        }
    }
}
