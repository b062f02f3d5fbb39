/*
 * Supplies the serializable payload for GFP injection update events and a shim that delivers those
 * events on the right thread. Each IGfpInjection member declared on the payload throws
 * NotSupportedException. CreateEventHandler wraps a subscriber's handler in a shim. On each update
 * the shim either posts the call through ISynchronizeInvoke.BeginInvoke or calls the handler
 * directly.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Serialization

	[Serializable]
	public class GfpInjectionEventArgs : BaseInjectionEventArgs, Interop.IGfpInjection
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public GfpInjectionEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion

		#region Implementation of Interop.IGfpInjection

		#region Methods

		/// <summary>
		/// Both error-type accessors throw for every generation mode, and the payload stores no
		/// error type.
		/// </summary>
		public Interop.EGfpErrorTypeTx GetErrorType(Interop.EErrorGenerationMode errorGenerationMode)
		{
			throw new NotSupportedException();
		}

		public void SetErrorType(Interop.EErrorGenerationMode errorGenerationMode, Interop.EGfpErrorTypeTx errorType)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region Properties
		/// <summary>
		/// Getting or setting the reserved PLI type throws, and nothing is kept.
		/// </summary>
		public Interop.EGfpReservedPli ReservedPliType
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region Methods

		public void SendReservedPli()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Throws instead of returning an empty list, so a caller cannot take the result to mean
		/// that no types are available.
		/// </summary>
		public Interop.ComErrorTypeList GetAvailableErrorTypes(Interop.EErrorGenerationMode errorGenerationMode)
		{
			throw new NotSupportedException();
		}

		public Interop.ComAlarmTypeList GetAvailableAlarmTypes()
		{
			throw new NotSupportedException();
		}

		#endregion

		#region Properties

		public Interop.EGfpAlarmTypeTx AlarmType
		{
			get { throw new NotSupportedException(); }
			set { throw new NotSupportedException(); }
		}

		#endregion

		#endregion
	}

	#endregion

	/// <summary>
	/// The constructor is private, so a shim exists only behind the delegate that
	/// CreateEventHandler returns.
	/// </summary>
	public sealed class GfpInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		private GfpInjectionNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		private GfpInjectionNotifyUpdateEventHandlerShim(GfpInjectionNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, GfpInjectionEventArgs e)
		{
			// Target is null for a static handler. The cast then gives null and the direct call is
			// taken.
			ISynchronizeInvoke interactiveControl = notifyUpdate.Target as ISynchronizeInvoke;
			if (interactiveControl != null && interactiveControl.InvokeRequired)
			{
				// Posts the call to the control's thread and returns without waiting for the
				// handler.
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

		public static GfpInjectionNotifyUpdateEventHandler CreateEventHandler(GfpInjectionNotifyUpdateEventHandler target)
		{
			GfpInjectionNotifyUpdateEventHandlerShim eventHandlerShim = new GfpInjectionNotifyUpdateEventHandlerShim(target);
			return new GfpInjectionNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}

}
