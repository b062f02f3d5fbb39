namespace Ralsanex.Selnerix.Plc.Plc.Interop
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// The module broker's event (source) interface, which ModuleBrokerClass names; nothing in the
	/// tree handles one of its events. The GUID is the one 113's _IModuleBrokerEvents_EventProvider
	/// asks the connection point for.
	/// </summary>
	[ComImport, Guid("CAC05E36-EAAE-40BC-8860-237752C35E44"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface _IModuleBrokerEvents
	{
	}
}
