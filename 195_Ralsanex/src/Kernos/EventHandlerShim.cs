using System;

namespace Ralsanex.Kernos
{
	/// <summary>
	/// The shim of EventHandlerShim&lt;T&gt; for events of the plain EventHandler type: the handler a remote instrument
	/// raises its event on is a method of a MarshalByRefObject, which forwards it to the target on this side.
	/// </summary>
	public static class EventHandlerShim
	{
		public static EventHandler Create (EventHandler target)
		{
			EventHandlerShim<EventArgs> shim = new EventHandlerShim<EventArgs> (new EventHandler<EventArgs> (target), true, true, false);
			return new EventHandler (shim.OnEventHandler);
		}
	}
}
