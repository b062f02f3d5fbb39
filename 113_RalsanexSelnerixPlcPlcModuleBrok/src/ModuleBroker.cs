using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.Plc.PlcModuleBroker.Interop
{
	/// <summary>
	/// Coclass interface of ModuleBrokerClass: its default interface IModuleBroker plus its events.
	/// </summary>
	[CoClass(typeof(ModuleBrokerClass))]
	public interface ModuleBroker : Ralsanex.Selnerix.Plc.Plc.Interop.IModuleBroker, _IModuleBrokerEvents_Event
	{
	}

	/// <summary>
	/// The event side of _IModuleBrokerEvents, which the runtime routes to
	/// _IModuleBrokerEvents_EventProvider; the broker fires no event that the tree handles.
	/// </summary>
	[ComEventInterface(typeof(Ralsanex.Selnerix.Plc.Plc.Interop._IModuleBrokerEvents), typeof(_IModuleBrokerEvents_EventProvider)), ComVisible(false)]
	public interface _IModuleBrokerEvents_Event
	{
	}
}
