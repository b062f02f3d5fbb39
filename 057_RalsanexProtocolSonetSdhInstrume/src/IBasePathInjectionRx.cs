/*
 * Declares the receive-side COM contract for a path. Through it, managed code sets the trace the
 * instrument should expect, that trace's format, the path signal label, and whether TIM and PLM
 * monitoring are on. Besides these it offers the five shared state and range queries and lists of
 * the labels and trace formats on offer.
 */
using System;
using System.Runtime.InteropServices;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100.Interop
{
	/// <summary>
	/// This interface implements the injection base class for the RX paths.
	/// OH injection is included into the IBasePathOhInjection interface.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[Guid("F177BBF9-1A3F-45C7-8730-1B08DF2C663A")]
	public interface IBasePathInjectionRx : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBaseObject
	{
		#region Control methods
		[DispId(1)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetObjectState();

		[DispId(2)]
		Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EObjectState GetMemberState([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMinValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(4)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object GetMemberMaxValue([In, MarshalAs(UnmanagedType.BStr)] string memberId);

		[DispId(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComMemberList GetAvailableMembers();
		#endregion

		#region C2 injection configuration
		[DispId(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComPathSignalLabelList GetAvailablePathSignalLabels();

		/// <summary>
		/// ExpectedTraceFormat is a stored setting, but GetExpectedTrace and SetExpectedTrace below
		/// still take their own format argument.
		/// </summary>
		[DispId(26)]
		ETraceFormat ExpectedTraceFormat
		{
			get; set;
		}

		/// <summary>
		/// This member carries DispId 32 although it is declared between 26 and 27. Its position
		/// fixes the vtable slot for early-bound callers, and the number is what late-bound callers
		/// use.
		/// </summary>
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ComTraceFormatList GetAvailableTraceFormats();

		[DispId(27)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetExpectedTrace([In] ETraceFormat TraceFormat);

		/// <summary>
		/// The trace text is passed as a BSTR together with the format it is written in.
		/// </summary>
		[DispId(28)]
		void SetExpectedTrace([In] ETraceFormat TraceFormat, [In, MarshalAs(UnmanagedType.BStr)] string strExpectedTrace);

		[DispId(29)]
		bool TimMonitoringStatus
		{
			get; set;
		}

		/// <summary>
		/// The label is an EPathSignalLabelSdh value; GetAvailablePathSignalLabels returns the
		/// labels this object lists.
		/// </summary>
		[DispId(30)]
		EPathSignalLabelSdh PathSignalLabel
		{
			get; set;
		}

		[DispId(31)]
		bool PlmMonitoringStatus
		{
			get; set;
		}

		#endregion
	}
}
