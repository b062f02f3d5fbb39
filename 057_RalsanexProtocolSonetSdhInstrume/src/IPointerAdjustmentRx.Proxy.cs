/*
 * Declares a COM view of a receive-side pointer adjustment statistic object, so managed code can
 * read its counters through a runtime-callable wrapper. The runtime forwards each property getter
 * and method to the COM object (InternalCall with the Runtime code type). Early-bound calls go
 * through the vtable slot given by declaration order, and late-bound calls go through IDispatch
 * using the DispId. A failing HRESULT from any call is raised as a COMException. The methods at
 * DispIds 1 to 5 are declared again here, with the same signatures as in the other interfaces
 * shown, because the runtime builds a ComImport interface's vtable only from the members declared
 * in it.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices; 
	
	// Object Interface: IPointerAdjustmentStatisticRx
	[ComImport]
	[TypeLibType (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("282CCDF8-6B8A-47AB-9CCE-8F6A6B6AF411")]
	public interface IPointerAdjustmentStatisticRx : IBaseObject
	{
		// Properties
		
		[DispId (0x00000019)]
		int CurrentPointerValue { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000019)] get;}
		/// <summary>
		/// Like every property here, this one declares no setter, so assigning to it does not
		/// compile.
		/// </summary>
		[DispId (0x0000001A)]
		int CumulativePointerOffset { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001A)] get;}
		/// <summary>
		/// The count arrives as a VARIANT, which the marshaller turns into whichever boxed managed
		/// type matches its variant type. Convert it, for example with Convert.ToInt64, rather than
		/// casting straight to int; an empty VARIANT arrives as null.
		/// </summary>
		[DispId (0x0000001B)]
		object PointerIncrementCount { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001B)] [return:MarshalAs(UnmanagedType.Struct)] get;}
		[DispId (0x0000001C)]
		int PointerIncrementSeconds { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001C)] get;}
		/// <summary>
		/// Uses the same VARIANT handling as PointerIncrementCount, while the paired Seconds
		/// property is a plain int.
		/// </summary>
		[DispId (0x0000001D)]
		object PointerDecrementCount { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001D)] [return:MarshalAs(UnmanagedType.Struct)] get;}
		[DispId (0x0000001E)]
		int PointerDecrementSeconds { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001E)] get;}
		/// <summary>
		/// Also a VARIANT-marshalled object, so it needs the same runtime type check or conversion
		/// before use.
		/// </summary>
		[DispId (0x0000001F)]
		object PointerWithNDFCount { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001F)] [return:MarshalAs(UnmanagedType.Struct)] get;}
		[DispId (0x00000020)]
		int PointerWithNDFSeconds { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000020)] get;}
		[DispId (0x00000021)]
		object PointerWithNormalNDFCount { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000021)] [return:MarshalAs(UnmanagedType.Struct)] get;}
		[DispId (0x00000022)]
		int PointerWithNormalNDFSeconds { [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000022)] get;}
		
		// Methods
		[DispId (0x00000001)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		EObjectState GetObjectState();
		
		/// <summary>
		/// memberId is passed as a BSTR, and a null string becomes a null BSTR.
		/// </summary>
		[DispId (0x00000002)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		EObjectState GetMemberState([In][MarshalAs(UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// The boxed managed type of the result depends on the variant type the COM object puts in
		/// the VARIANT, and it can differ from member to member.
		/// </summary>
		[DispId (0x00000003)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);
		
		[DispId (0x00000004)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In][MarshalAs(UnmanagedType.BStr)] string memberId);
		
		/// <summary>
		/// The list comes back as a COM interface pointer, which is wrapped in a runtime-callable
		/// wrapper.
		/// </summary>
		[DispId (0x00000005)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
	}
}
