/*
 * Declares the managed view of a COM dual interface for a test configuration object, so .NET
 * callers can reach an unmanaged implementation through either its vtable or IDispatch. Its
 * methods carry InternalCall with runtime code type, so the CLR supplies each body and forwards
 * the call to the COM object, and no managed logic runs here. Callers query member state and
 * limits, list the available modes, topologies, ports and types, edit the test tree, and move
 * whole tests in and out either as byte arrays or through the paired integer-argument Prepare,
 * Save, Load and report calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.Instrument.Interop
{
	/// <summary>
	/// The GUID must equal the IID the COM server registers. The dual type flags let the same
	/// interface be bound early through the vtable or late through IDispatch.
	/// </summary>
	[Guid("DC53E596-4889-463B-973F-98A8F678697F")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[TypeLibType((short) (TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual))]
	[ComImport]
	public interface ITestConfiguration : IBaseConfiguration
	{
		#region IBaseConfiguration Members
		/// <summary>
		/// The base members are redeclared here because a ComImport interface gets its vtable only
		/// from its own declarations. The first six slots must match IBaseConfiguration's order, so
		/// these lines must not be moved or removed.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		EObjectState GetObjectState();
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		EObjectState GetMemberState([MarshalAs(UnmanagedType.BStr), In] string memberId);
		/// <summary>
		/// Struct marshaling returns a VARIANT, so the boxed managed object holds whatever VARIANT
		/// type the server supplies and must be type-checked before use.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([MarshalAs(UnmanagedType.BStr), In] string memberId);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		/// <summary>
		/// The clone comes back as a bare IDispatch pointer typed as object, so callers must cast
		/// it or call it late-bound.
		/// </summary>
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetClone();
		#endregion
		#region ITestConfiguration Members
		/// <summary>
		/// Declaration order, not DispId, fixes each vtable slot. The DispIds here jump around (67
		/// comes before 64 and 51), which is harmless for IDispatch callers, but reordering these
		/// lines would shift every later vtable slot.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTestModeList GetAvailableTestModes();
		/// <summary>
		/// VariantBool sends true as -1 and false as 0, the COM VARIANT_BOOL form, and the copy
		/// direction enum crosses as a 32-bit integer.
		/// </summary>
		[DispId(67)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
	    void SetCoupledStatus([MarshalAs(UnmanagedType.VariantBool), In] bool CoupledStatus,[MarshalAs(UnmanagedType.I4), In] ECopyDirection copyDirection);
        [DispId(64)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ComApplicationTypeList GetAvailableApplicationTypes();
		[DispId(51)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComClockModeList GetAvailableClockModes();
		/// <summary>
		/// With no MarshalAs, a byte[] return in a COM interface defaults to a SAFEARRAY of bytes,
		/// the same form RestoreFromDataModel takes explicitly.
		/// </summary>
		[DispId(52)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		byte[] SerializeToDataModel();
        /// <summary>
        /// The integer argument and result cross as plain 32-bit I4 values. Nothing in this
        /// declaration checks them or ties one call to the next.
        /// </summary>
        [DispId(73)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int PrepareSaveTest([In, MarshalAs(UnmanagedType.I4)] int pClientPart);
        [DispId(71)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SaveTest([In, MarshalAs(UnmanagedType.I4)] int pSavedTest);
		[DispId(53)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RestoreFromDataModel([MarshalAs(UnmanagedType.SafeArray), In] byte[] savedTest);
        [DispId(74)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int PrepareLoadTest([In, MarshalAs(UnmanagedType.I4)] int pSavedTest);
        [DispId(72)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void LoadTest([In, MarshalAs(UnmanagedType.I4)] int pClientPart);
		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		byte[] GenerateReportData();
        [DispId(79)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        int PrepareGenerateReportTest([In, MarshalAs(UnmanagedType.I4)] int pClientPart);
        [DispId(80)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GenerateReportTest([In, MarshalAs(UnmanagedType.I4)] int pReportTest);
        /// <summary>
        /// Unlike GenerateReportTest, this variant also passes an offset and a buffer size, both
        /// 32-bit integers, alongside the report argument.
        /// </summary>
        [DispId(81)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GenerateReportTest2([In, MarshalAs(UnmanagedType.I4)] int pReportTest, [In, MarshalAs(UnmanagedType.I4)] int offset, [In, MarshalAs(UnmanagedType.I4)] int bufferSize);
        [DispId(82)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void FlushReportTest();
		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Mount();
		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Clear();
		[DispId(57)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ConfigureTestTree();
		/// <summary>
		/// Both tree-node lookups take a BSTR key and return the node through an interface pointer.
		/// A failing HRESULT from the server surfaces as a managed exception.
		/// </summary>
		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
	    ComTestTreeNodeConfiguration GetTestTreeNode([MarshalAs(UnmanagedType.BStr), In] string interfaceKey);
		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
	    ComTestTreeNodeConfiguration GetSerializedTestTreeNode([MarshalAs(UnmanagedType.BStr), In] string interfaceKey);
        [DispId(66)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		byte[] GetBackupDataModel(); 
        [DispId(76)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
		ComTopologyList GetAvailableTopologies();
        [DispId(78)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
		ComPortIdList GetAvailablePortIds();
        [DispId(85)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
		ComProtocolTypeList GetAvailableProtocolTypes();
		#endregion
		/// <summary>
		/// The properties come after every method, so their get and set accessors take the last
		/// vtable slots in declaration order. A bool here uses the default VARIANT_BOOL form and a
		/// string the default BSTR.
		/// </summary>
		[System.Runtime.InteropServices.DispId(86)]
		EClockMode ClockMode { get; set; }

		[System.Runtime.InteropServices.DispId(87)]
		ETopology Topology { get; set; }

		[System.Runtime.InteropServices.DispId(88)]
		EPortId PortId { get; set; }

		/// <summary>
		/// RootTestTreeNode has only a getter, so the root node can be read but not replaced
		/// through this interface.
		/// </summary>
		[System.Runtime.InteropServices.DispId(89)]
		ComTestTreeNodeConfiguration RootTestTreeNode { get; }

		[System.Runtime.InteropServices.DispId(90)]
		ETestMode2 TestMode2 { get; set; }

		[System.Runtime.InteropServices.DispId(91)]
		bool ThroughModeStatus { get; set; }

		[System.Runtime.InteropServices.DispId(92)]
		bool IntrusiveThroughModeStatus { get; set; }

		[System.Runtime.InteropServices.DispId(93)]
		bool CoupledStatus { get; set; }

		[System.Runtime.InteropServices.DispId(94)]
		EProtocolType ProtocolType { get; set; }

		[System.Runtime.InteropServices.DispId(95)]
		EApplicationType ApplicationType { get; set; }

		[System.Runtime.InteropServices.DispId(96)]
		string TestName { get; set; }

		[System.Runtime.InteropServices.DispId(97)]
		string TestDescription { get; set; }
	}
}
