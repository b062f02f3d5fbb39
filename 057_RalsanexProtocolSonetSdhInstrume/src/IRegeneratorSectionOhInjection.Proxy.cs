/*
 * Reads and writes single regenerator section overhead bytes, each picked by an
 * ERegeneratorSectionOhByte value, and offers RestoreDefaultOhBytes. It also carries the DispId 1
 * to 5 methods shared with the other interfaces shown. Calls reach the COM object by vtable slot
 * or DispId, and failures arrive as COMExceptions.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices; 
	
	// Object Interface: IRegeneratorSectionOhInjection
	[ComImport]
	[TypeLibType (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("8E8C07B6-FB6D-4799-8B3F-3DC4D0824ED3")]
	public interface IRegeneratorSectionOhInjection : IBaseObject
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
		/// The byte value is returned in a 32-bit int.
		/// </summary>
		[DispId (0x00000019)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		int GetOhByte([In]ERegeneratorSectionOhByte ohByte);
		
		/// <summary>
		/// ohByteValue is an int, and the declaration puts no 0 to 255 bound on it.
		/// </summary>
		[DispId (0x0000001A)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetOhByte([In]ERegeneratorSectionOhByte ohByte, [In]int ohByteValue);
		
		/// <summary>
		/// Unlike GetOhByte and SetOhByte, this call takes no byte selector.
		/// </summary>
		[DispId (0x0000001B)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void RestoreDefaultOhBytes();
	}
}
