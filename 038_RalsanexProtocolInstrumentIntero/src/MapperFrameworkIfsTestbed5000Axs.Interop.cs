/*
 * Declares managed views of COM interfaces for a protocol instrument. They cover transmit
 * configuration, error and alarm injection, threshold settings and statistics, ping injection and
 * ping statistics, ID and type lists, firmware-update progress events, and RFC 2544 back-to-back
 * results. Every interface is ComImport, so the runtime forwards each call to the COM object
 * behind the wrapper. Most statistic and injection interfaces repeat the same six object-state and
 * member-query methods as their first slots. Other members follow after them. Callers get a
 * wrapper from the COM side and cast it to one of these interfaces; each failed call surfaces as
 * an exception.
 */
using System.Runtime.CompilerServices;
using System.Collections;
using Ralsanex.Protocol.Instrument.Interop;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {

    /// <summary>
    /// ComImport gives this interface no managed body, and the Guid must equal the COM IID exactly.
    /// Flags 0x1040 mark it as dual and dispatchable. The base interface's methods are not
    /// inherited into this COM vtable, so the six shared methods are declared again here. Their
    /// declaration order sets the slot each call uses, so members must not be reordered, inserted
    /// or removed.
    /// </summary>
    [ComImport, Guid("09651520-9024-4DB7-B3C7-1CED538E9FEE"), TypeLibType((short)0x1040)]
    public interface IPcsConfigurationTx : IBaseConfiguration {
        
        /// <summary>
        /// InternalCall means the runtime supplies the body and routes the call through the COM
        /// vtable. No HRESULT is returned, so a failure HRESULT is thrown as a COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        
        /// <summary>
        /// The member identifier crosses as a BSTR. The enum result reports the state of that one
        /// member, while GetObjectState reports the state of the whole object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// Struct on an object return means a VARIANT, so the boxed type depends on the member
        /// queried. Callers must check the runtime type before unboxing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        /// <summary>
        /// The list comes back as a raw interface pointer, not through IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        /// <summary>
        /// The clone comes back as an IDispatch object. Casting it to a ComImport interface
        /// triggers QueryInterface, and an unsupported interface gives an InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
    }

    /// <summary>
    /// The first six slots repeat those of the configuration interface in the same order. The
    /// injection-specific members follow, and their order must stay as written.
    /// </summary>
    [ComImport, Guid("AB8B400C-6177-4EC7-861A-C367C9DD31DF"), TypeLibType((short)0x1040)]
    public interface IPcsInjection : IBaseInjection {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// Takes no arguments and returns nothing. A rejected request is seen only as a thrown
        /// COMException.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        void SendManualError();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(50)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        
        /// <summary>
        /// The list of error types is chosen by the generation mode passed in, so different modes
        /// can yield different lists.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComErrorTypeList GetAvailableErrorTypes([In] EErrorGenerationMode errorInjectionMode);
        
        /// <summary>
        /// GetErrorType and SetErrorType both take the mode, so the error type is read and written
        /// for a given mode. A value taken from GetAvailableErrorTypes for that same mode comes
        /// from the list this object offers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(53)]
        EPcsErrorType GetErrorType([In] EErrorGenerationMode errorInjectionMode);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
        void SetErrorType([In] EErrorGenerationMode errorInjectionMode, [In] EPcsErrorType errorType);
    }

    /// <summary>
    /// This interface has the same six leading slots as the others, followed by per-type alarm and
    /// error lookups and a link flag.
    /// </summary>
    [ComImport, TypeLibType((short)0x1040), Guid("1F7368B8-EE24-472C-9A8F-E5F0C0A304FA")]
    public interface IPcsStatisticRx : IBaseObject {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// One alarm object is returned per EPcsAlarmType value; GetError below works the same way
        /// for EPcsErrorType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm([In] EPcsAlarmType pcsAlarmType);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComError GetError([In] EPcsErrorType pcsErrorType);
        /// <summary>
        /// This get-only property still takes one vtable slot after GetError, so it must stay last.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        bool LinkStatus { get; }
    }

    /// <summary>
    /// Threshold values and units are stored separately. Each is read and written by member name,
    /// after the six shared slots.
    /// </summary>
    [ComImport, TypeLibType((short)0x1040), Guid("54246D5C-448B-4D86-A76C-EB0B956ADB52")]
    public interface IPcsThresholdInjection : IBaseThresholdInjection {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// The value is a double keyed by the BSTR member name; its unit is read and written
        /// separately through the unit methods below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        double GetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        void SetThresholdValue([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] double value);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        EThresholdUnit GetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        void SetThresholdUnit([In, MarshalAs(UnmanagedType.BStr)] string memberName, [In] EThresholdUnit theUnit);
    }

    /// <summary>
    /// This interface adds a single crossing-indication query to the six shared slots.
    /// </summary>
    [ComImport, TypeLibType((short)0x1040), Guid("C19D7EA9-648D-4EFD-93E4-EAAAEDBBD9EE")]
    public interface IPcsThresholdStatistic : IBaseThresholdStatistic {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        /// <summary>
        /// The crossing indication is reported per member name, using the same naming as the
        /// threshold-injection interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        ECrossingIndication GetThresholdCrossingIndication([In, MarshalAs(UnmanagedType.BStr)] string memberName);
    }

    /// <summary>
    /// Each get/set property below takes two vtable slots, getter before setter, in declaration
    /// order. Adding, removing or reordering a property shifts every slot after it.
    /// </summary>
    [ComImport, Guid("5A76FE36-04FB-41C4-B000-882EC7CF6700"), TypeLibType((short)0x1040)]
    public interface IPingInjection : IBaseInjection {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        void SendManualError();
        /// <summary>
        /// Strings in these properties carry no MarshalAs, so they use the default COM interface
        /// string marshalling, which is BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        bool ActivationStatus { get; set; }

        [System.Runtime.InteropServices.DispId(27)]
        bool QuickPingStatus { get; set; }

        [System.Runtime.InteropServices.DispId(28)]
        bool ContinuousModeStatus { get; set; }

        /// <summary>
        /// DestinationIp and QuickPingDestIp are separate properties, so setting one does not
        /// change the other.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        string DestinationIp { get; set; }

        [System.Runtime.InteropServices.DispId(30)]
        string QuickPingDestIp { get; set; }

        [System.Runtime.InteropServices.DispId(31)]
        int Timeout { get; set; }

        [System.Runtime.InteropServices.DispId(32)]
        int Ttl { get; set; }

        [System.Runtime.InteropServices.DispId(33)]
        int Tos { get; set; }

        [System.Runtime.InteropServices.DispId(34)]
        int AttemptCount { get; set; }

        [System.Runtime.InteropServices.DispId(35)]
        int AttemptDelay { get; set; }

        [System.Runtime.InteropServices.DispId(36)]
        int FrameSize { get; set; }

        [System.Runtime.InteropServices.DispId(37)]
        int StreamIndex { get; set; }

        [System.Runtime.InteropServices.DispId(38)]
        bool UsingInterface { get; set; }

        [System.Runtime.InteropServices.DispId(39)]
        int FlowLabel { get; set; }
    }

    /// <summary>
    /// Implementing IEnumerable lets foreach walk the COM collection through the GetEnumerator
    /// slot. Items can also be read by index through the indexer and Count.
    /// </summary>
    [ComImport, TypeLibType((short)0x1040), Guid("92B6E358-D2E2-4F5A-803D-ADAC6D4450DB")]
    public interface IPingRecordList : IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM new-enum member. The custom marshaler wraps the returned
        /// IEnumVARIANT as an IEnumerator.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes the indexer the COM default member, and IndexerName exposes it as Item.
        /// Each element comes back as an untyped object, so callers must cast it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
        /// <summary>
        /// Count follows the indexer here but comes before it in the ID and type lists. The vtable
        /// follows each interface's own order, so the lists must not be aligned with one another.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }
    }

    /// <summary>
    /// The packet counts, loss percentage, round-trip values and record list are read-only
    /// properties. They sit after the six shared slots in the order shown.
    /// </summary>
    [ComImport, Guid("8FCB0C7C-7E4A-4D05-B7D2-19D60EC3FFBD"), TypeLibType((short)0x1040)]
    public interface IPingStatistic : IBaseObject {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        EObjectState GetObjectState();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComMemberList GetAvailableMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetClone();
        /// <summary>
        /// RxPacketCount and TxPacketCount are object, so a VARIANT whose numeric type is set by
        /// the COM side; unbox by checking its type first.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        object RxPacketCount { get; }

        [System.Runtime.InteropServices.DispId(8)]
        object TxPacketCount { get; }
        /// <summary>
        /// LostPercent is the only floating-point statistic; the three round-trip values below are
        /// integers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        double LostPercent { get; }

        [System.Runtime.InteropServices.DispId(10)]
        int MinRoundTrip { get; }

        [System.Runtime.InteropServices.DispId(11)]
        int MaxRoundTrip { get; }

        [System.Runtime.InteropServices.DispId(12)]
        int AvgRoundTrip { get; }

        /// <summary>
        /// RecordList returns a whole collection object, while RecordCount and RecordReceived give
        /// quick checks without enumerating it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        ComPingRecordList RecordList { get; }

        [System.Runtime.InteropServices.DispId(14)]
        int RecordCount { get; }

        [System.Runtime.InteropServices.DispId(15)]
        bool RecordReceived { get; }
    }

    /// <summary>
    /// InterfaceType 2 makes this an IDispatch-only source interface. The COM object calls it by
    /// DispId, not by vtable slot, so the DispIds must match while member order does not matter.
    /// </summary>
    [ComImport, InterfaceType((short)2), TypeLibType((short)0x1000), Guid("3D701EF1-C874-4B33-AD72-D9CBA422684C")]
    public interface IPingStatisticEvents {
        
        /// <summary>
        /// Each new ping record is delivered as a single BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(25)]
        void RecordAdded([In, MarshalAs(UnmanagedType.BStr)] string pNewPingRecord);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(26)]
        void Created();
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        void Cleared();
    }

    /// <summary>
    /// Each event delegate mirrors the parameters of one method of the events interface.
    /// ComVisible(false) keeps the delegates from being exposed to COM. If an event method changes,
    /// its delegate must change with it.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPingStatisticEvents_ClearedEventHandler();

    [ComVisible(false)]
    public delegate void IPingStatisticEvents_CreatedEventHandler();

    /// <summary>
    /// This delegate carries the same BSTR marshalling as RecordAdded, so the string passes through
    /// to handlers unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void IPingStatisticEvents_RecordAddedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string pNewPingRecord);

    /// <summary>
    /// This collection has the same enumerator pattern as the ping record list, but its indexer
    /// returns int port IDs and Count comes before the indexer.
    /// </summary>
    [ComImport, TypeLibType((short)0x1040), Guid("AC173958-9DE8-4B8E-B7C5-B51EEEC6B130")]
    public interface IPortIdList : IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Index 2 returns the third ID, provided Count is at least 3.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    /// <summary>
    /// Same layout as the port ID list; each item is an int port type value.
    /// </summary>
    [ComImport, Guid("63C2C6BD-7018-4904-8F7B-BFBC3BDE26B8"), TypeLibType((short)0x1040)]
    public interface IPortTypeList : IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    /// <summary>
    /// This is an IDispatch-only event source that reports progress for three kinds of update. Each
    /// call pairs an int progress value with a state enum specific to that kind of update.
    /// </summary>
    [ComImport, TypeLibType((short)0x1000), Guid("B59EC715-C96E-4F95-91AE-97704BB6AC42"), InterfaceType((short)2)]
    public interface IProtocolInstrumentEvents {
        
        /// <summary>
        /// Progress and state arrive together, so handlers can act on the state without waiting for
        /// a separate event.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void NotifyFwUpdateProgress([In] int progress, [In] EOperationState fwUpdateState);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void NotifyPwUpUpdateProgress([In] int progress, [In] EPowerUpOperationState pwUpUpdateState);
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void NotifyResumeUpdateProgress([In] int progress, [In] EResumeOperationState resumeUpdateState);
    }

    /// <summary>
    /// These three delegates match the three event methods one for one, including the order and
    /// types of their parameters.
    /// </summary>
    [ComVisible(false)]
    public delegate void IProtocolInstrumentEvents_NotifyFwUpdateProgressEventHandler([In] int progress, [In] EOperationState fwUpdateState);

    [ComVisible(false)]
    public delegate void IProtocolInstrumentEvents_NotifyPwUpUpdateProgressEventHandler([In] int progress, [In] EPowerUpOperationState pwUpUpdateState);

    [ComVisible(false)]
    public delegate void IProtocolInstrumentEvents_NotifyResumeUpdateProgressEventHandler([In] int progress, [In] EResumeOperationState resumeUpdateState);

    /// <summary>
    /// Same enumerator, Count and int indexer layout as the port type list, here holding protocol
    /// type values.
    /// </summary>
    [ComImport, Guid("951E56B9-2DD5-4160-94A4-D7F4FF1F9FE8"), TypeLibType((short)0x1040)]
    public interface IProtocolTypeList : IEnumerable {
        
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        int this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }

    /// <summary>
    /// This dual interface has no base interface, so its first slot is GetBps. The vtable follows
    /// declaration order (DispIds 50, 51, 53, 52, 54), not DispId order, so sorting by DispId would
    /// misroute calls.
    /// </summary>
    [Guid("B9D00AF9-DEE3-4471-9B8E-60C4EE8E575E"), TypeLibType((short)0x1040), ComImport]
    public interface IRFC2544BackToBackResult {
        
        /// <summary>
        /// The bit rate depends on which ERFC2544Layer is passed, so a layer must be chosen for
        /// each query.
        /// </summary>
        [DispId(50), MethodImpl(MethodImplOptions.InternalCall)]
        double GetBps([In] ERFC2544Layer layerType);
        
        // Frames per second and frames per burst (the same at every layer).
        [DispId(51)]
        double Fps { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        [DispId(53)]
        double FramesPerBurst { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        
        /// <summary>
        /// The percentage is also per layer, like GetBps.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(52)]
        double GetPercent([In] ERFC2544Layer layerType);
        
        /// <summary>
        /// The per-burst byte count takes a layer, while FramesPerBurst above takes none. Both
        /// describe a burst, but only the byte count is reported per layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(54)]
        double GetBytesPerBurst([In] ERFC2544Layer layerType);
    }
}
