/*
 * Wraps a COM GFP transmit statistics object and relays its updates. Counter lookups come back as
 * new Counter wrappers around the COM result, and the two ratio properties read straight through.
 * OnNotifyUpdate sends a new GfpStatisticTxEventArgs, whose interface members all throw, to
 * OnBaseNotifyUpdate. GfpStatisticTxNotifyUpdateEventHandlerShim then passes it to a subscriber,
 * through BeginInvoke when the subscriber's target needs another thread.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Live

	[Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
	public class GfpStatisticTx : BaseObject, SonetSdh.Instrument8100.Interop.IGfpStatisticTx
	{
		#region Private attributes and properties

		#region Variables

		private readonly SonetSdh.Instrument8100.Interop.IGfpStatisticTx comObject;

		#endregion

		#region Constructors

		#region Internal instance constructors

		/// <summary>
		/// A null comObject is not rejected here. If the base accepts it, the first forwarded call
		/// throws NullReferenceException.
		/// </summary>
		internal GfpStatisticTx(SonetSdh.Instrument8100.Interop.IGfpStatisticTx comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}

		#endregion

		#endregion

		#region Implementation of the base update

		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			GfpStatisticTxEventArgs e = new GfpStatisticTxEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#endregion

		#endregion

		#region Implementation of Interop.IGfpStatisticTx

		#region Events

		#endregion

		#region Methods

		/// <summary>
		/// Counters are the only lookup on the transmit side, and each call returns a new Counter
		/// wrapper.
		/// </summary>
		public SonetSdh.Instrument8100.Interop.ICounter GetCounter(SonetSdh.Instrument8100.Interop.EGfpCounterTypeTx counterType)
		{
			return new SonetSdh.Instrument8100.Counter(comObject.GetCounter(counterType));
		}

		#endregion

		#region Properties

		public double MappingEfficiency
		{
			get { return comObject.MappingEfficiency; }
		}

		public double BandwidthUsage
		{
			get { return comObject.BandwidthUsage; }
		}

		#endregion

		#endregion
	}
	#endregion

	#region Serialization

	/// <summary>
	/// Serializable, so a copy of the payload can be passed by value to a handler in another
	/// domain.
	/// </summary>
	[Serializable]
	public class GfpStatisticTxEventArgs : BaseObjectEventArgs, SonetSdh.Instrument8100.Interop.IGfpStatisticTx
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public GfpStatisticTxEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion

		#region Implementation of Interop.IGfpStatisticTx

		#region Methods

		/// <summary>
		/// Any counter request on the payload throws.
		/// </summary>
		public SonetSdh.Instrument8100.Interop.ICounter GetCounter(SonetSdh.Instrument8100.Interop.EGfpCounterTypeTx counterType)
		{
			throw new NotSupportedException();
		}

		#endregion

		#region Properties

		public double MappingEfficiency
		{
			get { throw new NotSupportedException(); }
		}

		public double BandwidthUsage
		{
			get { throw new NotSupportedException(); }
		}

		#endregion

		#endregion
	}
	#endregion

	#region NotifyUpdate

	public sealed class GfpStatisticTxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		/// <summary>
		/// Holds exactly the one handler passed in, and no other code adds to it.
		/// </summary>
		private GfpStatisticTxNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		private GfpStatisticTxNotifyUpdateEventHandlerShim(GfpStatisticTxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, GfpStatisticTxEventArgs e)
		{
			ISynchronizeInvoke interactiveControl = notifyUpdate.Target as ISynchronizeInvoke;
			if (interactiveControl != null && interactiveControl.InvokeRequired)
			{
				// The sender and payload are packed into an object array because BeginInvoke takes
				// its arguments that way.
				interactiveControl.BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				// On the direct call the handler runs on the raising thread and finishes before
				// OnNotifyUpdate returns.
				notifyUpdate(sender, e);
			}
		}

		#endregion

		#endregion

		#region Static helper methods

		#region Methods

		public static GfpStatisticTxNotifyUpdateEventHandler CreateEventHandler(GfpStatisticTxNotifyUpdateEventHandler target)
		{
			GfpStatisticTxNotifyUpdateEventHandlerShim eventHandlerShim = new GfpStatisticTxNotifyUpdateEventHandlerShim(target);
			return new GfpStatisticTxNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}
	#endregion

}
