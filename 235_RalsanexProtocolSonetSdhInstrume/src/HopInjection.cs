/*
 * Wraps a COM high-order path injection object and relays its updates. BasePathInjection receives
 * the COM object and supplies every interface member. The override here turns each update into a
 * new HopInjectionEventArgs passed to OnBaseNotifyUpdate. HopInjectionNotifyUpdateEventHandlerShim
 * delivers that payload, posting it through BeginInvoke when the handler's target needs its own
 * thread.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Live

	/// <summary>
	/// IHopInjection behaviour comes wholly from BasePathInjection. This class only supplies the
	/// payload type for updates.
	/// </summary>
	public class HopInjection : BasePathInjection, SonetSdh.Instrument8100.Interop.IHopInjection
	{
		#region Private attributes and properties

		#region Variables

		private readonly SonetSdh.Instrument8100.Interop.IHopInjection comObject;

		#endregion

		#region Constructors

		#region Internal instance constructors

		internal HopInjection(SonetSdh.Instrument8100.Interop.IHopInjection comObject)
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
			// The payload is built fresh for every update, and updatedObjectXml is not read.
			HopInjectionEventArgs e = new HopInjectionEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#endregion

		#endregion
	}
	#endregion

	#region Serialization

	[Serializable]
	public class HopInjectionEventArgs : BasePathInjectionEventArgs, SonetSdh.Instrument8100.Interop.IHopInjection
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public HopInjectionEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion
	}
	#endregion

	#region NotifyUpdate

	/// <summary>
	/// Sealed, and constructible only through CreateEventHandler.
	/// </summary>
	public sealed class HopInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		private HopInjectionNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		private HopInjectionNotifyUpdateEventHandlerShim(HopInjectionNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, HopInjectionEventArgs e)
		{
			// When the handler's target is a plain object rather than an ISynchronizeInvoke, the
			// else branch always runs.
			ISynchronizeInvoke interactiveControl = notifyUpdate.Target as ISynchronizeInvoke;
			if (interactiveControl != null && interactiveControl.InvokeRequired)
			{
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

		public static HopInjectionNotifyUpdateEventHandler CreateEventHandler(HopInjectionNotifyUpdateEventHandler target)
		{
			HopInjectionNotifyUpdateEventHandlerShim eventHandlerShim = new HopInjectionNotifyUpdateEventHandlerShim(target);
			return new HopInjectionNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}
	#endregion

}
