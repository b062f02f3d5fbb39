/*
 * Gives .NET read access to a COM statistics object. Every property has only a getter, so the
 * values are produced by the COM side and each read fetches the current one. GetAlarm takes an
 * alarm type and returns a ComAlarm object for it. The DispId 1 to 6 methods report state, limits
 * and clones. Handlers added to NotifyUpdate or ObjectChanged are connected to the object's event
 * interfaces listed in the class attributes.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Three event interfaces are named in one string, each ended by a null character and the list
    /// by a second one.
    /// </summary>
    [Guid("B5047BE6-8840-4950-AE5D-BA19EB732FE4"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.IOpticalConnectorStatisticRxEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0"), ComImport]
    public class ComOpticalConnectorStatisticRxClass : IOpticalConnectorStatisticRx, ComOpticalConnectorStatisticRx, IOpticalConnectorStatisticRxEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
    {
        /// <summary>
        /// Attaching a handler makes the runtime connect a sink to the COM object's matching event
        /// interface.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// The clone is marshalled as IDispatch and arrives as a plain object, so it must be cast
        /// before typed use.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetClone();
        /// <summary>
        /// 0x19 is 25. The property DispIds that follow run without a break from 26 to 40. The
        /// argument is an enum passed by value, and the result is a separate ComAlarm COM object.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EOpticalConnAlarmTypeRx AlarmType);
        /// <summary>
        /// Frequency and NominalFrequency are VARIANTs, so they surface as object, unlike the
        /// double power properties below. Check the runtime type before converting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        public virtual extern object Frequency { [System.Runtime.InteropServices.DispId(26)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(27)]
        public virtual extern object NominalFrequency { [System.Runtime.InteropServices.DispId(27)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The threshold offsets, the two offset-2 properties and FrequencyOffset2 each return a
        /// ComFrequencyOffset object rather than a number. Read that object's members to get the
        /// value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        public virtual extern ComFrequencyOffset FrequencyOffsetBelowThreshold { [System.Runtime.InteropServices.DispId(28)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(29)]
        public virtual extern ComFrequencyOffset FrequencyOffsetAboveThreshold { [System.Runtime.InteropServices.DispId(29)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
        [System.Runtime.InteropServices.DispId(30)]
        public virtual extern ComFrequencyOffset FrequencyNegativeOffset2 { [System.Runtime.InteropServices.DispId(30)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(31)]
        public virtual extern ComFrequencyOffset FrequencyPositiveOffset2 { [System.Runtime.InteropServices.DispId(31)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(32)]
        public virtual extern bool InputStatus { [System.Runtime.InteropServices.DispId(32)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(33)]
        public virtual extern ComFrequencyOffset FrequencyOffset2 { [System.Runtime.InteropServices.DispId(33)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// PowerLevel (34) and LivePowerLevel (35) have distinct DispIds, so each read is a
        /// separate query to the COM object. Nothing in this class relates one value to the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        public virtual extern double PowerLevel { [System.Runtime.InteropServices.DispId(34)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(35)]
        public virtual extern double LivePowerLevel { [System.Runtime.InteropServices.DispId(35)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The three limit levels are doubles, all read-only, and are fetched on each access like
        /// the rest.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        public virtual extern double PowerLowWarningLevel { [System.Runtime.InteropServices.DispId(36)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(37)]
        public virtual extern double PowerHighWarningLevel { [System.Runtime.InteropServices.DispId(37)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        [System.Runtime.InteropServices.DispId(38)]
        public virtual extern double PowerHighAlarmLevel { [System.Runtime.InteropServices.DispId(38)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// The enum result comes from the COM object. No comparison against the level properties is
        /// made on the managed side.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        public virtual extern EOpticalConnPowerStatus PowerStatus { [System.Runtime.InteropServices.DispId(39)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A bool read from the COM object, last in the 26 to 40 run of read-only properties.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        public virtual extern bool PowerThresholdValidity { [System.Runtime.InteropServices.DispId(40)] [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)] get; }
    }
}
