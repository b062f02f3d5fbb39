/*
 * Wraps a COM high-order overhead receive statistics object and relays its updates. Every
 * IHighOrderOhStatisticRx member is inherited from BasePathOhStatisticRx, which gets the same COM
 * object. OnNotifyUpdate raises a new HighOrderOhStatisticRxEventArgs through OnBaseNotifyUpdate,
 * and that payload adds no members of its own. HighOrderOhStatisticRxNotifyUpdateEventHandlerShim
 * wraps each subscriber so the callback is posted to the subscriber's thread when required.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Live

	[Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
	public class HighOrderOhStatisticRx : BasePathOhStatisticRx, SonetSdh.Instrument8100.Interop.IHighOrderOhStatisticRx
	{
		#region Private attributes and properties

		#region Variables

		private readonly SonetSdh.Instrument8100.Interop.IHighOrderOhStatisticRx comObject;

		#endregion

		#region Constructors

		#region Internal instance constructors

		/// <summary>
		/// The typed reference and the base class share one COM object, and no member declared here
		/// reads it.
		/// </summary>
		internal HighOrderOhStatisticRx(SonetSdh.Instrument8100.Interop.IHighOrderOhStatisticRx comObject)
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
			// The payload has no members beyond BasePathOhStatisticRxEventArgs, and nothing from
			// the XML goes into it.
			HighOrderOhStatisticRxEventArgs e = new HighOrderOhStatisticRxEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#endregion

		#endregion
	}
	#endregion

	#region Serialization

	[Serializable]
	public class HighOrderOhStatisticRxEventArgs : BasePathOhStatisticRxEventArgs, SonetSdh.Instrument8100.Interop.IHighOrderOhStatisticRx
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public HighOrderOhStatisticRxEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion
	}
	#endregion

	#region NotifyUpdate

	/// <summary>
	/// Each subscriber gets its own shim instance through CreateEventHandler.
	/// </summary>
	public sealed class HighOrderOhStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		private HighOrderOhStatisticRxNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		private HighOrderOhStatisticRxNotifyUpdateEventHandlerShim(HighOrderOhStatisticRxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, HighOrderOhStatisticRxEventArgs e)
		{
			ISynchronizeInvoke interactiveControl = notifyUpdate.Target as ISynchronizeInvoke;
			if (interactiveControl != null && interactiveControl.InvokeRequired)
			{
				// OnNotifyUpdate returns before the handler runs, so the sender cannot see the
				// handler's effects when the call returns.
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

		public static HighOrderOhStatisticRxNotifyUpdateEventHandler CreateEventHandler(HighOrderOhStatisticRxNotifyUpdateEventHandler target)
		{
			HighOrderOhStatisticRxNotifyUpdateEventHandlerShim eventHandlerShim = new HighOrderOhStatisticRxNotifyUpdateEventHandlerShim(target);
			return new HighOrderOhStatisticRxNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}
	#endregion

}
