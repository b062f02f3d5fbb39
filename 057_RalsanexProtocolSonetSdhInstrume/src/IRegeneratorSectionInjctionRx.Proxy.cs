/*
 * Wraps a receive-side regenerator section object with writable settings: an expected trace
 * format, a TIM monitoring flag and expected trace strings. The trace strings are read and written
 * through methods that take an ETraceFormat argument. GetAvailableTraceFormats returns the format
 * list as a COM interface. Every call goes to the COM object through its vtable or by DispId, and
 * errors come back as COMExceptions.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices; 
	
	// Object Interface: IRegeneratorSectionInjectionRx
	[ComImport]
	[TypeLibType (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("4B262160-4EFD-4E87-9AA8-CD4877082566")]
	public interface IRegeneratorSectionInjectionRx : IBaseObject
	{
		// Properties
		
		[DispId (0x00000019)]
		ETraceFormat ExpectedTraceFormat {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000019)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000019)] get;}
		/// <summary>
		/// Setters take their value [In] only. For a COM interface the bool uses the default
		/// VARIANT_BOOL marshalling.
		/// </summary>
		[DispId (0x0000001C)]
		bool TimMonitoringStatus {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001C)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001C)] get;}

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
		
		[DispId (0x0000001D)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Interface)]
		ComTraceFormatList GetAvailableTraceFormats();
		
		/// <summary>
		/// The format is passed explicitly rather than read from the ExpectedTraceFormat property.
		/// The BSTR result is converted to a managed string.
		/// </summary>
		[DispId (0x0000001A)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetExpectedTrace([In]ETraceFormat ExpectedTraceFormat);
		
		/// <summary>
		/// Writes the trace for the given format. The string is passed as a BSTR, and null becomes
		/// a null BSTR.
		/// </summary>
		[DispId (0x0000001B)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetExpectedTrace([In]ETraceFormat ExpectedTraceFormat, [In][MarshalAs(UnmanagedType.BStr)] string expectedTrace);
	}
}
