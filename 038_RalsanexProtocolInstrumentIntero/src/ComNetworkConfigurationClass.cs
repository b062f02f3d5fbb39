using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop {
    /// <summary>
    /// Wrapper for the network configuration object; the Guid must match the registered CLSID, and
    /// the listed event sources enable subscriptions.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("79657DEE-4C9E-4AE8-BE64-77F7A45D8EA9"), ComSourceInterfaces(typeof(INetworkConfigurationEvents), typeof(IBaseObjectEvents), typeof(IBaseObjectEvents2))]
    public class ComNetworkConfigurationClass : INetworkConfiguration, ComNetworkConfiguration, INetworkConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event {
        public virtual extern event IBaseObjectEvents_NotifyUpdateEventHandler NotifyUpdate;
        public virtual extern event IBaseObjectEvents2_ObjectChangedEventHandler ObjectChanged;

        /// <summary>
        /// Returned as a bare IDispatch and needs a cast before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(6)]
        public virtual extern object GetClone();

        [DispId(1)]
        public virtual extern EObjectState GetObjectState();

        [DispId(2)]
        public virtual extern EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

        /// <summary>
        /// Min and max come back as VARIANTs whose boxed type depends on the member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(3)]
        public virtual extern object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        public virtual extern object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(5)]
        public virtual extern ComMemberList GetAvailableMembers();

        /// <summary>
        /// Each GetAvailable method returns the list of choices the matching setting accepts. The
        /// DispIds must stay as declared because dispatch calls use them, not their order in this
        /// class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(107)]
        public virtual extern ComNetworkIeee8023SnapOuiTypeList GetAvailableIeee8023SnapOuiType();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(110)]
        public virtual extern ComNetworkDataLinkLayerTypeList GetAvailableDataLinkLayerType();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(105)]
        public virtual extern ComIpv6SourceDefaultGatewayAddressModeList GetAvailableIpv6DefaultGatewayAddressMode();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(98)]
        public virtual extern ComIpv6SourceGlobalAddressModeList GetAvailableIpv6GlobalAddressMode();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(95)]
        public virtual extern ComIpv6SourceLinkLocalAddressModeList GetAvailableIpv6LinkLocalAddressMode();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(93)]
        public virtual extern ComIpVersionList GetAvailableIpVersion();

        /// <summary>
        /// The stacked VLAN choices returned here are a separate list from the VLAN type choices.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(77)]
        public virtual extern ComNetworkStackedVlanList GetAvailableStackedVlan();

        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(61)]
        public virtual extern ComNetworkVlanTypeList GetAvailableVlanType();
    }
}
