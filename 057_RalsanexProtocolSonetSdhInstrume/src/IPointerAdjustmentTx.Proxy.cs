/*
 * Exposes one read-only value, CurrentPointerValue, of the transmit-side pointer adjustment
 * statistic object, plus the DispId 1 to 5 methods shared with the other interfaces shown. Calls
 * reach the COM object by vtable slot or by DispId, and a failing HRESULT is raised as a
 * COMException.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices; 
	
	// Object Interface: IPointerAdjustmentStatisticTx
	[ComImport]
	[TypeLibType (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("20EA7FE5-AEBA-40ED-837C-6FCACC20936D")]
	public interface IPointerAdjustmentStatisticTx : IBaseObject
	{
		// Properties
		
		[DispId (0x00000019)]
		int CurrentPointerValue { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000019)] get;}

		// Methods
		[DispId (0x00000001)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		EObjectState GetObjectState();
		
		/// <summary>
		/// Reordering or removing these declarations shifts the vtable slots that early-bound calls
		/// use, even though late-bound calls by DispId would still resolve.
		/// </summary>
		[DispId (0x00000002)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		EObjectState GetMemberState([In][MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[DispId (0x00000003)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[DispId (0x00000004)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// Returned as an interface pointer wrapped in a runtime-callable wrapper.
		/// </summary>
		[DispId (0x00000005)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
	}
}
