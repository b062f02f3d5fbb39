/*
 * Declares the COM interop surface for two objects. One controls injection in the regenerator
 * section: alarm generation, manual and automated errors, and the transmitted trace. The other
 * holds the expected trace and the TimMonitoringStatus switch on the receive side. Both follow a
 * three-part pattern of dual interface, IDispatch-only interface and ComImport class with extern
 * InternalCall members. Error types and trace text are read and written through paired Get/Set
 * methods keyed by a mode or format argument, while the selected alarm type, trace format and
 * on/off switches are plain properties. The GetAvailable methods return list objects describing
 * what the object offers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Ralsanex.Kernos.Instrument.ObjectFramework;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionInjection

    /// <summary>
    /// Members are declared in vtable order, which is not DispId order. Methods 50 to 53 come
    /// first, then SendManualError at 25 and the properties at 26 to 30, then 54, 59, 56, 57, 55
    /// and 58. Sorting them by DispId would move the vtable slots seen by early-bound callers.
    /// </summary>
    [Guid("F040755F-B5F8-45C6-B22B-3AC57971BEB3")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface  IRegeneratorSectionInjection
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionInjection Properties
        /// <summary>
        /// Returns the alarm types the object offers as a ComAlarmTypeList. The alarm actually
        /// chosen is held separately in the AlarmType property.
        /// </summary>
        [DispId(50)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ComAlarmTypeList GetAvailableAlarmTypes();


        /// <summary>
        /// The mode is passed in, so the returned error type list is requested per
        /// EErrorGenerationMode value, not once for the whole object.
        /// </summary>
        [DispId(51)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ComErrorTypeList GetAvailableErrorTypes(
                Ralsanex.Protocol.SonetSdh.Instrument8100.EErrorGenerationMode errorInjectionMode);


        /// <summary>
        /// GetErrorType and SetErrorType both take the generation mode as their first argument. An
        /// error type is therefore addressed per mode, not through a single property.
        /// </summary>
        [DispId(52)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionErrorType GetErrorType(
                Ralsanex.Protocol.SonetSdh.Instrument8100.EErrorGenerationMode errorInjectionMode);


        [DispId(53)]
        void SetErrorType(
                Ralsanex.Protocol.SonetSdh.Instrument8100.EErrorGenerationMode errorInjectionMode,
                Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionErrorType errorType);
        /// <summary>
        /// SendManualError takes no arguments, so whatever it sends is determined by state already
        /// set on the object through the other members.
        /// </summary>
        [DispId(25)]
        void SendManualError();


        /// <summary>
        /// Unlike the statistics interfaces, these properties have setters. In COM, the get and put
        /// of one property share a single DispId, which here is 26.
        /// </summary>
        [DispId(26)]
        bool AlarmGenerationStatus
        {
            get;
            set;
        }


        [DispId(27)]
        bool AutomatedErrorGenerationStatus
        {
            get;
            set;
        }


        [DispId(28)]
        bool AutomatedErrorContinuousModeStatus
        {
            get;
            set;
        }


        /// <summary>
        /// AmountOfManualErrors is an int and AutomatedErrorRate below is a double. The interface
        /// imposes no range on either; limits, if any, come from the COM object, and
        /// GetMemberMinValue and GetMemberMaxValue can be asked for them by member id.
        /// </summary>
        [DispId(29)]
        int AmountOfManualErrors
        {
            get;
            set;
        }


        [DispId(30)]
        double AutomatedErrorRate
        {
            get;
            set;
        }


        /// <summary>
        /// AlarmType sits at DispId 54 with the methods numbered 50 and up, not with the 25 to 30
        /// property block, although it is declared right after that block.
        /// </summary>
        [DispId(54)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionAlarmType AlarmType
        {
            get;
            set;
        }


        [DispId(59)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ComTraceFormatList GetAvailableTraceFormats();


        /// <summary>
        /// The argument is named TraceFormat, like the property at DispId 55, but here it is only a
        /// parameter. The trace text is selected by this argument independently of the property's
        /// current value.
        /// </summary>
        [DispId(56)]
        string GetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat TraceFormat);


        /// <summary>
        /// The trace text crosses as a BSTR, as the class declaration below spells out. The format
        /// argument picks which trace text is written.
        /// </summary>
        [DispId(57)]
        void SetTrace(
                Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat TraceFormat,
                string strTrace);


        [DispId(55)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat TraceFormat
        {
            get;
            set;
        }


        /// <summary>
        /// TraceStatus is the boolean switch placed last in vtable order, at DispId 58, even though
        /// DispId 59 was declared earlier.
        /// </summary>
        [DispId(58)]
        bool TraceStatus
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// This is the IDispatch-only twin, built on the COM form of the base interface. Its members
    /// repeat the dual interface with the same DispIds, so late-bound callers reach the same
    /// members.
    /// </summary>
    [Guid("BA266833-B88D-4D3D-8219-0455FE2CD585")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface  ComRegeneratorSectionInjection
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObjectCom
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionInjection Properties
        [DispId(50)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ComAlarmTypeList GetAvailableAlarmTypes();


        [DispId(51)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ComErrorTypeList GetAvailableErrorTypes(
                Ralsanex.Protocol.SonetSdh.Instrument8100.EErrorGenerationMode errorInjectionMode);


        [DispId(52)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionErrorType GetErrorType(
                Ralsanex.Protocol.SonetSdh.Instrument8100.EErrorGenerationMode errorInjectionMode);


        [DispId(53)]
        void SetErrorType(
                Ralsanex.Protocol.SonetSdh.Instrument8100.EErrorGenerationMode errorInjectionMode,
                Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionErrorType errorType);
        [DispId(25)]
        void SendManualError();


        [DispId(26)]
        bool AlarmGenerationStatus
        {
            get;
            set;
        }


        [DispId(27)]
        bool AutomatedErrorGenerationStatus
        {
            get;
            set;
        }


        [DispId(28)]
        bool AutomatedErrorContinuousModeStatus
        {
            get;
            set;
        }


        [DispId(29)]
        int AmountOfManualErrors
        {
            get;
            set;
        }


        [DispId(30)]
        double AutomatedErrorRate
        {
            get;
            set;
        }


        [DispId(54)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ERegeneratorSectionAlarmType AlarmType
        {
            get;
            set;
        }


        [DispId(59)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ComTraceFormatList GetAvailableTraceFormats();


        [DispId(56)]
        string GetTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat TraceFormat);


        [DispId(57)]
        void SetTrace(
                Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat TraceFormat,
                string strTrace);


        [DispId(55)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat TraceFormat
        {
            get;
            set;
        }


        [DispId(58)]
        bool TraceStatus
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// This is a ComImport wrapper whose Guid repeats that of ComRegeneratorSectionInjection. Its
    /// event sources are the base object events and this object's own events, in a null-separated
    /// list ended by a double null.
    /// </summary>
    [ComImport]
    [Guid("BA266833-B88D-4D3D-8219-0455FE2CD585")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjectionEvents\0\0")]
    public class  ComRegeneratorSectionInjectionClass
           : IRegeneratorSectionInjection, ComRegeneratorSectionInjection, IBaseObjectEvents_Event, IRegeneratorSectionInjectionEvents_Event
    {

        #region Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject Methods
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();


        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        #endregion

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionInjection Properties
        /// <summary>
        /// The class lists its members in a different order from the interfaces. That does not
        /// matter, because a ComImport class's members are matched to interface members by name and
        /// signature, and calls go through whichever interface the caller used.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SendManualError();


        /// <summary>
        /// [param: In] on a setter marks the value as passed into the COM object only. Nothing
        /// flows back through the setter.
        /// </summary>
        [DispId(26)]
        public virtual extern bool AlarmGenerationStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        [DispId(27)]
        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        [DispId(28)]
        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        [DispId(29)]
        public virtual extern int AmountOfManualErrors
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        [DispId(30)]
        public virtual extern double AutomatedErrorRate
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        [DispId(50)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarmTypeList GetAvailableAlarmTypes();


        /// <summary>
        /// The enum argument crosses by value as its underlying integer. The list comes back as a
        /// COM interface pointer wrapped as a ComErrorTypeList.
        /// </summary>
        [DispId(51)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComErrorTypeList GetAvailableErrorTypes(
                [In] EErrorGenerationMode errorInjectionMode);


        [DispId(52)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern ERegeneratorSectionErrorType GetErrorType(
                [In] EErrorGenerationMode errorInjectionMode);


        [DispId(53)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetErrorType(
                [In] EErrorGenerationMode errorInjectionMode,
                [In] ERegeneratorSectionErrorType errorType);


        [DispId(54)]
        public virtual extern ERegeneratorSectionAlarmType AlarmType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        [DispId(55)]
        public virtual extern ETraceFormat TraceFormat
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        [DispId(59)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTraceFormatList GetAvailableTraceFormats();


        /// <summary>
        /// The trace text is returned as a BSTR, and the format argument selects which trace is
        /// read.
        /// </summary>
        [DispId(56)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTrace(
                [In] ETraceFormat TraceFormat);


        /// <summary>
        /// Both arguments are input-only. The string goes as a BSTR, so a managed null crosses as a
        /// null BSTR rather than an empty string.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetTrace(
                [In] ETraceFormat TraceFormat,
                [In] [MarshalAs(UnmanagedType.BStr)] string strTrace);


        [DispId(58)]
        public virtual extern bool TraceStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        #endregion
    }
    #endregion

    #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionInjectionRx

    /// <summary>
    /// This is the receive-side object. Its DispIds 25 to 29 overlap numbers used by the injection
    /// interface but name different members, because DispIds are only meaningful within one
    /// interface. Vtable order here is 29, 26, 27, 25, 28.
    /// </summary>
    [Guid("775DC86C-474E-47F9-8F34-09063DF659C0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface  IRegeneratorSectionInjectionRx
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionInjectionRx Properties
        [DispId(29)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ComTraceFormatList GetAvailableTraceFormats();


        /// <summary>
        /// The expected trace is read and written per ETraceFormat. This mirrors GetTrace and
        /// SetTrace on the injection object, but for the value checked on receive rather than the
        /// one sent.
        /// </summary>
        [DispId(26)]
        string GetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat ExpectedTraceFormat);


        [DispId(27)]
        void SetExpectedTrace(
                Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat ExpectedTraceFormat,
                string expectedTrace);
        [DispId(25)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat ExpectedTraceFormat
        {
            get;
            set;
        }


        /// <summary>
        /// TimMonitoringStatus is a boolean switch with getter and setter under DispId 28.
        /// </summary>
        [DispId(28)]
        bool TimMonitoringStatus
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// This is the IDispatch-only twin, with the same members and DispIds as
    /// IRegeneratorSectionInjectionRx.
    /// </summary>
    [Guid("63EF7399-6EB7-4B7E-AC08-274C9EF1FE24")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface  ComRegeneratorSectionInjectionRx
           : Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObjectCom
    {

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionInjectionRx Properties
        [DispId(29)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ComTraceFormatList GetAvailableTraceFormats();


        [DispId(26)]
        string GetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat ExpectedTraceFormat);


        [DispId(27)]
        void SetExpectedTrace(
                Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat ExpectedTraceFormat,
                string expectedTrace);
        [DispId(25)]
        Ralsanex.Protocol.SonetSdh.Instrument8100.ETraceFormat ExpectedTraceFormat
        {
            get;
            set;
        }


        [DispId(28)]
        bool TimMonitoringStatus
        {
            get;
            set;
        }
        #endregion
    }


    /// <summary>
    /// This ComImport wrapper's Guid repeats that of ComRegeneratorSectionInjectionRx. Its second
    /// event source is the Rx events interface.
    /// </summary>
    [ComImport]
    [Guid("63EF7399-6EB7-4B7E-AC08-274C9EF1FE24")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IRegeneratorSectionInjectionRxEvents\0\0")]
    public class  ComRegeneratorSectionInjectionRxClass
           : IRegeneratorSectionInjectionRx, ComRegeneratorSectionInjectionRx, IBaseObjectEvents_Event, IRegeneratorSectionInjectionRxEvents_Event
    {

        #region Ralsanex.Kernos.Instrument.ObjectFramework.IBaseObject Methods
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetObjectState();


        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern EObjectState GetMemberState(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue(
                [In] [MarshalAs(UnmanagedType.BStr)] string memberId);


        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        #endregion

        #region Ralsanex.Protocol.SonetSdh.Instrument8100.IRegeneratorSectionInjectionRx Properties
        /// <summary>
        /// ExpectedTraceFormat is declared first in the class but fourth in the interfaces. The
        /// class order has no effect on the interface vtables.
        /// </summary>
        [DispId(25)]
        public virtual extern ETraceFormat ExpectedTraceFormat
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }


        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComTraceFormatList GetAvailableTraceFormats();


        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetExpectedTrace(
                [In] ETraceFormat ExpectedTraceFormat);


        /// <summary>
        /// The expected trace string crosses as an input-only BSTR, with the format argument
        /// choosing which expected trace it sets.
        /// </summary>
        [DispId(27)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetExpectedTrace(
                [In] ETraceFormat ExpectedTraceFormat,
                [In] [MarshalAs(UnmanagedType.BStr)] string expectedTrace);


        [DispId(28)]
        public virtual extern bool TimMonitoringStatus
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }
        #endregion
    }
    #endregion
}
