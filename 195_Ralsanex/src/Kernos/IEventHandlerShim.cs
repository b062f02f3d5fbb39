using System;

namespace Ralsanex.Kernos {
	/// <summary>
	/// The untyped face of <see cref="EventHandlerShim{T}"/>: relays an event raised in one
	/// application domain to the handler wired in another.
	/// </summary>
	public interface IEventHandlerShim {
		void OnEventHandler(object sender, EventArgs e);
	}
}
