/*
 * Wraps a COM high-order overhead injection object and relays its updates. All interface behaviour
 * comes from BasePathOhInjection, which receives the COM object. This class adds only the typed
 * reference and an OnNotifyUpdate override that raises a new HighOrderOhInjectionEventArgs. The
 * payload class adds nothing to BasePathOhInjectionEventArgs. The shim wraps subscriber handlers
 * so updates reach a UI-thread target through BeginInvoke.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Live

	/// <summary>
	/// Declares no interface members of its own, so every IHighOrderOhInjection member is inherited
	/// from BasePathOhInjection.
	/// </summary>
	public class HighOrderOhInjection : BasePathOhInjection, SonetSdh.Instrument8100.Interop.IHighOrderOhInjection
	{
		#region Private attributes and properties

		#region Variables

		private readonly SonetSdh.Instrument8100.Interop.IHighOrderOhInjection comObject;

		#endregion

		#region Constructors

		#region Internal instance constructors

		internal HighOrderOhInjection(SonetSdh.Instrument8100.Interop.IHighOrderOhInjection comObject)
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
			// A new payload is made for each update, and the XML argument is not used.
			HighOrderOhInjectionEventArgs e = new HighOrderOhInjectionEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#endregion

		#endregion
	}
	#endregion

	#region Serialization

	[Serializable]
	public class HighOrderOhInjectionEventArgs : BasePathOhInjectionEventArgs, SonetSdh.Instrument8100.Interop.IHighOrderOhInjection
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public HighOrderOhInjectionEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion
	}
	#endregion

	#region NotifyUpdate

	public sealed class HighOrderOhInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		private HighOrderOhInjectionNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		/// <summary>
		/// Adding to the unset delegate field simply stores target.
		/// </summary>
		private HighOrderOhInjectionNotifyUpdateEventHandlerShim(HighOrderOhInjectionNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, HighOrderOhInjectionEventArgs e)
		{
			ISynchronizeInvoke interactiveControl = notifyUpdate.Target as ISynchronizeInvoke;
			// A form's handler raised from an instrument thread has InvokeRequired true and is
			// posted. The same handler raised on the form's own thread runs directly.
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

		public static HighOrderOhInjectionNotifyUpdateEventHandler CreateEventHandler(HighOrderOhInjectionNotifyUpdateEventHandler target)
		{
			HighOrderOhInjectionNotifyUpdateEventHandlerShim eventHandlerShim = new HighOrderOhInjectionNotifyUpdateEventHandlerShim(target);
			return new HighOrderOhInjectionNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}
	#endregion

}
