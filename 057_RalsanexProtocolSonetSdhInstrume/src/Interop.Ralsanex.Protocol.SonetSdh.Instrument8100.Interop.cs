/*
 * Declares four COM-imported classes through which .NET code drives the instrument server's
 * multiplex-section objects: overhead injection, receive-side APS switching, received overhead
 * values, and receive alarm and error statistics. None of the classes contains managed logic.
 * Every method and accessor is extern and implemented by the runtime, so the CLR forwards each
 * call through its runtime callable wrapper to the COM object whose CLSID is the class Guid. All
 * four classes share an inspection block at dispatch identifiers 1 to 5 and a NotifyUpdate event.
 * Each then adds its own members, numbered from 0x19 upward.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Ralsanex.Kernos.Instrument.InstrumentDef.Interop;
    using Ralsanex.Kernos.Instrument.IcRemoteServerDef.Interop;

    /// <summary>
    /// Creating this class with new makes the runtime activate the COM object identified by the
    /// Guid attribute. The ComSourceInterfaces string lists the outgoing event interfaces,
    /// separated by a null character and ended by two, and the runtime uses it to connect managed
    /// handlers to COM connection points. ClassInterfaceType.None stops a separate class interface
    /// from being generated, so callers use the implemented interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IMultiplexSectionOhInjectionEvents\0\0"), Guid("1F38F365-43C1-4EE5-84D6-D160DD2D668D")]
    public class ComMultiplexSectionOhInjectionClass : IMultiplexSectionOhInjection, ComMultiplexSectionOhInjection, IBaseObjectEvents_Event, IMultiplexSectionOhInjectionEvents_Event
    {
        /// <summary>
        /// Adding a handler makes the runtime advise a sink on the COM object's connection point
        /// for this event, and removing the handler unadvises it.
        /// </summary>
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        /// <summary>
        /// DispIds 1 through 5 hold the same five inspection members in all four classes here, so
        /// late-bound callers can query state and bounds the same way on each object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        /// <summary>
        /// memberId is marshalled as a BSTR. Which identifiers are accepted is up to the COM
        /// server, and GetAvailableMembers is the call in this block that returns a member list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// UnmanagedType.Struct on the return makes the runtime convert a COM VARIANT into object.
        /// The boxed type therefore depends on the member queried, and callers must check it before
        /// casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// Uses the same VARIANT-to-object conversion as GetMemberMinValue. Together the two calls
        /// give the bounds the server reports for one member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        /// <summary>
        /// The server returns an interface pointer, which the runtime wraps before handing it back.
        /// The list's contents come from the server.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// This class's properties start at DispId 0x2b (43), directly after its methods at 0x19
        /// (25) to 0x2a (42). SynchStatusMessage and SsBits are the two read-write properties in
        /// this class; every APS property below has a getter only.
        /// </summary>
        [DispId(0x2b)]
        public virtual extern ESynchStatusMessage SynchStatusMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            // [param: In] marks the value as passed from the caller to the COM object, with
            // nothing copied back.
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        [DispId(0x2c)]
        public virtual extern ESsBits SsBits
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
        /// <summary>
        /// This class declares no setter for ApsSwitchingMode, and none of its methods takes an
        /// EApsSwitchingMode argument. The receive-side class further down declares the same
        /// property with a setter.
        /// </summary>
        [DispId(0x2d)]
        public virtual extern EApsSwitchingMode ApsSwitchingMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// The remaining getters fall into linear values (request, channel, protected channel,
        /// architecture, linear operation mode) and ring values (request, destination node, source
        /// node, bridge request, ring operation mode). In this class, these enum types are accepted
        /// as input only by SetLinearAps and SetRingAps.
        /// </summary>
        [DispId(0x2e)]
        public virtual extern EApsLinearRequest ApsLinearRequest
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x2f)]
        public virtual extern EApsRingRequest ApsRingRequest
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x30)]
        public virtual extern EApsLinearChannelId ApsChannel
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x31)]
        public virtual extern EApsRingNodeId ApsDestinationNodeId
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// The DispId is written in decimal: 50 equals 0x32, so the run 0x31, 50, 0x33 has no gap.
        /// </summary>
        [DispId(50)]
        public virtual extern EApsLinearChannelId ApsProtectedChannel
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x33)]
        public virtual extern EApsRingNodeId ApsSourceNodeId
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x34)]
        public virtual extern EApsLinearArchitecture ApsArchitecture
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x35)]
        public virtual extern EApsRingBridgeRequest ApsBridgeRequest
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x36)]
        public virtual extern EApsLinearOperationMode ApsLinearOperationMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x37)]
        public virtual extern EApsRingOperationMode ApsRingOperationMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// Returns the byte value as an int. No range check happens on the managed side, because
        /// the body is runtime-implemented.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        public virtual extern int GetOhByte([In] EMultiplexSectionOhByte ohByte);
        /// <summary>
        /// The int is passed through unchanged. A failure HRESULT from the server reaches the
        /// caller as an exception raised by the runtime wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        public virtual extern void SetOhByte([In] EMultiplexSectionOhByte ohByte, [In] int ohByteValue);
        /// <summary>
        /// Every method from 0x1b (27) to 0x27 (39) returns a COM list interface, and several share
        /// a list type. Linear and ring requests both use ComApsRequestList, and linear and ring
        /// operation modes both use ComApsOperationModeList. Channels and protected channels share
        /// ComApsChannelList, and destination and source node ids share ComApsNodeIdList. The list
        /// type alone therefore does not show which query produced a list.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComSynchStatusMessageList GetAvailableSynchStatusMessages();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComSsBitsList GetAvailableSsBits();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsSwitchingModeList GetAvailableApsSwitchingModes();
        /// <summary>
        /// The DispId is written in decimal: 30 equals 0x1e, filling the gap between 0x1d and 0x1f.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsRequestList GetAvailableApsLinearRequests();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsRequestList GetAvailableApsRingRequests();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsChannelList GetAvailableApsChannels();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsNodeIdList GetAvailableApsDestinationNodeIds();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsChannelList GetAvailableApsProtectedChannels();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsNodeIdList GetAvailableApsSourceNodeIds();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x24)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsArchitectureList GetAvailableApsArchitectures();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsBridgeRequestList GetAvailableApsBridgeRequests();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsOperationModeList GetAvailableApsLinearOperationModes();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsOperationModeList GetAvailableApsRingOperationModes();
        /// <summary>
        /// The DispId is written in decimal: 40 equals 0x28. All five linear values travel in one
        /// call, so changing just one, such as the channel, means reading the other four from the
        /// getters above and passing them back together.
        /// </summary>
        [DispId(40), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetLinearAps([In] EApsLinearRequest apsRequest, [In] EApsLinearChannelId ApsChannel, [In] EApsLinearChannelId ApsProtectedChannel, [In] EApsLinearArchitecture ApsArchitecture, [In] EApsLinearOperationMode apsOperationMode);
        /// <summary>
        /// Ring counterpart at 0x29, following the same one-call pattern. The destination and
        /// source node ids, bridge request and ring operation mode are all sent together with the
        /// request.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x29)]
        public virtual extern void SetRingAps([In] EApsRingRequest apsRequest, [In] EApsRingNodeId ApsDestinationNodeId, [In] EApsRingNodeId ApsSourceNodeId, [In] EApsRingBridgeRequest ApsBridgeRequest, [In] EApsRingOperationMode apsOperationMode);
        /// <summary>
        /// Takes no arguments and returns nothing, and its effect is decided by the COM server.
        /// Values read earlier through GetOhByte or the getters should be read again after calling
        /// it rather than reused.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2a)]
        public virtual extern void RestoreDefaultOhBytes();
    }

    /// <summary>
    /// Receive-side counterpart with a much smaller surface: the shared block at 1 to 5,
    /// GetAvailableApsSwitchingModes at 0x19 and a read-write ApsSwitchingMode at 0x1a.
    /// ComSourceInterfaces names its own event interface next to IBaseObjectEvents, but
    /// NotifyUpdate is the one event declared in this class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IMultiplexSectionOhInjectionRxEvents\0\0"), Guid("5924A175-3C3A-448D-8136-5801B964911F"), ComImport]
    public class ComMultiplexSectionOhInjectionRxClass : IMultiplexSectionOhInjectionRx, ComMultiplexSectionOhInjectionRx, IBaseObjectEvents_Event, IMultiplexSectionOhInjectionRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComApsSwitchingModeList GetAvailableApsSwitchingModes();
        /// <summary>
        /// Unlike the injection class, this class declares a setter for ApsSwitchingMode.
        /// Class-specific DispIds restart at 0x19 in every class, so one number means different
        /// members on different objects. For example, 0x1a is SetOhByte on the injection class,
        /// this property here, SynchStatusMessage on the overhead statistic class and GetError on
        /// the section statistic class.
        /// </summary>
        [DispId(0x1a)]
        public virtual extern EApsSwitchingMode ApsSwitchingMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In]
            set;
        }
    }

    /// <summary>
    /// Read-only view of received overhead. Apart from the shared block it declares GetOhByte at
    /// 0x19 and getter-only properties at 0x1a (26) to 0x25 (37), with no setters or set methods.
    /// The properties keep the injection class's order but leave out ApsSwitchingMode, so no single
    /// offset maps one class's numbers onto the other. For example, SynchStatusMessage moves from
    /// 43 to 26 (17 lower), while ApsChannel moves from 48 to 30 (18 lower).
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("6CE33CAD-9C71-40C3-8B16-5D71EDA3FC2D"), ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IMultiplexSectionOhStatisticRxEvents\0\0"), ComImport]
    public class ComMultiplexSectionOhStatisticRxClass : IMultiplexSectionOhStatisticRx, ComMultiplexSectionOhStatisticRx, IBaseObjectEvents_Event, IMultiplexSectionOhStatisticRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Takes the same EMultiplexSectionOhByte key as the injection class's GetOhByte and
        /// SetOhByte, but this class has no method to write a byte.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int GetOhByte([In] EMultiplexSectionOhByte ohByte);
        [DispId(0x1a)]
        public virtual extern ESynchStatusMessage SynchStatusMessage
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x1b)]
        public virtual extern ESsBits SsBits
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x1c)]
        public virtual extern EApsLinearRequest ApsLinearRequest
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x1d)]
        public virtual extern EApsRingRequest ApsRingRequest
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        /// <summary>
        /// The DispId is written in decimal: 30 equals 0x1e.
        /// </summary>
        [DispId(30)]
        public virtual extern EApsLinearChannelId ApsChannel
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x1f)]
        public virtual extern EApsRingNodeId ApsDestinationNodeId
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x20)]
        public virtual extern EApsLinearChannelId ApsProtectedChannel
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x21)]
        public virtual extern EApsRingNodeId ApsSourceNodeId
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x22)]
        public virtual extern EApsLinearArchitecture ApsArchitecture
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x23)]
        public virtual extern EApsRingBridgeRequest ApsBridgeRequest
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x24)]
        public virtual extern EApsLinearOperationMode ApsLinearOperationMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        [DispId(0x25)]
        public virtual extern EApsRingOperationMode ApsRingOperationMode
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
    }

    /// <summary>
    /// Declares no properties. Beyond the shared block it has two lookups keyed by enumeration,
    /// GetAlarm at 0x19 and GetError at 0x1a, each returning a COM interface object wrapped by the
    /// runtime.
    /// </summary>
    [ComSourceInterfaces("Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObjectEvents\0Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IMultiplexSectionStatisticRxEvents\0\0"), Guid("4DC63FC9-8995-42DF-A9EF-8437C6F5613C"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ComMultiplexSectionStatisticRxClass : IMultiplexSectionStatisticRx, ComMultiplexSectionStatisticRx, IBaseObjectEvents_Event, IMultiplexSectionStatisticRxEvents_Event
    {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComMemberList GetAvailableMembers();
        /// <summary>
        /// Returns a wrapper around the server's alarm object for the requested type. Which
        /// EMultiplexSectionAlarmType values the server accepts is decided on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComAlarm GetAlarm([In] EMultiplexSectionAlarmType AlarmType);
        /// <summary>
        /// Follows the same pattern for errors, keyed by EMultiplexSectionErrorType. Alarms and
        /// errors use separate enum types, so a value of one kind cannot be passed to the other
        /// lookup without an explicit cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x1a)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ComError GetError([In] EMultiplexSectionErrorType errorType);
    }
}
