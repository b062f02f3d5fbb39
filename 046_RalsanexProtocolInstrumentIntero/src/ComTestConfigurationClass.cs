/*
 * Exposes a COM test configuration object to .NET code. Every method is an extern InternalCall
 * stub, so the runtime forwards each call through the COM interfaces the class lists and marshals
 * the result back. With ClassInterfaceType.None no class interface is generated, so clients reach
 * members through ITestConfiguration or ComTestConfiguration, not through the class itself.
 * Several methods return further COM objects, such as test-mode lists and test tree nodes, and
 * those lead on to child nodes, node information and positions.
 */
namespace Ralsanex.Protocol.Instrument.Interop
{
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	/// <summary>
	/// The Guid is the COM class identifier used when the class is created with new, so changing it
	/// points creation at a different class. ComSourceInterfaces lists three event interfaces in
	/// one string, separated by null characters and ended by a double null, so that clients can
	/// subscribe to the object's events.
	/// </summary>
	[ComImport]
	[Guid("660886ea-54c2-4419-bb86-7ea7dbddadb1")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("Ralsanex.Protocol.Instrument.Interop.ITestConfigurationEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents\0Ralsanex.Protocol.Instrument.Interop.IBaseObjectEvents2\0\0")]
	public class ComTestConfigurationClass : ITestConfiguration, ComTestConfiguration, ITestConfigurationEvents_Event, IBaseObjectEvents_Event, IBaseObjectEvents2_Event
	{
		/// <summary>
		/// The DispId, not the method name or its position, identifies the member for late-bound
		/// calls. The returned EObjectState is 0 (Unsupported) when the state is at its default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern EObjectState GetObjectState();
		
		/// <summary>
		/// memberId is marshalled as a BSTR and is In-only, so the callee cannot hand back a
		/// changed string through it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern EObjectState GetMemberState([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// UnmanagedType.Struct on an object return means a VARIANT, so the boxed .NET type depends
		/// on the member; callers should test the type before casting.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMinValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object GetMemberMaxValue([In] [MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IMemberList GetAvailableMembers();
		
		/// <summary>
		/// The clone arrives as a plain IDispatch object, so callers must cast it to one of the
		/// interfaces before using typed members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual extern object GetClone();
		
		/// <summary>
		/// Dispatch IDs jump from 6 to 50 and do not follow declaration order; reordering these
		/// declarations is harmless, but renumbering breaks late-bound callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(50)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestModeList GetAvailableTestModes();
		
		/// <summary>
		/// copyDirection takes ECopyDirection, where 0 is CopyRxToTx and 1 is CopyTxToRx.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(67)]
		public virtual extern void SetCoupledStatus([In] bool CoupledStatus, [In] ECopyDirection copyDirection);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IApplicationTypeList GetAvailableApplicationTypes();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IClockModeList GetAvailableClockModes();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern byte[] SerializeToDataModel();
		
		/// <summary>
		/// Each Prepare method takes one int and returns an int, and its partner method takes an
		/// int; all of these cross the boundary as plain 32-bit values with no conversion.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(73)]
		public virtual extern int PrepareSaveTest([In] int pClientPart);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(71)]
		public virtual extern void SaveTest([In] int pSavedTest);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		public virtual extern void RestoreFromDataModel([In] byte[] savedTest);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(74)]
		public virtual extern int PrepareLoadTest([In] int pSavedTest);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(72)]
		public virtual extern void LoadTest([In] int pClientPart);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(54)]
		public virtual extern byte[] GenerateReportData();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(79)]
		public virtual extern int PrepareGenerateReportTest([In] int pClientPart);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(80)]
		public virtual extern void GenerateReportTest([In] int pReportTest);
		
		/// <summary>
		/// This method takes the same first argument as GenerateReportTest plus two more ints,
		/// offset and bufferSize.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		public virtual extern void GenerateReportTest2([In] int pReportTest, [In] int offset, [In] int bufferSize);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(82)]
		public virtual extern void FlushReportTest();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(55)]
		public virtual extern void Mount();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(56)]
		public virtual extern void Clear();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public virtual extern void ConfigureTestTree();
		
		/// <summary>
		/// interfaceKey goes across as a BSTR. The returned node supports AddChild, RemoveChild and
		/// the other tree calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(62)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestTreeNodeConfiguration GetTestTreeNode([In] [MarshalAs(UnmanagedType.BStr)] string interfaceKey);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(68)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ComTestTreeNodeConfiguration GetSerializedTestTreeNode([In] [MarshalAs(UnmanagedType.BStr)] string interfaceKey);
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		public virtual extern byte[] GetBackupDataModel();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(76)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ITopologyList GetAvailableTopologies();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(78)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IPortIdList GetAvailablePortIds();
		
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(85)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IProtocolTypeList GetAvailableProtocolTypes();
	}
}
