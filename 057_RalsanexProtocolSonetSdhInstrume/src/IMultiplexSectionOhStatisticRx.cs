namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("671F92A7-E488-5241-8DF6-A2A5EFB1C916"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface IMultiplexSectionOhStatisticRx : IBaseObject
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
        [DispId(0x19)]
        int GetOhByte([In] EMultiplexSectionOhByte ohByte);
        [DispId(0x1a)]
        ESynchStatusMessage SynchStatusMessage { get; }
        [DispId(0x1b)]
        ESsBits SsBits { get; }
        [DispId(0x1c)]
        EApsLinearRequest ApsLinearRequest { get; }
        [DispId(0x1d)]
        EApsRingRequest ApsRingRequest { get; }
        [DispId(30)]
        EApsLinearChannelId ApsChannel { get; }
        [DispId(0x1f)]
        EApsRingNodeId ApsDestinationNodeId { get; }
        [DispId(0x20)]
        EApsLinearChannelId ApsProtectedChannel { get; }
        [DispId(0x21)]
        EApsRingNodeId ApsSourceNodeId { get; }
        [DispId(0x22)]
        EApsLinearArchitecture ApsArchitecture { get; }
        [DispId(0x23)]
        EApsRingBridgeRequest ApsBridgeRequest { get; }
        [DispId(0x24)]
        EApsLinearOperationMode ApsLinearOperationMode { get; }
        [DispId(0x25)]
        EApsRingOperationMode ApsRingOperationMode { get; }
    }
}
