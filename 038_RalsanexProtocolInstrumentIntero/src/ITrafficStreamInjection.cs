namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComTrafficStreamInjectionClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("37AC5F35-BFCD-5933-91E0-5EB476F25B6E"), TypeLibType((short)4160)]
    public interface ITrafficStreamInjection : IBaseInjection
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(1)]
        new Ralsanex.Protocol.Instrument.Interop.EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(2)]
        new Ralsanex.Protocol.Instrument.Interop.EObjectState GetMemberState([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(3)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMinValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(4)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        new object GetMemberMaxValue([global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(5)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Ralsanex.Protocol.Instrument.Interop.ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(6)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(25)]
        new void SendManualError();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(53)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComBandwidthRate GetMaximumRate();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(54)]
        void SetMaximumRate([global::System.Runtime.InteropServices.In] global::Ralsanex.Protocol.Instrument.Interop.EBandwidthRate Rate, [global::System.Runtime.InteropServices.In] double maximumRate);
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(70)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamShapingModeList GetAvailableShapingModes();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(71)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamDataLinkLayerTypeList GetAvailableDataLinkLayerTypes();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(72)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamNetworkLayerTypeList GetAvailableNetworkLayerTypes();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(73)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamTransportLayerTypeList GetAvailableTransportLayerTypes();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(74)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComTrafficStreamJitterPacketList GetAvailableJitterPacketTypes();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(77)]
        void RestoreDefaults();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(78)]
        void CopyMaintoBackgroundStreams();
        [MethodImpl(MethodImplOptions.InternalCall)] [global::System.Runtime.InteropServices.DispId(79)] [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Ralsanex.Protocol.Instrument.Interop.ComStreamIdentifiers GetStreamIdentifierList();
        [System.Runtime.InteropServices.DispId(80)]
        object FrameCount { get; set; }
        [System.Runtime.InteropServices.DispId(81)]
        string Name { get; set; }

        [System.Runtime.InteropServices.DispId(82)]
        bool GenerationStatus { get; set; }

        [System.Runtime.InteropServices.DispId(83)]
        ETrafficStreamShapingMode ShapingMode { get; set; }

        [System.Runtime.InteropServices.DispId(84)]
        ETrafficStreamIdentifier StreamIdentifier { get; set; }

        [System.Runtime.InteropServices.DispId(85)]
        double BurstDuration { get; set; }

        [System.Runtime.InteropServices.DispId(86)]
        double BurstDutyCycle { get; set; }

        [System.Runtime.InteropServices.DispId(87)]
        int RampStepCount { get; set; }

        [System.Runtime.InteropServices.DispId(88)]
        double RampStepDuration { get; set; }

        [System.Runtime.InteropServices.DispId(89)]
        ETrafficStreamDataLinkLayer DataLinkLayerType { get; set; }

        [System.Runtime.InteropServices.DispId(90)]
        ETrafficStreamNetworkLayer NetworkLayerType { get; set; }

        [System.Runtime.InteropServices.DispId(91)]
        ETrafficStreamTransportLayer TransportLayerType { get; set; }

        [System.Runtime.InteropServices.DispId(92)]
        int DataLinkLayerSize { get; set; }

        [System.Runtime.InteropServices.DispId(93)]
        int NetworkLayerSize { get; set; }

        [System.Runtime.InteropServices.DispId(94)]
        int TransportLayerSize { get; set; }

        [System.Runtime.InteropServices.DispId(95)]
        bool JitterStatus { get; set; }

        [System.Runtime.InteropServices.DispId(96)]
        bool RandomFrameSizeStatus { get; set; }

        [System.Runtime.InteropServices.DispId(97)]
        ETrafficStreamJitterPacket JitterPacketType { get; set; }

        [System.Runtime.InteropServices.DispId(98)]
        int BurstCount { get; set; }

        [System.Runtime.InteropServices.DispId(99)]
        int RampCycleCount { get; set; }

        [System.Runtime.InteropServices.DispId(100)]
        bool LatencyStatus { get; set; }
    }
}
