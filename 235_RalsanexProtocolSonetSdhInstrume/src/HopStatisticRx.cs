/*
 * Wraps a COM high-order path receive statistics object and relays its updates. Every
 * IHopStatisticRx member is inherited from BasePathStatisticRx, which holds the same COM object.
 * The override raises a new HopStatisticRxEventArgs through OnBaseNotifyUpdate without reading the
 * update XML. HopStatisticRxNotifyUpdateEventHandlerShim forwards each update to its handler,
 * through BeginInvoke when the handler's target reports InvokeRequired.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Live

	[Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
	public class HopStatisticRx : BasePathStatisticRx, SonetSdh.Instrument8100.Interop.IHopStatisticRx
	{
		#region Private attributes and properties

		#region Variables

		private readonly SonetSdh.Instrument8100.Interop.IHopStatisticRx comObject;

		#endregion

		#region Constructors

		#region Internal instance constructors

		/// <summary>
		/// Internal, so instances come only from code in this assembly, and the base and the field
		/// share one COM reference.
		/// </summary>
		internal HopStatisticRx(SonetSdh.Instrument8100.Interop.IHopStatisticRx comObject)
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
			// Subscribers receive only what BasePathStatisticRxEventArgs itself carries, since
			// this payload adds nothing.
			HopStatisticRxEventArgs e = new HopStatisticRxEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#endregion

		#endregion
	}
	#endregion

	#region Serialization

	[Serializable]
	public class HopStatisticRxEventArgs : BasePathStatisticRxEventArgs, SonetSdh.Instrument8100.Interop.IHopStatisticRx
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public HopStatisticRxEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion
	}
	#endregion

	#region NotifyUpdate

	/// <summary>
	/// The shim, not the subscriber, is what the event holds, so the subscriber's object is reached
	/// only through it.
	/// </summary>
	public sealed class HopStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		private HopStatisticRxNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		private HopStatisticRxNotifyUpdateEventHandlerShim(HopStatisticRxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, HopStatisticRxEventArgs e)
		{
			ISynchronizeInvoke interactiveControl = notifyUpdate.Target as ISynchronizeInvoke;
			if (interactiveControl != null && interactiveControl.InvokeRequired)
			{
				// The handler is queued on its target's thread and the raiser continues at once.
				interactiveControl.BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate(sender, e);
			}
		}

		#endregion

		#endregion

		#region Static helper methods

		#region Methods

		public static HopStatisticRxNotifyUpdateEventHandler CreateEventHandler(HopStatisticRxNotifyUpdateEventHandler target)
		{
			HopStatisticRxNotifyUpdateEventHandlerShim eventHandlerShim = new HopStatisticRxNotifyUpdateEventHandlerShim(target);
			// Only the returned delegate should be added to the event, because adding the raw
			// target skips the thread check.
			return new HopStatisticRxNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}
	#endregion

}
