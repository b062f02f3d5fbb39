/*
 * Drives the regenerator section injection object. It switches alarm and automated error
 * generation on and off, sets the manual error amount and the automated error rate, picks the
 * alarm type and trace format, and sends manual errors on demand. Error types are read and written
 * with an EErrorGenerationMode argument, and GetAvailableErrorTypes takes the same argument to
 * list the choices for that mode. This interface derives from IBaseInjection, yet the DispId 1 to
 * 5 methods are still declared here, because the runtime lays out a ComImport vtable only from the
 * members declared in it. Calls go by vtable slot or DispId, and failing HRESULTs are raised as
 * COMExceptions.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices; 
	
	// Object Interface: IRegeneratorSectionInjection
	[ComImport]
	[TypeLibType (TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("C4949C61-027D-4D66-8F7C-99417ACCA08C")]
	public interface IRegeneratorSectionInjection : IBaseInjection
	{
		// Properties
		
		[DispId (0x0000001A)]
		bool AlarmGenerationStatus {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001A)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001A)] get;}
		/// <summary>
		/// The automated-error settings (this flag, AutomatedErrorContinuousModeStatus and
		/// AutomatedErrorRate) are separate properties, so each needs its own call.
		/// </summary>
		[DispId (0x0000001B)]
		bool AutomatedErrorGenerationStatus {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001B)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001B)] get;}
		[DispId (0x0000001C)]
		bool AutomatedErrorContinuousModeStatus {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001C)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001C)] get;}
		/// <summary>
		/// A plain int with no bound declared; the errors are sent by the separate SendManualError
		/// call.
		/// </summary>
		[DispId (0x0000001D)]
		int AmountOfManualErrors {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001D)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001D)] get;}
		/// <summary>
		/// A double whose declaration sets no range.
		/// </summary>
		[DispId (0x0000001E)]
		double AutomatedErrorRate {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001E)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000001E)] get;}
		/// <summary>
		/// Takes an ERegeneratorSectionAlarmType, while GetAvailableAlarmTypes returns a
		/// ComAlarmTypeList object rather than values of this enum.
		/// </summary>
		[DispId (0x00000036)]
		ERegeneratorSectionAlarmType AlarmType {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000036)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000036)] get;}
		[DispId (0x00000037)]
		ETraceFormat TraceFormat {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000037)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x00000037)] get;}
		[DispId (0x0000003A)]
		bool TraceStatus {[param:In] [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000003A)] set; [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId (0x0000003A)] get;}
		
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
		/// Uses DispId 0x19, which other interfaces shown give to a property or to GetOhByte.
		/// DispIds only need to be unique within one interface.
		/// </summary>
		[DispId (0x00000019)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SendManualError();
		
		[DispId (0x00000032)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Interface)]
		ComAlarmTypeList GetAvailableAlarmTypes();
		
		/// <summary>
		/// The mode argument chooses which error types are listed. It is the same
		/// EErrorGenerationMode that GetErrorType and SetErrorType take.
		/// </summary>
		[DispId (0x00000033)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Interface)]
		ComErrorTypeList GetAvailableErrorTypes([In]EErrorGenerationMode errorInjectionMode);
		
		[DispId (0x00000034)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		ERegeneratorSectionErrorType GetErrorType([In]EErrorGenerationMode errorInjectionMode);
		
		/// <summary>
		/// Both enum arguments are passed by value as their underlying integers.
		/// </summary>
		[DispId (0x00000035)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetErrorType([In]EErrorGenerationMode errorInjectionMode, [In]ERegeneratorSectionErrorType errorType);
		
		[DispId (0x0000003B)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.Interface)]
		ComTraceFormatList GetAvailableTraceFormats();
		
		/// <summary>
		/// The format argument chooses which trace string is returned.
		/// </summary>
		[DispId (0x00000038)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetTrace([In]ETraceFormat TraceFormat);
		
		/// <summary>
		/// strTrace is passed as a BSTR, and the format argument chooses which trace is written, as
		/// it does for GetTrace.
		/// </summary>
		[DispId (0x00000039)]
		[MethodImpl (MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void SetTrace([In]ETraceFormat TraceFormat, [In][MarshalAs(UnmanagedType.BStr)] string strTrace);
	}
}
