namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComEthernetSimplifiedTestSetupClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("B8546F2C-A75E-54D4-9F74-C2AF6279DD5B"), TypeLibType((short)4160)]
    public interface IEthernetSimplifiedTestSetup : IBaseConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)] [In] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] [return: MarshalAs(UnmanagedType.Interface)]
        ComPortIdList GetAvailablePortIds();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] [return: MarshalAs(UnmanagedType.Interface)]
        ComApplicationTypeList GetAvailableApplicationTypes();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [return: MarshalAs(UnmanagedType.Interface)]
        ComTopologyList GetAvailableTopologies();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(31)]
        EPortType GetPortType([In] EPortId PortId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)]
        void SetPortType([In] EPortId PortId, [In] EPortType portType);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] [return: MarshalAs(UnmanagedType.Interface)]
        ComPortTypeList GetAvailablePortTypes([In] EPortId PortId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)]
        EFramingMode GetFraming([In] EPortId PortId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(35)]
        void SetFraming([In] EPortId PortId, [In] EFramingMode framingMode);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] [return: MarshalAs(UnmanagedType.Interface)]
        ComFramingModeList GetAvailableFramings([In] EPortId PortId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(37)]
        ENetworkConfig GetNetwork([In] EPortId PortId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(38)]
        void SetNetwork([In] EPortId PortId, [In] ENetworkConfig networkConfig);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(39)] [return: MarshalAs(UnmanagedType.Interface)]
        ComNetworkConfigList GetAvailableNetworks([In] EPortId PortId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(40)]
        EPayloadType GetPayload([In] EPortId PortId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(41)]
        void SetPayload([In] EPortId PortId, [In] EPayloadType payloadType);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(42)] [return: MarshalAs(UnmanagedType.Interface)]
        ComPayloadTypeList GetAvailablePayloads([In] EPortId PortId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(46)] [return: MarshalAs(UnmanagedType.Interface)]
        ComProtocolTypeList GetAvailableProtocolTypes();
    }
}
