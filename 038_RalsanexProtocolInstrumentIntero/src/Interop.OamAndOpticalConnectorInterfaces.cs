/*
 * Declares managed views of COM dual interfaces for the instrument's OAM and optical-connector
 * configuration, injection, statistic and list objects. These let callers make early-bound vtable
 * calls or late-bound IDispatch calls by DispId. Each object interface first redeclares the six
 * members shared with its base under the same DispIds, then adds its own members. The two list
 * interfaces expose a count, a default indexer and an enumerator bridged from IEnumVARIANT. The
 * interfaces hold no state and contain no code, so every call goes to the unmanaged object behind
 * the runtime callable wrapper, and each Guid, member order and DispId must match the type
 * library.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
 
namespace Ralsanex.Protocol.Instrument.Interop
{
    #region IOamConfiguration interop definition
    /// <summary>
    /// The Guid is the IID the wrapper passes to QueryInterface. FDual with FDispatchable marks the
    /// interface as callable through both its vtable and IDispatch, so slot order and DispIds must
    /// both stay in step with the unmanaged definition.
    /// </summary>
    [ComImport(), Guid("1C116662-8F59-4D92-B430-85BA23D55146"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOamConfiguration : IBaseConfiguration
    {
        /// <summary>
        /// The base members are redeclared with new because a ComImport interface's vtable is built
        /// only from its own declarations. Removing or reordering these six would shift every later
        /// slot and call the wrong unmanaged method.
        /// </summary>
        [DispId(1)]
        new EObjectState GetObjectState();
        /// <summary>
        /// memberId is marshaled as a BSTR, so a null string reaches the unmanaged side as a null
        /// BSTR.
        /// </summary>
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)]string memberId);
        /// <summary>
        /// UnmanagedType.Struct on an object return means the value arrives as a VARIANT and is
        /// unpacked into a boxed managed value, so callers must check its runtime type before
        /// casting.
        /// </summary>
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        /// <summary>
        /// The list comes back as an interface pointer wrapped in a runtime callable wrapper.
        /// </summary>
        [DispId(5)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        /// <summary>
        /// The clone is typed only as IDispatch. Casting it to a specific interface makes the
        /// wrapper call QueryInterface, which throws InvalidCastException if the object does not
        /// support that interface.
        /// </summary>
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// SendLoopbackRequest takes and returns nothing, so a failure reaches managed code only as
        /// an exception mapped from the failing HRESULT.
        /// </summary>
        [DispId(53)]
        void SendLoopbackRequest();
        [DispId(55)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComOamLoopbackRequestList GetAvailableLoopbackRequests();
        [DispId(57)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComOamModeList GetAvailableOamModes();
    }
    #endregion
 
    #region IOamInfoStatistic interop definition
    /// <summary>
    /// Same six leading base members as the configuration interfaces, followed by getters that each
    /// return a separate TLV object.
    /// </summary>
    [ComImport(), Guid("0F173E60-9487-43D4-A300-E83EB67DB3BD"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOamInfoStatistic : IBaseStatistic
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(5)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// The TLV getters take no arguments, so the TLV to read is chosen by the method called.
        /// GetAlarm below instead chooses by an enum argument.
        /// </summary>
        [DispId(50)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComOamInfoTlv GetInfoTlv();
        [DispId(53)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComOamErroredSymbolPeriodTlv GetErroredSymbolPeriodTlv();
        [DispId(54)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComOamErroredFrameTlv GetOamErroredFrameTlv();
        [DispId(55)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComOamErroredFramePeriodTlv GetErroredFramePeriodTlv();
        [DispId(56)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComOamErroredFrameSecondsSummaryTlv GetErroredFrameSecondsSummaryTlv();
        /// <summary>
        /// The enum is passed as its underlying integer, so a value outside the defined
        /// EOamAlarmType members still reaches the unmanaged side unchanged.
        /// </summary>
        [DispId(57)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm(EOamAlarmType oamAlarmType);
    }
    #endregion
 
    #region IOamLoopbackRequestList interop definition
    /// <summary>
    /// Inheriting IEnumerable lets foreach walk the list. The enumerator itself is supplied by the
    /// unmanaged object.
    /// </summary>
    [ComImport, Guid("C21CD085-7FBB-4094-9B56-BA5378744833"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOamLoopbackRequestList : System.Collections.IEnumerable
    {
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The custom marshaler wraps the IEnumVARIANT the object
        /// returns in a managed IEnumerator, and new makes foreach bind to this declaration.
        /// </summary>
        [DispId(-4)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, 
 		           MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Count and the indexer allow index-based loops. Nothing here checks the index range or
        /// whether it starts at 0 or 1; that is decided by the unmanaged list.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// IndexerName exposes the indexer as a member named Item. DispId 0 makes it the default
        /// member, so late-bound callers can index the list without naming Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            // The accessor repeats DispId 0 so the getter itself maps to the default dispatch
            // member.
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    #endregion
 
    #region IOamModeList interop definition
    /// <summary>
    /// Same shape and marshaling as IOamLoopbackRequestList. Only the IID differs, and that IID
    /// decides which unmanaged list interface the wrapper queries.
    /// </summary>
    [ComImport(), Guid("A3427AFA-8BF7-47BA-97AD-72CFB2C4DD51"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOamModeList : System.Collections.IEnumerable
    {
        [DispId(-4)]
        [return : MarshalAs(UnmanagedType.CustomMarshaler, 
 		           MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        [System.Runtime.InteropServices.DispId(1)]
        int Count { get; }

        /// <summary>
        /// Elements come back as object, so each item must be cast to its expected type after
        /// reading.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In] int Index]
        {
            [System.Runtime.InteropServices.DispId(0)]
            get;
        }
    }
    #endregion
 
    #region IOpticalConnectorConfigurationTx interop definition
    /// <summary>
    /// Configuration for the transmit side. After the six base members come methods and then
    /// read-write properties, each property taking a get and a set slot in declaration order.
    /// </summary>
    [ComImport(), Guid("DF01AD13-A0D4-4DF7-A975-A72D877172CA"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOpticalConnectorConfigurationTx : IBaseConfiguration
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(5)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// These declarations do no range or list checking. Setting LaserWavelength, FramingType or
        /// TransceiverMode to an unsupported value is checked, if at all, by the unmanaged object,
        /// and any failure returns as an exception.
        /// </summary>
        [DispId(50)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComConfigurableLaserWavelengthList GetAvailableLaserWavelengths();
        /// <summary>
        /// The offset is read as a ComFrequencyOffset object but written as a unit plus a double. A
        /// value that was read cannot be passed straight back; its unit and number must go through
        /// SetFrequencyOffset.
        /// </summary>
        [DispId(53)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComFrequencyOffset GetFrequencyOffset();
        [DispId(54)]
        void SetFrequencyOffset(EFrequencyOffset theUnit, double optConnFrequencyOffset);
        [DispId(56)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComTransceiverModeList GetAvailableTransceiverModes();
        [DispId(58)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComFramingTypeList GetAvailableFramingTypes();
        /// <summary>
        /// LaserWavelength here is a double, while
        /// IOpticalConnectorStatisticTx.LaserWavelengthDetected is an ELaserWavelength enum, so the
        /// two cannot be compared directly.
        /// </summary>
        [System.Runtime.InteropServices.DispId(59)]
        double LaserWavelength { get; set; }

        [System.Runtime.InteropServices.DispId(60)]
        EOpticalConnFramingType FramingType { get; set; }

        /// <summary>
        /// In a COM interface, bool marshals by default as VARIANT_BOOL, where true is -1, and any
        /// non-zero value read back is treated as true.
        /// </summary>
        [System.Runtime.InteropServices.DispId(61)]
        bool LaserStatus { get; set; }

        [System.Runtime.InteropServices.DispId(62)]
        bool WisStatus { get; set; }

        [System.Runtime.InteropServices.DispId(63)]
        bool InvertedPolarityStatus { get; set; }

        [System.Runtime.InteropServices.DispId(64)]
        EOpticalConnTransceiverMode TransceiverMode { get; set; }
    }
    #endregion
 
    #region IOpticalConnectorInjection interop definition
    /// <summary>
    /// Its base is IBaseObject rather than IBaseConfiguration, yet it starts with the same six
    /// redeclared members, so the leading slot layout is shared across both bases.
    /// </summary>
    [ComImport(), Guid("78A90ACD-6003-46FC-AD7B-6930DF15B468"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOpticalConnectorInjection : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(5)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [DispId(25)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComAlarmTypeList GetAvailableAlarmTypes();
        /// <summary>
        /// This is the same read-as-object, write-as-unit-and-double split as the transmit
        /// configuration's frequency offset.
        /// </summary>
        [DispId(28)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComFrequencyOffset GetFrequencyOffset();
        [DispId(29)]
        void SetFrequencyOffset(EFrequencyOffset theUnit, double optConnFrequencyOffset);
        [System.Runtime.InteropServices.DispId(30)]
        bool AlarmGenerationStatus { get; set; }

        /// <summary>
        /// AlarmType uses EOpticalConnAlarmTypeRx, the same enum that
        /// IOpticalConnectorStatisticRx.GetAlarm takes, so a value set here can be passed there to
        /// read the matching alarm.
        /// </summary>
        [System.Runtime.InteropServices.DispId(31)]
        EOpticalConnAlarmTypeRx AlarmType { get; set; }

        [System.Runtime.InteropServices.DispId(32)]
        bool FrequencyOffsetStatus { get; set; }

        [System.Runtime.InteropServices.DispId(33)]
        bool LaserStatus { get; set; }
    }
    #endregion
 
    #region IOpticalConnectorStatisticRx interop definition
    /// <summary>
    /// Receive-side statistics. Every member after the base six is a getter or a get-only property,
    /// so nothing here changes the object.
    /// </summary>
    [ComImport(), Guid("C0059BF4-C785-4CF0-9652-890FD68B2850"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOpticalConnectorStatisticRx : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(5)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [DispId(25)]
        [return : MarshalAs(UnmanagedType.Interface)]
        ComAlarm GetAlarm(EOpticalConnAlarmTypeRx AlarmType);
        /// <summary>
        /// Frequency and NominalFrequency are typed object and arrive as VARIANTs, so their boxed
        /// type must be checked before any arithmetic.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        object Frequency { get; }

        [System.Runtime.InteropServices.DispId(27)]
        object NominalFrequency { get; }

        /// <summary>
        /// The threshold and offset readings are returned as ComFrequencyOffset objects rather than
        /// numbers, so each must be read through its own wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        ComFrequencyOffset FrequencyOffsetBelowThreshold { get; }

        [System.Runtime.InteropServices.DispId(29)]
        ComFrequencyOffset FrequencyOffsetAboveThreshold { get; }
        [System.Runtime.InteropServices.DispId(30)]
        ComFrequencyOffset FrequencyNegativeOffset2 { get; }

        [System.Runtime.InteropServices.DispId(31)]
        ComFrequencyOffset FrequencyPositiveOffset2 { get; }

        [System.Runtime.InteropServices.DispId(32)]
        bool InputStatus { get; }

        [System.Runtime.InteropServices.DispId(33)]
        ComFrequencyOffset FrequencyOffset2 { get; }

        /// <summary>
        /// The power readings are plain doubles with no unit carried alongside them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(34)]
        double PowerLevel { get; }

        [System.Runtime.InteropServices.DispId(35)]
        double LivePowerLevel { get; }

        [System.Runtime.InteropServices.DispId(36)]
        double PowerLowWarningLevel { get; }

        [System.Runtime.InteropServices.DispId(37)]
        double PowerHighWarningLevel { get; }

        [System.Runtime.InteropServices.DispId(38)]
        double PowerHighAlarmLevel { get; }

        [System.Runtime.InteropServices.DispId(39)]
        EOpticalConnPowerStatus PowerStatus { get; }

        [System.Runtime.InteropServices.DispId(40)]
        bool PowerThresholdValidity { get; }
    }
    #endregion
 
    #region IOpticalConnectorStatisticTx interop definition
    /// <summary>
    /// Transmit-side statistics. Its own DispIds start at 7, directly after the six base members.
    /// </summary>
    [ComImport(), Guid("B8D8C31B-17E5-4B0F-A259-1E1179F4B243"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOpticalConnectorStatisticTx : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(5)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [System.Runtime.InteropServices.DispId(7)]
        object NominalFrequency { get; }

        /// <summary>
        /// Like the receive side, Frequency arrives as a VARIANT, so its boxed type must be checked
        /// before use.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        object Frequency { get; }
        [System.Runtime.InteropServices.DispId(9)]
        bool OutputStatus { get; }

        [System.Runtime.InteropServices.DispId(10)]
        ELaserWavelength LaserWavelengthDetected { get; }
    }
    #endregion
 
    #region IOpticalConnectorThresholdInjection interop definition
    /// <summary>
    /// Thresholds are addressed by a member name passed as a BSTR. The value and its unit are
    /// separate calls tied together only by passing the same memberName string.
    /// </summary>
    [ComImport(), Guid("86D42C32-726A-41AB-B197-A593B70DC82D"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOpticalConnectorThresholdInjection : IBaseThresholdInjection
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(5)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// An unrecognized memberName is reported through the HRESULT, which the runtime turns into
        /// an exception instead of a return value.
        /// </summary>
        [DispId(25)]
        double GetThresholdValue([MarshalAs(UnmanagedType.BStr)]string memberName);
        [DispId(26)]
        void SetThresholdValue([MarshalAs(UnmanagedType.BStr)]string memberName, double value);
        [DispId(27)]
        EThresholdUnit GetThresholdUnit([MarshalAs(UnmanagedType.BStr)]string memberName);
        /// <summary>
        /// theUnit is passed as the enum's underlying integer.
        /// </summary>
        [DispId(28)]
        void SetThresholdUnit([MarshalAs(UnmanagedType.BStr)]string memberName, EThresholdUnit theUnit);
    }
    #endregion
 
    #region IOpticalConnectorThresholdStatistic interop definition
    /// <summary>
    /// Read-only threshold view that adds one call reporting crossing state per member name.
    /// </summary>
    [ComImport(), Guid("12149B23-E12A-404F-ADDE-66F2AF74C613"), 
     TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IOpticalConnectorThresholdStatistic : IBaseThresholdStatistic
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(3)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(4)]
        [return : MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)]string memberId);
        [DispId(5)]
        [return : MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        /// <summary>
        /// The same memberName string used with IOpticalConnectorThresholdInjection identifies the
        /// threshold whose crossing state is returned.
        /// </summary>
        [DispId(25)]
        ECrossingIndication GetThresholdCrossingIndication([MarshalAs(UnmanagedType.BStr)]string memberName);
    }
    #endregion
}
