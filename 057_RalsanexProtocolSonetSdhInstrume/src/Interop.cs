/*
 * Declares managed wrappers for the COM classes of an instrument object model, so .NET code can
 * create and drive them. Each class is marked ComImport with a fixed GUID and extern members, so
 * the runtime forwards every call to the native object through the implemented interfaces. Strings
 * cross as BSTR, variants as object, and interface pointers as the Com* types. The configuration,
 * injection and statistic classes share one base member set with dispatch ids 1 to 5 and the
 * NotifyUpdate event, then add their own members from id 25 or 50. The list and device classes
 * expose only get-only data.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Wraps the COM class whose CLSID is the GUID. ClassInterfaceType.None means no class
    /// interface is generated, so callers reach members through the implemented interfaces. The
    /// ComSourceInterfaces string lists event source interfaces separated by a null character and
    /// ended by a double null. Dropping a name or a separator changes which event interfaces the
    /// runtime connects to.
    /// </summary>
    [GuidAttribute("90338498-65D5-4532-A33D-0D27956DB946")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBackplaneSynchronizationStat" +
        "isticTxEvents\0\0")]
    public class ComBackplaneSynchronizationStatisticTxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBackplaneSynchronizationStatisticTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComBackplaneSynchronizationStatisticTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBackplaneSynchronizationStatisticTxEvents_Event {
        /// <summary>
        /// Adding a handler makes the runtime connect to the native object's connection point for
        /// IBaseObjectEvents. Handlers run when the native side raises the notification.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        /// <summary>
        /// Dispatch ids 1 to 5 are identical on every object class in this namespace, so late-bound
        /// callers can use one id table for these shared members.
        /// </summary>
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        /// <summary>
        /// The memberId is passed as a BSTR without any managed check, so an unknown or misspelled
        /// id is only caught, if at all, by the native object.
        /// </summary>
        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// The result arrives as a VARIANT mapped to object, so callers must convert it to the type
        /// they expect before using it.
        /// </summary>
        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Returns a COM interface pointer wrapped as ComMemberList; holding the wrapper keeps the
        /// native list referenced until the wrapper is released.
        /// </summary>
        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// Class-specific members start at dispatch id 25, leaving a gap after the shared ids. The
        /// EBackplaneSynchronizationAlarmTypeTx argument crosses as its integer value.
        /// </summary>
        [DispIdAttribute(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EBackplaneSynchronizationAlarmTypeTx AlarmType);
    }
    
    /// <summary>
    /// Read-only collection wrapper; implementing IEnumerable lets foreach walk the native
    /// collection.
    /// </summary>
    [GuidAttribute("CA0E445B-7E5F-443B-9E3D-F90045CD969C")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class ComClockModeListClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IClockModeList, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComClockModeList, System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch id -4 is the standard COM new-enumerator id. The custom marshaler turns the
        /// returned IEnumVARIANT into a managed IEnumerator, so each item arrives as object and
        /// must be cast to int.
        /// </summary>
        [DispIdAttribute(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarsh" +
            "aler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f" +
            "5f7f11d50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Dispatch id 0 makes this indexer the COM default member. The native object decides the
        /// index base and what happens outside the valid range.
        /// </summary>
        public virtual extern int this[[In] int Index]
        {
            [DispIdAttribute(0)] get;
        }

        public virtual extern int Count
        {
            [DispIdAttribute(1)] get;
        }
    }
    
    /// <summary>
    /// Exposes identification strings of a device. Every property is get-only and returned as a
    /// BSTR, and this class declares no event source interfaces.
    /// </summary>
    [GuidAttribute("7CE5DA66-623D-4E8A-9A80-22C3E99C81F7")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    public class ComDeviceClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDevice, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComDevice {
        
        public virtual extern string HostingModuleShortName
        {
            [DispIdAttribute(1)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }

        public virtual extern string PartNumber
        {
            [DispIdAttribute(2)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }

        public virtual extern string SerialNumber
        {
            [DispIdAttribute(3)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }

        public virtual extern string Revision
        {
            [DispIdAttribute(4)] [return: MarshalAs(UnmanagedType.BStr)] get;
        }
    }
    
    /// <summary>
    /// Receive-side configuration class: the shared base members and event, plus framing members
    /// starting at dispatch id 50.
    /// </summary>
    [GuidAttribute("69C20F94-550C-4EC9-82E7-A193259AB2EC")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1ConfigurationRxEvents\0\0")]
    public class ComDs1ConfigurationRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1ConfigurationRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComDs1ConfigurationRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1ConfigurationRxEvents_Event {
        /// <summary>
        /// Same NotifyUpdate wiring as the other object classes, listed first in
        /// ComSourceInterfaces.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// The returned ComFramingList wraps a native list; which EDs1Framing values it holds is
        /// decided by the native object.
        /// </summary>
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComFramingList GetAvailableFramings();

        /// <summary>
        /// The getter and setter share dispatch id 51, as COM property get and put do. A value
        /// assigned here goes straight to the native object, which accepts or rejects it.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1Framing Framing
        {
            [DispIdAttribute(51)] get;
            [DispIdAttribute(51)] [param: In] set;
        }

    }
    
    /// <summary>
    /// Transmit-side counterpart with the same members and dispatch ids as the receive class above,
    /// but a different GUID and event interface. Swapping the GUIDs would create the other native
    /// class.
    /// </summary>
    [GuidAttribute("15040D01-A3A5-41BF-957B-D86AE76DAFDB")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1ConfigurationTxEvents\0\0")]
    public class ComDs1ConfigurationTxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1ConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComDs1ConfigurationTx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1ConfigurationTxEvents_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// Same dispatch id 50 as on the receive class; the two lists come from different native
        /// objects and need not match.
        /// </summary>
        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComFramingList GetAvailableFramings();

        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1Framing Framing
        {
            [DispIdAttribute(51)] get;
            [DispIdAttribute(51)] [param: In] set;
        }

    }
    
    /// <summary>
    /// Adds injection controls to the base members: SendManualError with AmountOfManualErrors,
    /// automated settings at ids 27, 28 and 30, and alarm and error type selection at ids 50 to 54.
    /// </summary>
    [GuidAttribute("D7FFD791-B97B-4EAA-AD0C-57D2A2BB4D0E")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1InjectionEvents\0\0")]
    public class ComDs1InjectionClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1Injection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComDs1Injection, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1InjectionEvents_Event {
        /// <summary>
        /// Raised through the same IBaseObjectEvents connection point as on the other object
        /// classes.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// Takes no arguments and returns nothing, so managed code gets no result or count back
        /// from the call itself.
        /// </summary>
        [DispIdAttribute(25)]
        public virtual extern void SendManualError();

        /// <summary>
        /// Each get/set pair below shares one dispatch id, from 26 to 30 in declaration order.
        /// </summary>
        public virtual extern bool AlarmGenerationStatus
        {
            [DispIdAttribute(26)] get;
            [DispIdAttribute(26)] [param: In] set;
        }


        public virtual extern bool AutomatedErrorGenerationStatus
        {
            [DispIdAttribute(27)] get;
            [DispIdAttribute(27)] [param: In] set;
        }


        public virtual extern bool AutomatedErrorContinuousModeStatus
        {
            [DispIdAttribute(28)] get;
            [DispIdAttribute(28)] [param: In] set;
        }


        /// <summary>
        /// Marshalled as a 32-bit int; any range limits are enforced, if at all, by the native
        /// object.
        /// </summary>
        public virtual extern int AmountOfManualErrors
        {
            [DispIdAttribute(29)] get;
            [DispIdAttribute(29)] [param: In] set;
        }


        /// <summary>
        /// Marshalled as a double; the native object applies any limits.
        /// </summary>
        public virtual extern double AutomatedErrorRate
        {
            [DispIdAttribute(30)] get;
            [DispIdAttribute(30)] [param: In] set;
        }


        [DispIdAttribute(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarmTypeList GetAvailableAlarmTypes();

        /// <summary>
        /// The EErrorGenerationMode argument selects which list is returned. Pass the same mode to
        /// GetErrorType and SetErrorType.
        /// </summary>
        [DispIdAttribute(51)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComErrorTypeList GetAvailableErrorTypes([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);

        /// <summary>
        /// The mode argument selects which error type is read. SetErrorType takes the same mode
        /// first, then the EDs1ErrorType to store.
        /// </summary>
        [DispIdAttribute(52)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1ErrorType GetErrorType([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode);

        [DispIdAttribute(53)]
        public virtual extern void SetErrorType([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EErrorGenerationMode errorInjectionMode, [In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1ErrorType errorType);

        /// <summary>
        /// Get and put share dispatch id 54. This property uses EDs1AlarmType, the same enum that
        /// GetAlarm on the statistic class below takes.
        /// </summary>
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1AlarmType AlarmType
        {
            [DispIdAttribute(54)] get;
            [DispIdAttribute(54)] [param: In] set;
        }

    }
    
    /// <summary>
    /// Receive statistics class: beyond the base members, it exposes per-type alarm and error
    /// objects looked up by enum value at dispatch ids 25 and 26.
    /// </summary>
    [GuidAttribute("5B7096EE-61ED-4CF9-AD3C-B1D87421BF91")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [ComSourceInterfacesAttribute("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents" +
        "\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1StatisticRxEvents\0\0")]
    public class ComDs1StatisticRxClass : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1StatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComDs1StatisticRx, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents_Event, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IDs1StatisticRxEvents_Event {
        /// <summary>
        /// Shares the IBaseObjectEvents connection point with the other classes; the second listed
        /// source is IDs1StatisticRxEvents.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        
        [DispIdAttribute(1)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

        [DispIdAttribute(2)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);

        [DispIdAttribute(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComMemberList GetAvailableMembers();

        /// <summary>
        /// Each call returns a native interface pointer wrapped as ComAlarm for the given
        /// EDs1AlarmType.
        /// </summary>
        [DispIdAttribute(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1AlarmType AlarmType);

        /// <summary>
        /// Returns a ComError wrapper for the given EDs1ErrorType. Holding it keeps that COM object
        /// referenced until the wrapper is released.
        /// </summary>
        [DispIdAttribute(26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError([In] Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs1ErrorType errorType);
    }
}
