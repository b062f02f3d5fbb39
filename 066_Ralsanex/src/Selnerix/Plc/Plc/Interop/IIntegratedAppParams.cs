/*
 * Declares a read-only COM view of application parameters that extends IAppParams with a text form
 * and a module collection.
 */
namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
	// Progetto "Ralsanex.Selnerix.Plc.PlcConfiguration"
	using PlcConfiguration.Interop;
	
	[Guid("1C0A5E38-60EA-4057-B611-E53A7265E9B1")]
	[TypeLibType(4160)]
	[ComImport()]
	public interface IIntegratedAppParams : IAppParams
	{
		/// <summary>
		/// The BSTR the COM side returns is converted to a managed string on each read.
		/// </summary>
		[DispId(101)]
		string ParamsString
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(101)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}
		
		/// <summary>
		/// Each read returns a runtime-callable wrapper for the IParamModules interface pointer the
		/// COM side hands back.
		/// </summary>
		[DispId(1)]
		IParamModules Modules
		{
			[MethodImplAttribute(MethodImplOptions.InternalCall)]
			[DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
