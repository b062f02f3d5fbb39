/*
 * Wraps a COM high-order path receive injection object and relays its updates. BasePathInjectionRx
 * receives the COM object and provides every IHopInjectionRx member. OnNotifyUpdate passes a new
 * HopInjectionRxEventArgs to OnBaseNotifyUpdate. HopInjectionRxNotifyUpdateEventHandlerShim takes
 * a subscriber's handler and, on each update, runs it directly or posts it to the thread owning
 * the handler's target.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Live

	public class HopInjectionRx : BasePathInjectionRx, SonetSdh.Instrument8100.Interop.IHopInjectionRx
	{
		#region Private attributes and properties

		#region Variables

		private readonly SonetSdh.Instrument8100.Interop.IHopInjectionRx comObject;

		#endregion

		#region Constructors

		#region Internal instance constructors

		/// <summary>
		/// The COM object is handed to the base class first, then kept in the typed field.
		/// </summary>
		internal HopInjectionRx(SonetSdh.Instrument8100.Interop.IHopInjectionRx comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}
		#endregion

		#endregion

		#region Implementation of the base update

		[Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Each update yields a separate payload instance, and nothing from the XML is copied
			// into it.
			HopInjectionRxEventArgs e = new HopInjectionRxEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#endregion

		#endregion
	}
	#endregion

	#region Serialization

	[Serializable]
	public class HopInjectionRxEventArgs : BasePathInjectionRxEventArgs, SonetSdh.Instrument8100.Interop.IHopInjectionRx
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public HopInjectionRxEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion
	}
	#endregion

	#region NotifyUpdate

	public sealed class HopInjectionRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		/// <summary>
		/// Set once by the private constructor and read on every notification.
		/// </summary>
		private HopInjectionRxNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		private HopInjectionRxNotifyUpdateEventHandlerShim(HopInjectionRxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, HopInjectionRxEventArgs e)
		{
			ISynchronizeInvoke interactiveControl = notifyUpdate.Target as ISynchronizeInvoke;
			if (interactiveControl != null && interactiveControl.InvokeRequired)
			{
				interactiveControl.BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				// On this path any exception from the handler propagates back through
				// OnNotifyUpdate to the raiser.
				notifyUpdate(sender, e);
			}
		}

		#endregion

		#endregion

		#region Static helper methods

		#region Methods

		public static HopInjectionRxNotifyUpdateEventHandler CreateEventHandler(HopInjectionRxNotifyUpdateEventHandler target)
		{
			HopInjectionRxNotifyUpdateEventHandlerShim eventHandlerShim = new HopInjectionRxNotifyUpdateEventHandlerShim(target);
			return new HopInjectionRxNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}
	#endregion

}
