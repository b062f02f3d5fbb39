/*
 * Wraps a COM object that holds threshold settings per named member. Each threshold has a value
 * and a unit, and both are read and written by passing the member name as a BSTR. The shared
 * state, member and clone calls keep dispatch IDs 1 to 6, and the four threshold methods follow at
 * 25 to 28.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("FB58AB93-143C-449F-AB8C-8A9A4D020608"), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IPcsThresholdInjectionEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ComImport]
    public class ComPcsThresholdInjectionClass : IPcsThresholdInjection, ComPcsThresholdInjection, IPcsThresholdInjectionEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();
        /// <summary>
        /// Returns the threshold as a double for the given member name. The unit of that number is
        /// reported separately by GetThresholdUnit.
        /// </summary>
        [DispId(0x19)]
        public virtual extern double GetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// Sets only the numeric value. The unit is kept or changed through SetThresholdUnit, so a
        /// value and a unit written for the same member name together define the threshold.
        /// </summary>
        [DispId(0x1a)]
        public virtual extern void SetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);
        [DispId(0x1b)]
        public virtual extern EThresholdUnit GetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        /// <summary>
        /// The unit parameter is an EThresholdUnit enum, marshaled as its integer value.
        /// </summary>
        [DispId(0x1c)]
        public virtual extern void SetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }
}
