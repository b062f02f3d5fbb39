namespace Ralsanex.Protocol.Instrument.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface of ComRscViewConfigurationClass as its coclass exposes it.
    /// </summary>
    [ComImport, Guid("F7E8B91D-C220-5DFA-9911-BF86F9910B3E"), TypeLibType((short)4160)]
    public interface IRscViewConfiguration : IBaseConfiguration
    {
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(1)]
        new EObjectState GetObjectState();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)]
        new EObjectState GetMemberState([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(3)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMinValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(4)] [return: MarshalAs(UnmanagedType.Struct)]
        new object GetMemberMaxValue([In(), MarshalAs(UnmanagedType.BStr)] string memberId);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [return: MarshalAs(UnmanagedType.Interface)]
        new ComMemberList GetAvailableMembers();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] [return: MarshalAs(UnmanagedType.IDispatch)]
        new object GetClone();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(51)]
        void Connect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(52)]
        void Disconnect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(57)]
        void OverrideConnect([In(), MarshalAs(UnmanagedType.BStr)] string remoteIpAddress);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(58)]
        void AddToUnicastDestinations([In(), MarshalAs(UnmanagedType.BStr)] string unicastDestination);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(59)]
        void RemoveFromUnicastDestinations([In(), MarshalAs(UnmanagedType.BStr)] string unicastDestination);
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(60)]
        void ClearUnicastDestinations();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(61)] [return: MarshalAs(UnmanagedType.Interface)]
        ComIpv4AddressList GetUnicastDestinations();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(63)] [return: MarshalAs(UnmanagedType.Interface)]
        ComIpv6AddressList GetUnicastDestinationsIpv6();
        [MethodImpl(MethodImplOptions.InternalCall)] [DispId(65)] [return: MarshalAs(UnmanagedType.Interface)]
        ComRemoteCapabilityList GetAvailableRemoteCapability();
        [System.Runtime.InteropServices.DispId(66)]
        bool RscStatus { get; set; }

        [System.Runtime.InteropServices.DispId(67)]
        bool ScanningStatus { get; set; }

        [System.Runtime.InteropServices.DispId(68)]
        bool DTSSynchronizationCompleted { get; set; }

        [System.Runtime.InteropServices.DispId(69)]
        bool RemoteStatus { get; set; }

        [System.Runtime.InteropServices.DispId(70)]
        string NetworkIdentifier { get; set; }

        [System.Runtime.InteropServices.DispId(71)]
        string BroadcastDestination { get; set; }

        [System.Runtime.InteropServices.DispId(72)]
        string AllNodesMulticastDestination { get; set; }

        [System.Runtime.InteropServices.DispId(73)]
        ERemoteCapabilityType RemoteCapability { get; set; }

        [System.Runtime.InteropServices.DispId(74)]
        bool DTSStatus { get; set; }
    }
}
