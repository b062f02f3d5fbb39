/*
 * Describes one integrated application as a COM object that extends IApplicationEx. Its read-only
 * properties expose name, icon, visibility, parameter text, executable path and application type,
 * and its two run methods take parameter objects. NewParamsObject supplies an
 * IIntegratedAppParams, the same type that Execute accepts. Every call is forwarded to COM in the
 * declared slot order.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	// Progetto "Ralsanex.Selnerix.UI.Controls.Win.Imager"
	using Ralsanex.Kernos.UI.Controls.Win.Imager.Interop;
	// Progetto "Ralsanex.Selnerix.Plc.PlcConfiguration"
	using PlcConfiguration.Interop;
	
	[Guid("A72AC24D-2474-4C03-B25A-4444DA948994")]
	[TypeLibType(4160)]
	[ComImport()]
	public interface IIntegratedApplicationEx : IApplicationEx
	{
		[DispId(100)]
		string Name
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(100)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(101)]
		Image Icon
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(101)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// A managed bool in a COM interface marshals by default as VARIANT_BOOL, where true is -1
		/// rather than 1.
		/// </summary>
		[DispId(102)]
		bool Visible
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(102)]
			get;
		}

		[DispId(103)]
		string Parameters
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(103)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(104)]
		string ExecutableFile
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(104)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(105)]
		EApplicationType Type
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(105)]
			get;
		}
		
		/// <summary>
		/// This method takes the base IAppParams, so any params object can be passed, not only the
		/// integrated kind. The vbSingleInstance flag crosses as VARIANT_BOOL.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(106)]
		[TypeLibFunc((short)0x41)]	// 0x41 = FRestricted | FHidden
		void ParameterizedExecute(
			[In()]
			[MarshalAs(UnmanagedType.Interface)]
			IAppParams pParams,
			[In()]
			bool vbSingleInstance
			);
		
		[DispId(1)]
		IModuleSpecs ModuleSpecs
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		/// <summary>
		/// Unlike ParameterizedExecute, this method requires the derived IIntegratedAppParams and
		/// takes no single-instance flag.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Execute(
			[In()]
			[MarshalAs(UnmanagedType.Interface)]
			IIntegratedAppParams pParams
			);
		
		/// <summary>
		/// Each read returns a params interface pointer from the COM side, wrapped for managed use.
		/// </summary>
		[DispId(3)]
		IIntegratedAppParams NewParamsObject
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(3)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
