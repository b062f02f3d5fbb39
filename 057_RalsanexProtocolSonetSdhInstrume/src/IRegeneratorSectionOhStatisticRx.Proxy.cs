/*
 * Gives read-only access to received regenerator section overhead bytes. GetOhByte returns one
 * byte's value, picked by ERegeneratorSectionOhByte. Unlike IRegeneratorSectionOhInjection, there
 * is no setter and no restore call. The other methods are the DispId 1 to 5 set shared with the
 * other interfaces shown.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices; 
	
	// Object Interface: IRegeneratorSectionOhStatisticRx
	[ComImport]
	[TypeLibType (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("5DC57DE2-40F2-4932-A232-C4A63E333666")]
	public interface IRegeneratorSectionOhStatisticRx : IBaseObject
	{
		// Methods
		[DispId (0x00000001)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		EObjectState GetObjectState();
		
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
		
		[DispId (0x00000005)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		
		/// <summary>
		/// Has the same DispId and signature as IRegeneratorSectionOhInjection.GetOhByte, but the
		/// two interfaces have different GUIDs. A cast from one to the other succeeds only if the
		/// COM object answers QueryInterface for both.
		/// </summary>
		[DispId (0x00000019)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int GetOhByte([In]ERegeneratorSectionOhByte ohByte);
	}
}
