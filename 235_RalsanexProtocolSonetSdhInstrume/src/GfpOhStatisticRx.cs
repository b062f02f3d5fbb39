/*
 * Exposes the receive-side GFP overhead fields of a COM instrument object as read-only integers
 * and relays its update notifications. GfpOhStatisticRx keeps the COM interface and forwards each
 * property read to it. On an update, OnNotifyUpdate builds a new GfpOhStatisticRxEventArgs and
 * hands it to OnBaseNotifyUpdate. That payload implements the same interface but throws on every
 * property, so current values come only from the live object's getters. The shim class wraps a
 * subscriber's handler so the update is marshalled onto the thread of an ISynchronizeInvoke target
 * when needed.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Live

	[Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
	public class GfpOhStatisticRx : BaseObject, SonetSdh.Instrument8100.Interop.IGfpOhStatisticRx
	{
		#region Private attributes and properties

		#region Variables

		private readonly SonetSdh.Instrument8100.Interop.IGfpOhStatisticRx comObject;

		#endregion

		#region Constructors

		#region Internal instance constructors

		/// <summary>
		/// Internal, so only code in this assembly wraps a COM object. The same reference goes to
		/// BaseObject and to the typed field.
		/// </summary>
		internal GfpOhStatisticRx(SonetSdh.Instrument8100.Interop.IGfpOhStatisticRx comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}

		#endregion

		#endregion

		#region Implementation of the base update

		/// <summary>
		/// The XML string is not read here, and none of its content is copied into the payload.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			GfpOhStatisticRxEventArgs e = new GfpOhStatisticRxEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#endregion

		#endregion

		#region Implementation of Interop.IGfpOhStatisticRx

		#region Events

		#endregion

		#region Properties

		/// <summary>
		/// Each getter calls the COM object afresh with no caching, so two reads can differ if the
		/// instrument changed in between.
		/// </summary>
		public int Pfi
		{
			get { return comObject.Pfi; }
		}

		public int THec
		{
			get { return comObject.THec; }
		}

		public int CHec
		{
			get { return comObject.CHec; }
		}

		public int Spare
		{
			get { return comObject.Spare; }
		}

		public int Pli
		{
			get { return comObject.Pli; }
		}

		public int Exi
		{
			get { return comObject.Exi; }
		}

		public int EHec
		{
			get { return comObject.EHec; }
		}

		public int Upi
		{
			get { return comObject.Upi; }
		}

		public int Cid
		{
			get { return comObject.Cid; }
		}

		public int Pti
		{
			get { return comObject.Pti; }
		}

		#endregion

		#endregion
	}
	#endregion

	#region Serialization

	[Serializable]
	public class GfpOhStatisticRxEventArgs : BaseObjectEventArgs, SonetSdh.Instrument8100.Interop.IGfpOhStatisticRx
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public GfpOhStatisticRxEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion

		#region Implementation of Interop.IGfpOhStatisticRx

		#region Properties

		/// <summary>
		/// All ten getters on the payload throw NotSupportedException.
		/// </summary>
		public int Pfi
		{
			get { throw new NotSupportedException(); }
		}

		public int THec
		{
			get { throw new NotSupportedException(); }
		}

		public int CHec
		{
			get { throw new NotSupportedException(); }
		}

		public int Spare
		{
			get { throw new NotSupportedException(); }
		}

		public int Pli
		{
			get { throw new NotSupportedException(); }
		}

		public int Exi
		{
			get { throw new NotSupportedException(); }
		}

		public int EHec
		{
			get { throw new NotSupportedException(); }
		}

		public int Upi
		{
			get { throw new NotSupportedException(); }
		}

		public int Cid
		{
			get { throw new NotSupportedException(); }
		}

		public int Pti
		{
			get { throw new NotSupportedException(); }
		}

		#endregion

		#endregion
	}
	#endregion

	#region NotifyUpdate

	/// <summary>
	/// Derives from MarshalByRefObject, so across a remoting or AppDomain boundary the shim is
	/// reached by reference and its callback runs where it was created.
	/// </summary>
	public sealed class GfpOhStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		private GfpOhStatisticRxNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		private GfpOhStatisticRxNotifyUpdateEventHandlerShim(GfpOhStatisticRxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, GfpOhStatisticRxEventArgs e)
		{
			ISynchronizeInvoke interactiveControl = notifyUpdate.Target as ISynchronizeInvoke;
			// Marshals only when the target is a synchronizing object and the current thread is
			// not its own. Otherwise the call is immediate.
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

		public static GfpOhStatisticRxNotifyUpdateEventHandler CreateEventHandler(GfpOhStatisticRxNotifyUpdateEventHandler target)
		{
			GfpOhStatisticRxNotifyUpdateEventHandlerShim eventHandlerShim = new GfpOhStatisticRxNotifyUpdateEventHandlerShim(target);
			return new GfpOhStatisticRxNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}
	#endregion

}
