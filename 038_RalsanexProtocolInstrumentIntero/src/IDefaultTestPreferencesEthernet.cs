/*
 * Declares the dual COM interface for Ethernet test preferences, with per-port settings read and
 * written through matching Get and Set pairs keyed by EPortId. The first six members give generic
 * state, range, member-list and clone access. The rest cover IPv4 addressing, gateway,
 * auto-negotiation, tagging, DHCP and IPv6 address modes. Declaration order fixes each member's
 * vtable slot, so reordering, inserting or removing a member would route early-bound calls to the
 * wrong native method.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	[Guid("8360DD63-959F-442A-A976-1747DC8C28B1")]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
	[ComImport]
	public interface IDefaultTestPreferencesEthernet : ITestPreferences
	{
		/// <summary>
		/// Interop does not place a base ComImport interface's members into a derived interface's
		/// vtable, so these six shared members are declared here first, ahead of the Ethernet ones.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EObjectState GetObjectState();

		/// <summary>
		/// Sends memberId as a BSTR and returns an EObjectState for that one member rather than for
		/// the whole object.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr)][In] string memberId);

		/// <summary>
		/// Min and max values come back as VARIANTs boxed into object, so callers convert them to
		/// the member's own type before comparing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetMemberMinValue([MarshalAs(UnmanagedType.BStr)][In] string memberId);

		[return: MarshalAs(UnmanagedType.Struct)]
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr)][In] string memberId);

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ComMemberList GetAvailableMembers();

		/// <summary>
		/// The result arrives as an IDispatch typed as object; casting it to the needed interface
		/// makes a QueryInterface call on the COM object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		object GetClone();

		/// <summary>
		/// From here on, every getter takes the port, and every setter takes the port and then the
		/// new value. DispIds rise in get/set pairs starting from 77.
		/// </summary>
		[DispId(77)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIpAddress([In] EPortId PortId);

		/// <summary>
		/// Addresses and masks travel as BSTR text, with no parsing or format check on the .NET
		/// side of the call.
		/// </summary>
		[DispId(78)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIpAddress([In] EPortId PortId, [MarshalAs(UnmanagedType.BStr)][In] string interfaceIpAddress);

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(79)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetSubnetMask([In] EPortId PortId);

		[DispId(80)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetSubnetMask([In] EPortId PortId, [MarshalAs(UnmanagedType.BStr)][In] string interfaceSubnetMask);

		/// <summary>
		/// Plain bool parameters and returns use interop's default marshaling for COM interfaces,
		/// which maps them to VARIANT_BOOL.
		/// </summary>
		[DispId(81)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetGatewayStatus([In] EPortId PortId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		void SetGatewayStatus([In] EPortId PortId, [In] bool interfaceGatewayStatus);

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(83)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetGatewayAddress([In] EPortId PortId);

		[DispId(84)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetGatewayAddress([In] EPortId PortId, [MarshalAs(UnmanagedType.BStr)][In] string interfaceGatewayAddress);

		[DispId(85)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetAutoNegStatus([In] EPortId PortId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(86)]
		void SetAutoNegStatus([In] EPortId PortId, [In] bool autoNegoStatus);

		[DispId(87)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetSequenceTagStatus([In] EPortId PortId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(88)]
		void SetSequenceTagStatus([In] EPortId PortId, [In] bool SequenceTag);

		[DispId(89)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool GetStreamAnalysisTagStatus([In] EPortId PortId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(90)]
		void SetStreamAnalysisTagStatus([In] EPortId PortId, [In] bool StreamAnalysisTag);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		bool GetDHCPStatus([In] EPortId PortId);

		[DispId(92)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetDHCPStatus([In] EPortId PortId, [In] bool DHCPStatus);

		/// <summary>
		/// EIpVersion, like the other enum parameters, crosses as its underlying integer, so enum
		/// members must keep the numbers the COM type library uses.
		/// </summary>
		[DispId(93)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EIpVersion GetIpVersion([In] EPortId PortId);

		[DispId(94)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIpVersion([In] EPortId PortId, [In] EIpVersion interfaceIpVersion);

		/// <summary>
		/// The link-local, global and default-gateway IPv6 settings each pair a mode enum with a
		/// string address, both read and set per port through their own DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		EIpv6LinkLocalAddressMode GetIpv6SourceLinkLocalAddressMode([In] EPortId PortId);

		[DispId(96)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIpv6SourceLinkLocalAddressMode([In] EPortId PortId, [In] EIpv6LinkLocalAddressMode interfaceIpv6SourceLinkLocalAddressMode);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIpv6SourceLinkLocalAddress([In] EPortId PortId);

		[DispId(98)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIpv6SourceLinkLocalAddress([In] EPortId PortId, [MarshalAs(UnmanagedType.BStr)][In] string interfaceIpv6SourceLinkLocalAddress);

		[DispId(99)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		EIpv6GlobalAddressMode GetIpv6SourceGlobalAddressMode([In] EPortId PortId);

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIpv6SourceGlobalAddressMode([In] EPortId PortId, [In] EIpv6GlobalAddressMode interfaceIpv6SourceGlobalAddressMode);

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		string GetIpv6SourceGlobalAddress([In] EPortId PortId);

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIpv6SourceGlobalAddress([In] EPortId PortId, [MarshalAs(UnmanagedType.BStr)][In] string interfaceIpv6SourceGlobalAddress);

		[return: MarshalAs(UnmanagedType.BStr)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(103)]
		string GetIpv6SourceGlobalPrefixMask([In] EPortId PortId);

		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIpv6SourceGlobalPrefixMask([In] EPortId PortId, [MarshalAs(UnmanagedType.BStr)][In] string interfaceIpv6SourceGlobalPrefixMask);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(105)]
		bool GetIpv6GlobalToLocalAddressCoupledStatus([In] EPortId PortId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(106)]
		void SetIpv6GlobalToLocalAddressCoupledStatus([In] EPortId PortId, [In] bool interfaceIpv6GlobalToLocalAddressCoupledStatus);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(107)]
		EIpv6DefaultGatewayAddressMode GetIpv6DefaultGatewayAddressMode([In] EPortId PortId);

		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetIpv6DefaultGatewayAddressMode([In] EPortId PortId, [In] EIpv6DefaultGatewayAddressMode interfaceIpv6DefaultGatewayAddressMode);

		[DispId(109)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetIpv6DefaultGatewayAddress([In] EPortId PortId);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(110)]
		void SetIpv6DefaultGatewayAddress([In] EPortId PortId, [MarshalAs(UnmanagedType.BStr)][In] string interfaceIpv6DefaultGatewayAddress);
	}
}
