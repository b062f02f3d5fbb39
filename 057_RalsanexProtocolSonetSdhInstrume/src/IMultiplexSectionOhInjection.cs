namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DB7192D1-A0AD-56D6-A376-C344CF1D94B3"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IMultiplexSectionOhInjection : IBaseObject
    {
        [DispId(1)]
        new EObjectState GetObjectState();
        [DispId(2)]
        new EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [DispId(0x2b)]
        ESynchStatusMessage SynchStatusMessage { get; [param: In] set; }
        [DispId(0x2c)]
        ESsBits SsBits { get; [param: In] set; }
        [DispId(0x2d)]
        EApsSwitchingMode ApsSwitchingMode { get; }
        [DispId(0x2e)]
        EApsLinearRequest ApsLinearRequest { get; }
        [DispId(0x2f)]
        EApsRingRequest ApsRingRequest { get; }
        [DispId(0x30)]
        EApsLinearChannelId ApsChannel { get; }
        [DispId(0x31)]
        EApsRingNodeId ApsDestinationNodeId { get; }
        [DispId(50)]
        EApsLinearChannelId ApsProtectedChannel { get; }
        [DispId(0x33)]
        EApsRingNodeId ApsSourceNodeId { get; }
        [DispId(0x34)]
        EApsLinearArchitecture ApsArchitecture { get; }
        [DispId(0x35)]
        EApsRingBridgeRequest ApsBridgeRequest { get; }
        [DispId(0x36)]
        EApsLinearOperationMode ApsLinearOperationMode { get; }
        [DispId(0x37)]
        EApsRingOperationMode ApsRingOperationMode { get; }
        [DispId(0x19)]
        int GetOhByte([In] EMultiplexSectionOhByte ohByte);
        [DispId(0x1a)]
        void SetOhByte([In] EMultiplexSectionOhByte ohByte, [In] int ohByteValue);
        [DispId(0x1b)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComSynchStatusMessageList GetAvailableSynchStatusMessages();
        [DispId(0x1c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComSsBitsList GetAvailableSsBits();
        [DispId(0x1d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsSwitchingModeList GetAvailableApsSwitchingModes();
        [DispId(30)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsRequestList GetAvailableApsLinearRequests();
        [DispId(0x1f)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsRequestList GetAvailableApsRingRequests();
        [DispId(0x20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsChannelList GetAvailableApsChannels();
        [DispId(0x21)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsNodeIdList GetAvailableApsDestinationNodeIds();
        [DispId(0x22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsChannelList GetAvailableApsProtectedChannels();
        [DispId(0x23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsNodeIdList GetAvailableApsSourceNodeIds();
        [DispId(0x24)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsArchitectureList GetAvailableApsArchitectures();
        [DispId(0x25)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsBridgeRequestList GetAvailableApsBridgeRequests();
        [DispId(0x26)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsOperationModeList GetAvailableApsLinearOperationModes();
        [DispId(0x27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApsOperationModeList GetAvailableApsRingOperationModes();
        [DispId(40)]
        void SetLinearAps([In] EApsLinearRequest apsRequest, [In] EApsLinearChannelId ApsChannel, [In] EApsLinearChannelId ApsProtectedChannel, [In] EApsLinearArchitecture ApsArchitecture, [In] EApsLinearOperationMode apsOperationMode);
        [DispId(0x29)]
        void SetRingAps([In] EApsRingRequest apsRequest, [In] EApsRingNodeId ApsDestinationNodeId, [In] EApsRingNodeId ApsSourceNodeId, [In] EApsRingBridgeRequest ApsBridgeRequest, [In] EApsRingOperationMode apsOperationMode);
        [DispId(0x2a)]
        void RestoreDefaultOhBytes();
    }
}
