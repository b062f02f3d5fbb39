/*
 * Wraps a COM GFP receive statistics object and relays its updates. GfpStatisticRx forwards the
 * two ratio properties to the COM object. It turns each error, alarm or counter lookup into a new
 * managed Error, Alarm or Counter around what the COM object returns. OnNotifyUpdate raises a
 * fresh GfpStatisticRxEventArgs through OnBaseNotifyUpdate, and that payload throws
 * NotSupportedException from every interface member. The shim lets a UI handler subscribe and
 * receive the update on its own thread.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Live

	[Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
	public class GfpStatisticRx : BaseObject, SonetSdh.Instrument8100.Interop.IGfpStatisticRx
	{
		#region Private attributes and properties

		#region Variables

		private readonly SonetSdh.Instrument8100.Interop.IGfpStatisticRx comObject;

		#endregion

		#region Constructors

		#region Internal instance constructors

		internal GfpStatisticRx(SonetSdh.Instrument8100.Interop.IGfpStatisticRx comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}

		#endregion

		#endregion

		#region Implementation of the base update

		/// <summary>
		/// updatedObjectXml is ignored, so subscribers get an event payload with no statistics in
		/// it.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			GfpStatisticRxEventArgs e = new GfpStatisticRxEventArgs();
			OnBaseNotifyUpdate(e);
		}

		#endregion

		#endregion

		#region Implementation of Interop.IGfpStatisticRx

		#region Events

		#endregion

		#region Methods

		/// <summary>
		/// A new Error wrapper is built on every call, so two calls with the same errorType never
		/// return the same reference.
		/// </summary>
		public SonetSdh.Instrument8100.Interop.ComError GetError(SonetSdh.Instrument8100.Interop.EGfpErrorTypeRx errorType)
		{
			return new SonetSdh.Instrument8100.Error(comObject.GetError(errorType));
		}

		public SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm(SonetSdh.Instrument8100.Interop.EGfpAlarmTypeRx alarmType)
		{
			return new SonetSdh.Instrument8100.Alarm(comObject.GetAlarm(alarmType));
		}

		/// <summary>
		/// Counters follow the same pattern: each call wraps the COM counter in a new Counter.
		/// </summary>
		public SonetSdh.Instrument8100.Interop.ICounter GetCounter(SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx counterType)
		{
			return new SonetSdh.Instrument8100.Counter(comObject.GetCounter(counterType));
		}

		#endregion

		#region Properties

		/// <summary>
		/// Both ratios are read from the COM object as doubles on each access, and no range is
		/// checked here.
		/// </summary>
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

	[Serializable]
	public class GfpStatisticRxEventArgs : BaseObjectEventArgs, SonetSdh.Instrument8100.Interop.IGfpStatisticRx
	{
		#region Private attributes and properties

		#region Constructors

		#region Public instance constructors

		public GfpStatisticRxEventArgs()
		{
		}

		#endregion

		#endregion

		#endregion

		#region Implementation of Interop.IGfpStatisticRx

		#region Methods

		/// <summary>
		/// Lookups on the payload throw for any argument, including values the live object accepts.
		/// </summary>
		public SonetSdh.Instrument8100.Interop.ComError GetError(SonetSdh.Instrument8100.Interop.EGfpErrorTypeRx errorType)
		{
			throw new NotSupportedException();
		}

		public SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm(SonetSdh.Instrument8100.Interop.EGfpAlarmTypeRx alarmType)
		{
			throw new NotSupportedException();
		}

		public SonetSdh.Instrument8100.Interop.ICounter GetCounter(SonetSdh.Instrument8100.Interop.EGfpCounterTypeRx counterType)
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

	public sealed class GfpStatisticRxNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private attributes

		#region Variables

		private GfpStatisticRxNotifyUpdateEventHandler notifyUpdate;

		#endregion

		#endregion

		#region Constructsors

		#region Private instance constructors

		/// <summary>
		/// Private, so CreateEventHandler is the only path that builds a shim and fills this field.
		/// </summary>
		private GfpStatisticRxNotifyUpdateEventHandlerShim(GfpStatisticRxNotifyUpdateEventHandler target)
		{
			notifyUpdate += target;
		}
		#endregion

		#endregion

		#region Utility methods

		#region Methods

		public void OnNotifyUpdate(object sender, GfpStatisticRxEventArgs e)
		{
			// Uses the handler's own target to decide. A handler on a Windows Forms control or a
			// similar ISynchronizeInvoke object is checked for cross-thread access.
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

		public static GfpStatisticRxNotifyUpdateEventHandler CreateEventHandler(GfpStatisticRxNotifyUpdateEventHandler target)
		{
			GfpStatisticRxNotifyUpdateEventHandlerShim eventHandlerShim = new GfpStatisticRxNotifyUpdateEventHandlerShim(target);
			// Subscribers add this returned delegate rather than their own, so the thread check
			// runs on every update.
			return new GfpStatisticRxNotifyUpdateEventHandler(eventHandlerShim.OnNotifyUpdate);
		}

		#endregion

		#endregion
	}
	#endregion

}
