using System.Runtime.InteropServices;

namespace Ralsanex.Selnerix.Plc.PlcBattery.Interop
{
	/// <summary>
	/// Events of _IBatteryEvents, as their add_/remove_ methods: the runtime hands these calls to
	/// _IBatteryEvents_EventProvider, which connects each handler to the battery component's
	/// connection point.
	/// </summary>
	[ComEventInterface(typeof(_IBatteryEvents), typeof(Ralsanex.Kernos.Plc.PlcBattery.Interop._IBatteryEvents_EventProvider))]
	[TypeLibType(16)]
	[ComVisible(false)]
	public interface _IBatteryEvents_Event
	{
		void add_ACLineStatusChange(_IBatteryEvents_ACLineStatusChangeEventHandler h);

		void remove_ACLineStatusChange(_IBatteryEvents_ACLineStatusChangeEventHandler h);

		void add_CurrentCapacityChange(_IBatteryEvents_CurrentCapacityChangeEventHandler h);

		void remove_CurrentCapacityChange(_IBatteryEvents_CurrentCapacityChangeEventHandler h);

		void add_EstimatedTimeChange(_IBatteryEvents_EstimatedTimeChangeEventHandler h);

		void remove_EstimatedTimeChange(_IBatteryEvents_EstimatedTimeChangeEventHandler h);

		void add_DeviceChange(_IBatteryEvents_DeviceChangeEventHandler h);

		void remove_DeviceChange(_IBatteryEvents_DeviceChangeEventHandler h);
	}
}
