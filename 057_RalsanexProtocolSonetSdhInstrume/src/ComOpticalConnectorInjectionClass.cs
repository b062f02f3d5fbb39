/*
 * Exposes a COM object, found by the class Guid, that configures alarm injection on an optical
 * connector: which alarm type to generate and whether generation is on. Each extern InternalCall
 * member is forwarded by DispId to the COM object, and no managed code runs. The base members give
 * object state, member state and member limits by member id. GetAvailableAlarmTypes returns a list
 * of alarm types, and AlarmType reads and writes one EOpticalConnAlarmTypeRx value.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The \0-separated, double-\0-ended string names two event source interfaces: the shared base
    /// events and the injection events.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("41EF9838-29CA-46ED-88D9-EA07A0C1C87F"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IOpticalConnectorInjectionEvents\0\0")]
    public class ComOpticalConnectorInjectionClass : IOpticalConnectorInjection, ComOpticalConnectorInjection, IBaseObjectEvents_Event, IOpticalConnectorInjectionEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// DispId 0x19 is 25; the two properties below continue at 0x1a (26) and 0x1b (27).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();

        /// <summary>
        /// The getter and setter share one DispId, so reading and writing go to the same COM
        /// property.
        /// </summary>
        public virtual extern EOpticalConnAlarmTypeRx AlarmType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
            [param: In]
            set;
        }

        /// <summary>
        /// The set value is marked [In], so it is passed to COM and not copied back.
        /// </summary>
        public virtual extern bool AlarmGenerationStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
            [param: In]
            set;
        }
    }
}
